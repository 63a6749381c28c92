using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZalleDor
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support. The section labels are made in a loop from
        /// LookupSectionAbbreviation, so PopulaterMasterSectionList must run before this method.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.SuspendLayout();
            // Menu strip: File, Settings, View and Help.
            this.sortLogOnDateToolStripMenuItem = new ToolStripMenuItem { Name = "sortLogOnDateToolStripMenuItem", Text = "Sort Log on Date" };
            this.sortLogOnDateToolStripMenuItem.Click += this.sortLogOnDateToolStripMenuItem_Click;
            this.writeCabrilloFileToolStripMenuItem = new ToolStripMenuItem { Name = "writeCabrilloFileToolStripMenuItem", Text = "Write Cabrillo File" };
            this.writeCabrilloFileToolStripMenuItem.Click += this.writeCabrilloFileToolStripMenuItem_Click;
            this.fileToolStripMenuItem = new ToolStripMenuItem { Name = "fileToolStripMenuItem", Text = "&File" };
            this.fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.sortLogOnDateToolStripMenuItem, this.writeCabrilloFileToolStripMenuItem });
            this.setupToolStripMenuItem = new ToolStripMenuItem { Name = "setupToolStripMenuItem", Text = "Setup" };
            this.setupToolStripMenuItem.Click += this.setupToolStripMenuItem_Click;
            this.fillFieldsWhenTabbingFromCallToolStripMenuItem = new ToolStripMenuItem { Name = "fillFieldsWhenTabbingFromCallToolStripMenuItem", Text = "Fill Fields When Tabbing From Call" };
            this.fillFieldsWhenTabbingFromCallToolStripMenuItem.Click += this.fillFieldsWhenTabbingFromCallToolStripMenuItem_Click;
            this.qSOsHrRateThisPCOnlyToolStripMenuItem = new ToolStripMenuItem { Name = "qSOsHrRateThisPCOnlyToolStripMenuItem", Text = "QSOs/Hr Rate This PC Only", CheckOnClick = true };
            this.postContestModeToolStripMenuItem = new ToolStripMenuItem { Name = "postContestModeToolStripMenuItem", Text = "Post-Contest Mode", CheckOnClick = true };
            this.postContestModeToolStripMenuItem.Click += this.postContestModeToolStripMenuItem_Click;
            this.voiceNavigationToolStripMenuItem = new ToolStripMenuItem { Name = "voiceNavigationToolStripMenuItem", Text = "Voice Navigation" };
            this.voiceNavigationToolStripMenuItem.Click += this.voiceNavigationToolStripMenuItem_Click;
            this.settingsToolStripMenuItem = new ToolStripMenuItem { Name = "settingsToolStripMenuItem", Text = "&Settings" };
            this.settingsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.setupToolStripMenuItem, this.fillFieldsWhenTabbingFromCallToolStripMenuItem, this.qSOsHrRateThisPCOnlyToolStripMenuItem, this.postContestModeToolStripMenuItem, this.voiceNavigationToolStripMenuItem });
            this.statisticsToolStripMenuItem = new ToolStripMenuItem { Name = "statisticsToolStripMenuItem", Text = "Statistics" };
            this.statisticsToolStripMenuItem.Click += this.statisticsToolStripMenuItem_Click;
            this.graphToolStripMenuItem1 = new ToolStripMenuItem { Name = "graphToolStripMenuItem1", Text = "Graph" };
            this.graphToolStripMenuItem1.Click += this.graphToolStripMenuItem1_Click;
            this.countryListToolStripMenuItem = new ToolStripMenuItem { Name = "countryListToolStripMenuItem", Text = "Country List" };
            this.countryListToolStripMenuItem.Click += this.countryListToolStripMenuItem_Click;
            this.frequencyPrivilegesToolStripMenuItem = new ToolStripMenuItem { Name = "frequencyPrivilegesToolStripMenuItem", Text = "Frequency Privileges" };
            this.frequencyPrivilegesToolStripMenuItem.Click += this.frequencyPrivilegesToolStripMenuItem_Click;
            this.viewToolStripMenuItem = new ToolStripMenuItem { Name = "viewToolStripMenuItem", Text = "&View" };
            this.viewToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.statisticsToolStripMenuItem, this.graphToolStripMenuItem1, this.countryListToolStripMenuItem, this.frequencyPrivilegesToolStripMenuItem });
            this.registerToolStripMenuItem = new ToolStripMenuItem { Name = "registerToolStripMenuItem", Text = "Register" };
            this.registerToolStripMenuItem.Click += this.registerToolStripMenuItem_Click;
            this.aboutToolStripMenuItem = new ToolStripMenuItem { Name = "aboutToolStripMenuItem", Text = "About" };
            this.aboutToolStripMenuItem.Click += this.aboutToolStripMenuItem_Click;
            this.veiwOnlineHelpToolStripMenuItem = new ToolStripMenuItem { Name = "veiwOnlineHelpToolStripMenuItem", Text = "View Online Help" };
            this.veiwOnlineHelpToolStripMenuItem.Click += this.veiwOnlineHelpToolStripMenuItem_Click;
            this.helpToolStripMenuItem = new ToolStripMenuItem { Name = "helpToolStripMenuItem", Text = "&Help" };
            this.helpToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.registerToolStripMenuItem, this.aboutToolStripMenuItem, this.veiwOnlineHelpToolStripMenuItem });
            this.menuStrip1 = new MenuStrip { Name = "menuStrip1", Size = new Size(1184, 24), TabIndex = 30 };
            this.menuStrip1.Items.AddRange(new ToolStripItem[] { this.fileToolStripMenuItem, this.settingsToolStripMenuItem, this.viewToolStripMenuItem, this.helpToolStripMenuItem });
            this.menuStrip1.ItemClicked += this.menuStrip1_ItemClicked;

            // Entry boxes in one row, each with its caption above it, in tab order.
            this.lblEntryCall = new Label { AutoSize = true, Location = new Point(12, 30), Name = "lblEntryCall", Text = "Call" };
            this.txtEntryCall = new TextBox { Location = new Point(12, 48), Name = "txtEntryCall", Size = new Size(90, 20), TabIndex = 0 };
            this.txtEntryCall.KeyPress += this.ThisFormTxtEntryKeypressGeneric;
            this.txtEntryCall.Leave += this.txtEntryCall_Leave;
            this.txtEntryCall.TextChanged += this.txtEntryCall_TextChanged;
            this.lblBand = new Label { AutoSize = true, Location = new Point(615, 30), Name = "lblBand", Text = "Band" };
            this.txtEntryBand = new TextBox { Location = new Point(615, 48), Name = "txtEntryBand", Size = new Size(45, 20), TabIndex = 8 };
            this.txtEntryBand.KeyPress += this.txtEntryBand_KeyPress;
            this.txtEntryBand.TextChanged += this.txtEntryBand_TextChanged;
            this.lblMode = new Label { AutoSize = true, Location = new Point(666, 30), Name = "lblMode", Text = "Mode" };
            this.txtEntryMode = new TextBox { Location = new Point(666, 48), Name = "txtEntryMode", Size = new Size(50, 20), TabIndex = 9 };
            this.txtEntryMode.KeyPress += this.txtEntryMode_KeyPress;
            this.txtEntryMode.TextChanged += this.txtEntryMode_TextChanged;
            this.lblFrequency = new Label { AutoSize = true, Location = new Point(722, 30), Name = "lblFrequency", Text = "Freq" };
            this.txtEntryFrequency = new TextBox { Location = new Point(722, 48), Name = "txtEntryFrequency", Size = new Size(70, 20), TabIndex = 10 };
            this.txtEntryFrequency.KeyPress += this.txtEntryFrequency_KeyPress;
            this.lblDate = new Label { AutoSize = true, Location = new Point(798, 30), Name = "lblDate", Text = "Date" };
            this.txtEntryDate = new TextBox { Location = new Point(798, 48), Name = "txtEntryDate", Size = new Size(75, 20), TabIndex = 11 };
            this.txtEntryDate.KeyPress += this.ThisFormTxtEntryKeypressGeneric;
            this.lblTimeOn = new Label { AutoSize = true, Location = new Point(879, 30), Name = "lblTimeOn", Text = "Time" };
            this.txtEntryTimeOn = new TextBox { Location = new Point(879, 48), Name = "txtEntryTimeOn", Size = new Size(50, 20), TabIndex = 12 };
            this.txtEntryTimeOn.KeyPress += this.ThisFormTxtEntryKeypressGeneric;
            this.txtEntryTimeOn.Leave += this.txtEntryTimeOn_Leave;
            this.lblRSTS = new Label { AutoSize = true, Location = new Point(523, 30), Name = "lblRSTS", Text = "RST S" };
            this.txtEntryRSTS = new TextBox { Location = new Point(523, 48), Name = "txtEntryRSTS", Size = new Size(40, 20), TabIndex = 6 };
            this.txtEntryRSTS.KeyPress += this.txtEntryRSTS_KeyPress;
            this.lblRSTR = new Label { AutoSize = true, Location = new Point(569, 30), Name = "lblRSTR", Text = "RST R" };
            this.txtEntryRSTR = new TextBox { Location = new Point(569, 48), Name = "txtEntryRSTR", Size = new Size(40, 20), TabIndex = 7 };
            this.txtEntryRSTR.KeyPress += this.txtEntryRSTR_KeyPress;
            this.lblNameR = new Label { AutoSize = true, Location = new Point(310, 30), Name = "lblNameR", Text = "Name" };
            this.txtEntryNameR = new TextBox { Location = new Point(310, 48), Name = "txtEntryNameR", Size = new Size(80, 20), TabIndex = 3 };
            this.txtEntryNameR.KeyPress += this.txtEntryNameR_KeyPress;
            this.lblCategory = new Label { AutoSize = true, Location = new Point(396, 30), Name = "lblCategory", Text = "Category" };
            this.txtEntryCategory = new TextBox { Location = new Point(396, 48), Name = "txtEntryCategory", Size = new Size(70, 20), TabIndex = 4 };
            this.txtEntryCategory.KeyPress += this.txtEntryCategory_KeyPress;
            this.lblClass = new Label { AutoSize = true, Location = new Point(472, 30), Name = "lblClass", Text = "Class" };
            this.txtEntryClass = new TextBox { Location = new Point(472, 48), Name = "txtEntryClass", Size = new Size(45, 20), TabIndex = 5 };
            this.txtEntryClass.KeyPress += this.ThisFormTxtEntryKeypressGeneric;
            this.txtEntryClass.Leave += this.txtEntryClass_Leave;
            this.lblEntrySpcNum = new Label { AutoSize = true, Location = new Point(108, 30), Name = "lblEntrySpcNum", Text = "State/Prov/Cty" };
            this.txtEntrySpcNum = new TextBox { Location = new Point(108, 48), Name = "txtEntrySpcNum", Size = new Size(80, 20), TabIndex = 1 };
            this.txtEntrySpcNum.KeyPress += this.txtEntrySpcNum_KeyPress;
            this.lblEntrySection = new Label { AutoSize = true, Location = new Point(194, 30), Name = "lblEntrySection", Text = "County" };
            this.txtEntryCountyR = new TextBox { Location = new Point(194, 48), Name = "txtEntryCountyR", Size = new Size(110, 20), TabIndex = 2 };
            this.txtEntryCountyR.KeyPress += this.txtEntryCountyR_KeyPress;
            this.lblCountryWorked = new Label { AutoSize = true, Location = new Point(935, 30), Name = "lblCountryWorked", Text = "Country" };
            this.txtEntryCountryWorked = new TextBox { Location = new Point(935, 48), Name = "txtEntryCountryWorked", Size = new Size(100, 20), TabIndex = 13 };
            this.txtEntryCountryWorked.KeyPress += this.ThisFormTxtEntryKeypressGeneric;
            this.txtEntryCountryWorked.TextChanged += this.txtEntryCountryWorked_TextChanged;
            this.lblPrefix = new Label { AutoSize = true, Location = new Point(1041, 30), Name = "lblPrefix", Text = "Prefix" };
            this.txtEntryPrefix = new TextBox { Location = new Point(1041, 48), Name = "txtEntryPrefix", Size = new Size(50, 20), TabIndex = 14 };
            this.txtEntryPrefix.KeyPress += this.txtEntryPrefix_KeyPress;
            this.lblPoints = new Label { AutoSize = true, Location = new Point(1097, 30), Name = "lblPoints", Text = "Pts" };
            this.txtEntryPoints = new TextBox { Location = new Point(1097, 48), Name = "txtEntryPoints", Size = new Size(40, 20), TabIndex = 15 };
            this.txtEntryPoints.KeyPress += this.txtEntryPoints_KeyPress;

            // Buttons and the progress bar under the entry row.
            this.btnLogContact = new Button { Location = new Point(12, 76), Name = "btnLogContact", Size = new Size(75, 23), TabIndex = 16, Text = "Log" };
            this.btnLogContact.Click += this.btnLogContact_Click;
            this.btnClear = new Button { Location = new Point(93, 76), Name = "btnClear", Size = new Size(75, 23), TabIndex = 17, Text = "Clear" };
            this.btnClear.Click += this.btnClear_Click;
            this.btnDelete = new Button { Location = new Point(174, 76), Name = "btnDelete", Size = new Size(75, 23), TabIndex = 18, Text = "Delete", Visible = false };
            this.progressBar1 = new ProgressBar { Location = new Point(255, 78), Name = "progressBar1", Size = new Size(200, 20), TabIndex = 19, Visible = false };

            // Dialogue labels.
            this.lblDialogue = new Label { AutoSize = false, BorderStyle = BorderStyle.FixedSingle, Size = new Size(380, 70), Location = new Point(12, 108), Name = "lblDialogue" };
            this.lblPossibleDuplicates = new Label { AutoSize = false, Size = new Size(380, 20), Location = new Point(400, 108), Name = "lblPossibleDuplicates" };
            this.lblSmallDialogue = new Label { AutoSize = true, Location = new Point(400, 132), Name = "lblSmallDialogue" };
            this.lblUserFrequency = new Label { AutoSize = true, Visible = false, Location = new Point(400, 156), Name = "lblUserFrequency" };

            // Recent contacts list.
            this.lblRecentContacts = new Label { AutoSize = true, Location = new Point(12, 185), Name = "lblRecentContacts", Text = "Recent Contacts" };
            this.lblRecentContacts.Click += this.lblRecentContacts_Click;
            this.listView1 = new ListView { AllowColumnReorder = true, FullRowSelect = true, GridLines = true, HideSelection = false, Location = new Point(12, 203), Name = "listView1", Size = new Size(770, 330), TabIndex = 20, UseCompatibleStateImageBehavior = false, View = View.Details };
            this.listView1.Columns.Add("#", 40);
            this.listView1.Columns.Add("Call", 75);
            this.listView1.Columns.Add("Date", 70);
            this.listView1.Columns.Add("Time", 45);
            this.listView1.Columns.Add("Band", 40);
            this.listView1.Columns.Add("Mode", 45);
            this.listView1.Columns.Add("Freq", 60);
            this.listView1.Columns.Add("RST S", 40);
            this.listView1.Columns.Add("RST R", 40);
            this.listView1.Columns.Add("Name", 70);
            this.listView1.Columns.Add("State", 45);
            this.listView1.Columns.Add("County", 90);
            this.listView1.Columns.Add("Cat", 40);
            this.listView1.Columns.Add("Class", 40);
            this.listView1.Columns.Add("Country", 80);
            this.listView1.Columns.Add("Pts", 35);
            this.listView1.Columns.Add("My County", 90);
            this.listView1.ColumnClick += this.listView1_ColumnClick;
            this.listView1.ColumnReordered += this.listView1_ColumnReordered;
            this.listView1.ColumnWidthChanged += this.listView1_ColumnWidthChanged;
            this.listView1.MouseDown += this.listView1_MouseDown;
            this.listView1.SelectedIndexChanged += this.listView1_SelectedIndexChanged;

            // Section labels, one per entry of the section table (filled by PopulaterMasterSectionList
            // before this method runs), 16 to a row and added to Controls in table order.
            for (int i = 1; i < LookupSectionAbbreviation.Length; i++)
            {
                Label sec = new Label();
                sec.AutoSize = true;
                sec.Location = new Point(12 + ((i - 1) % 16) * 48, 545 + ((i - 1) / 16) * 20);
                sec.Name = "lblSec" + LookupSectionAbbreviation[i];
                sec.Text = LookupSectionAbbreviation[i];
                this.Controls.Add(sec);
            }

            // The operator's own exchange under the section grid.
            this.lblYourExchange = new Label { AutoSize = true, Location = new Point(12, 640), Name = "lblYourExchange", Text = "Your exchange:" };
            this.lblUrCall = new Label { AutoSize = true, Location = new Point(110, 640), Name = "lblUrCall" };
            this.lblUrClass = new Label { AutoSize = true, Location = new Point(210, 640), Name = "lblUrClass" };
            this.lblUrSec = new Label { AutoSize = true, Location = new Point(310, 640), Name = "lblUrSec" };
            this.lblUrCounty = new Label { AutoSize = true, Location = new Point(410, 640), Name = "lblUrCounty" };

            // Clocks and operating time on the right.
            this.lblTimeRegular = new Label { AutoSize = true, Location = new Point(800, 108), Name = "lblTimeRegular" };
            this.lblAMPM = new Label { AutoSize = true, Location = new Point(880, 108), Name = "lblAMPM" };
            this.lblTimeUTC = new Label { AutoSize = true, Location = new Point(800, 128), Name = "lblTimeUTC" };
            this.lblDateUTC = new Label { AutoSize = true, Location = new Point(880, 128), Name = "lblDateUTC" };
            this.lblOperatingTime = new Label { AutoSize = true, Location = new Point(800, 152), Name = "lblOperatingTime" };
            this.btnOpTime = new Button { Location = new Point(880, 147), Name = "btnOpTime", Size = new Size(160, 23), TabIndex = 21, Text = "Start tracking op time" };
            this.btnOpTime.Click += this.btnOpTime_Click;

            // Score labels, each with its caption to the left.
            this.lblCapQSOs = new Label { AutoSize = true, Location = new Point(800, 185), Name = "lblCapQSOs", Text = "QSOs:" };
            this.lblQSO1 = new Label { AutoSize = true, Location = new Point(960, 185), Name = "lblQSO1", Text = "0" };
            this.lblCapPoints = new Label { AutoSize = true, Location = new Point(800, 205), Name = "lblCapPoints", Text = "Points:" };
            this.lblQSO2 = new Label { AutoSize = true, Location = new Point(960, 205), Name = "lblQSO2", Text = "0" };
            this.lblCapMults = new Label { AutoSize = true, Location = new Point(800, 225), Name = "lblCapMults", Text = "Multipliers:" };
            this.lblQSO3 = new Label { AutoSize = true, Location = new Point(960, 225), Name = "lblQSO3", Text = "0" };
            this.lblCapScore = new Label { AutoSize = true, Location = new Point(800, 245), Name = "lblCapScore", Text = "Score:" };
            this.lblQSOPoints = new Label { AutoSize = true, Location = new Point(960, 245), Name = "lblQSOPoints", Text = "0" };
            this.lblCapRate20 = new Label { AutoSize = true, Location = new Point(800, 265), Name = "lblCapRate20", Text = "Rate (last 20 min x3):" };
            this.lblQSO20 = new Label { AutoSize = true, Location = new Point(960, 265), Name = "lblQSO20", Text = "0" };
            this.lblCapRate60 = new Label { AutoSize = true, Location = new Point(800, 285), Name = "lblCapRate60", Text = "QSOs last 60 min:" };
            this.lblQSO60 = new Label { AutoSize = true, Location = new Point(960, 285), Name = "lblQSO60", Text = "0" };
            this.lblCapSerial = new Label { AutoSize = true, Location = new Point(800, 305), Name = "lblCapSerial", Text = "Next serial:" };
            this.lblSerialNext = new Label { AutoSize = true, Location = new Point(960, 305), Name = "lblSerialNext", Text = "0" };

            // Countries and counties worked and remaining, with their captions.
            this.lblDXList = new Label { AutoSize = true, Location = new Point(800, 340), Name = "lblDXList", Text = "DX - 0" };
            this.lstCountryWorked = new ListBox { FormattingEnabled = true, Location = new Point(800, 358), Name = "lstCountryWorked", Size = new Size(120, 160), TabIndex = 22 };
            this.lblCountyW = new Label { AutoSize = true, Location = new Point(928, 340), Name = "lblCountyW", Text = "Cty Wkd - 0" };
            this.lstCountyW = new ListBox { FormattingEnabled = true, Location = new Point(928, 358), Name = "lstCountyW", Size = new Size(120, 160), TabIndex = 23 };
            this.lblCountyR = new Label { AutoSize = true, Location = new Point(1056, 340), Name = "lblCountyR", Text = "Cty Rem - 0" };
            this.lstCountyR = new ListBox { FormattingEnabled = true, Location = new Point(1056, 358), Name = "lstCountyR", Size = new Size(120, 160), TabIndex = 24 };

            // DX spots.
            this.lvDXSpot = new ListView { FullRowSelect = true, HideSelection = false, Location = new Point(800, 530), Name = "lvDXSpot", Size = new Size(376, 170), TabIndex = 25, UseCompatibleStateImageBehavior = false, View = View.Details };
            this.lvDXSpot.Columns.Add("Freq", 70);
            this.lvDXSpot.Columns.Add("Call", 90);
            this.lvDXSpot.Columns.Add("Spot", 190);

            // Timers (started by Form1_Load) and the background worker.
            this.fileTimer = new System.Windows.Forms.Timer(this.components) { Interval = 2000 };
            this.fileTimer.Tick += this.fileTimer_Tick;
            this.tmrSecond = new System.Windows.Forms.Timer(this.components) { Interval = 1000 };
            this.tmrSecond.Tick += this.tmrSecond_Tick;
            this.tmrMinute = new System.Windows.Forms.Timer(this.components) { Interval = 60000 };
            this.tmrMinute.Tick += this.tmrMinute_Tick;
            this.backgroundWorker1 = new BackgroundWorker();
            this.backgroundWorker1.DoWork += this.backgroundWorker1_DoWork;
            this.backgroundWorker1.RunWorkerCompleted += this.backgroundWorker1_RunWorkerCompleted;

            // Form1
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1184, 721);
            this.Controls.AddRange(new Control[] {
                this.menuStrip1, this.lblEntryCall, this.txtEntryCall, this.lblBand, this.txtEntryBand,
                this.lblMode, this.txtEntryMode, this.lblFrequency, this.txtEntryFrequency, this.lblDate,
                this.txtEntryDate, this.lblTimeOn, this.txtEntryTimeOn, this.lblRSTS, this.txtEntryRSTS,
                this.lblRSTR, this.txtEntryRSTR, this.lblNameR, this.txtEntryNameR, this.lblCategory,
                this.txtEntryCategory, this.lblClass, this.txtEntryClass, this.lblEntrySpcNum,
                this.txtEntrySpcNum, this.lblEntrySection, this.txtEntryCountyR, this.lblCountryWorked,
                this.txtEntryCountryWorked, this.lblPrefix, this.txtEntryPrefix, this.lblPoints,
                this.txtEntryPoints, this.btnLogContact, this.btnClear, this.btnDelete, this.progressBar1,
                this.lblDialogue, this.lblPossibleDuplicates, this.lblSmallDialogue, this.lblUserFrequency,
                this.lblRecentContacts, this.listView1, this.lblYourExchange, this.lblUrCall, this.lblUrClass,
                this.lblUrSec, this.lblUrCounty, this.lblTimeRegular, this.lblAMPM, this.lblTimeUTC,
                this.lblDateUTC, this.lblOperatingTime, this.btnOpTime, this.lblCapQSOs, this.lblQSO1,
                this.lblCapPoints, this.lblQSO2, this.lblCapMults, this.lblQSO3, this.lblCapScore,
                this.lblQSOPoints, this.lblCapRate20, this.lblQSO20, this.lblCapRate60, this.lblQSO60,
                this.lblCapSerial, this.lblSerialNext, this.lblDXList, this.lstCountryWorked, this.lblCountyW,
                this.lstCountyW, this.lblCountyR, this.lstCountyR, this.lvDXSpot
            });
            this.KeyPreview = false;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Maryland QSO Party Contest Log";
            this.FormClosing += this.Form1_FormClosing;
            this.Load += this.Form1_Load;
            this.MouseMove += this.Form1_MouseMove;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private ToolStripMenuItem sortLogOnDateToolStripMenuItem;
        private ToolStripMenuItem writeCabrilloFileToolStripMenuItem;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem setupToolStripMenuItem;
        private ToolStripMenuItem fillFieldsWhenTabbingFromCallToolStripMenuItem;
        private ToolStripMenuItem qSOsHrRateThisPCOnlyToolStripMenuItem;
        private ToolStripMenuItem postContestModeToolStripMenuItem;
        private ToolStripMenuItem voiceNavigationToolStripMenuItem;
        private ToolStripMenuItem settingsToolStripMenuItem;
        private ToolStripMenuItem statisticsToolStripMenuItem;
        private ToolStripMenuItem graphToolStripMenuItem1;
        private ToolStripMenuItem countryListToolStripMenuItem;
        private ToolStripMenuItem frequencyPrivilegesToolStripMenuItem;
        private ToolStripMenuItem viewToolStripMenuItem;
        private ToolStripMenuItem registerToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStripMenuItem veiwOnlineHelpToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private MenuStrip menuStrip1;
        private Label lblEntryCall;
        private TextBox txtEntryCall;
        private Label lblBand;
        private TextBox txtEntryBand;
        private Label lblMode;
        private TextBox txtEntryMode;
        private Label lblFrequency;
        private TextBox txtEntryFrequency;
        private Label lblDate;
        private TextBox txtEntryDate;
        private Label lblTimeOn;
        private TextBox txtEntryTimeOn;
        private Label lblRSTS;
        private TextBox txtEntryRSTS;
        private Label lblRSTR;
        private TextBox txtEntryRSTR;
        private Label lblNameR;
        private TextBox txtEntryNameR;
        private Label lblCategory;
        private TextBox txtEntryCategory;
        private Label lblClass;
        private TextBox txtEntryClass;
        private Label lblEntrySpcNum;
        private TextBox txtEntrySpcNum;
        private Label lblEntrySection;
        private TextBox txtEntryCountyR;
        private Label lblCountryWorked;
        private TextBox txtEntryCountryWorked;
        private Label lblPrefix;
        private TextBox txtEntryPrefix;
        private Label lblPoints;
        private TextBox txtEntryPoints;
        private Button btnLogContact;
        private Button btnClear;
        private Button btnDelete;
        private ProgressBar progressBar1;
        private Label lblDialogue;
        private Label lblPossibleDuplicates;
        private Label lblSmallDialogue;
        private Label lblUserFrequency;
        private Label lblRecentContacts;
        private ListView listView1;
        private Label lblYourExchange;
        private Label lblUrCall;
        private Label lblUrClass;
        private Label lblUrSec;
        private Label lblUrCounty;
        private Label lblTimeRegular;
        private Label lblAMPM;
        private Label lblTimeUTC;
        private Label lblDateUTC;
        private Label lblOperatingTime;
        private Button btnOpTime;
        private Label lblCapQSOs;
        private Label lblQSO1;
        private Label lblCapPoints;
        private Label lblQSO2;
        private Label lblCapMults;
        private Label lblQSO3;
        private Label lblCapScore;
        private Label lblQSOPoints;
        private Label lblCapRate20;
        private Label lblQSO20;
        private Label lblCapRate60;
        private Label lblQSO60;
        private Label lblCapSerial;
        private Label lblSerialNext;
        private Label lblDXList;
        private ListBox lstCountryWorked;
        private Label lblCountyW;
        private ListBox lstCountyW;
        private Label lblCountyR;
        private ListBox lstCountyR;
        private ListView lvDXSpot;
        private System.Windows.Forms.Timer fileTimer;
        private System.Windows.Forms.Timer tmrSecond;
        private System.Windows.Forms.Timer tmrMinute;
        private BackgroundWorker backgroundWorker1;
    }
}
