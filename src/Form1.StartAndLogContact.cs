/*
 * Runs the contest log window from start-up to shutdown and turns each typed or clicked contact
 * into a log record. On load, settings are read first, then the country, history, log and
 * watch-list files are opened and the lists, colours and scores are built from them. Only after
 * that is LoadingForm1 cleared and the timers started. LogContact passes each checked contact to
 * backgroundWorker1, and ShowAddedContact refreshes the display once the contact is stored.
 * fileTimer_Tick polls the shared log file but stands aside while backgroundWorker1 is busy or
 * accessingDatabase is set.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;

namespace ZalleDor
{
    public partial class Form1 : Form
    {
        int sortColumn = -1;
        int LastSortOrder = 0;
        bool TrackOperatingTime = false;
        bool TCPEntryVerified = true;
        int TCPSecondsElapsedForVerification = 0;
        /// <summary>
        /// Holds the call of the last contact handed to backgroundWorker1.
        /// </summary>
        string LastEnteredCall = "";
        bool PostContestMode = false;
        string[] LookupSectionAbbreviation = new string[64];
        string[] LookupSectionName = new string[64];
        /// <summary>
        /// While true, fileTimer_Tick skips its poll of the log file.
        /// </summary>
        bool accessingDatabase = false;
        bool Listview1RightClickDetect = false;
        /// <summary>
        /// Stays true until Form1_Load finishes; while it is set, ShowCurrentBandAndMode returns
        /// without rebuilding anything.
        /// </summary>
        bool LoadingForm1 = true;
        /// <summary>
        /// These two flags decide whether CloseForm1Routine saves the column order and widths.
        /// </summary>
        bool NeedToSaveColumnOrder = false;
        bool NeedToSaveColumnWidth = false;
        int SoftwareRegisterIterationCounter = 0;

        public Form1()
        {
            // The section table comes first: InitializeComponent makes a label for each section.
            PopulaterMasterSectionList();
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // Creates the settings folder before LoadSettings reads from it; an existing folder is
            // left as it is.
            Directory.CreateDirectory(MainWorker.userPathSettings);
            Variables.LoadSettings();
            // The loaded settings are copied into the controls. Setting the band and mode boxes
            // here happens while LoadingForm1 is still true.
            fillFieldsWhenTabbingFromCallToolStripMenuItem.Checked = Variables.FillFieldsWhenTabbingFromCall;
            txtEntryBand.Text = Variables.currentBand;
            txtEntryMode.Text = Variables.currentMode;

            AssignLabelsAndEventsOnLoad();
            SetToolTips();
            AssignColors();
            PopulateExchangeLabels();
            LoadColumnOrder();
            LoadColumnWidth();
            CountryList.OpenCountryFile();
            HistoryFile.OpenHistoryFile();

            // The log must be open before the multiplier lists, section colours, scores and list
            // view below are built from it.
            MainWorker.OpenLogFile(MainWorker.userPathFile);
            UpdateMultiplierListsOnLoad();
            ColorSectionsWorkedOnLoad();
            UpdateScoreLabels();
            MainWorker.ListCallsInMainList(this, listView1, -1);
            WatchList.OpenWatchListFile();
            UpdateTitleBar();
            UpdateClocks();

            // Clearing the flag before the timers start means the first tick already sees a fully
            // loaded form.
            LoadingForm1 = false;
            fileTimer.Enabled = true;
            tmrSecond.Enabled = true;
            tmrMinute.Enabled = true;
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            CloseForm1Routine();
        }

        void CloseForm1Routine()
        {
            // The timers are stopped first so that no tick can reload the log while settings are
            // saved and the database connection closes.
            fileTimer.Enabled = false;
            tmrSecond.Enabled = false;
            tmrMinute.Enabled = false;

            if (NeedToSaveColumnOrder)
                SaveColumnOrder();
            if (NeedToSaveColumnWidth)
                SaveColumnWidth();

            Variables.SaveSettings();
            AccessDatabaseManager.CloseMDBConnection();
        }

        /// <summary>
        /// Enter logs the contact, space moves to the next box and Esc clears the boxes.
        /// </summary>
        void ThisFormTxtEntryKeypressGeneric(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                // Marking Enter as handled keeps the box from receiving the key itself.
                e.Handled = true;
                LogContact();
            }
            else if (e.KeyChar == ' ')
                FormFunctions.TabToNextField(sender, e);
            else if (e.KeyChar == (char)Keys.Escape)
            {
                e.Handled = true;
                ClearLocalAllEntryTextBoxes();
                ClearDialogue();
                txtEntryCall.Focus();
            }
        }

        void ClearDialogue()
        {
            lblDialogue.Text = "";
            // Gives the label back the form's own background colour.
            lblDialogue.BackColor = BackColor;
        }

        private void btnLogContact_Click(object sender, EventArgs e)
        {
            LogContact();
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            ClearLocalAllEntryTextBoxes();
            txtEntryCall.Focus();
        }

        /// <summary>
        /// Checks the boxes, then hands the contact to backgroundWorker1, which adds it to the log.
        /// </summary>
        void LogContact()
        {
            // An Enter pressed while the previous contact is still being added is ignored. A
            // failed PreLogCheck leaves every box as it is.
            if (backgroundWorker1.IsBusy || PreLogCheck() == false)
                return;

            VariablesQSORecord q = new VariablesQSORecord();
            q.fldCall = txtEntryCall.Text;
            // An empty band or mode box falls back to the current band or mode.
            q.fldBand = txtEntryBand.TextLength > 0 ? txtEntryBand.Text : Variables.currentBand;
            q.fldMode = txtEntryMode.TextLength > 0 ? txtEntryMode.Text : Variables.currentMode;
            q.fldFrequency = txtEntryFrequency.Text;

            // Date and time are typed by hand only in post-contest mode; otherwise they are now, in UTC.
            DateTime now = GetAndSetSystemTime.GetCurrentSystemDateAndTimeFormatted();
            // The invariant culture keeps the slashes and 24-hour hours whatever the local
            // settings, so a contact at five past two in the afternoon gets the time 14:05.
            q.fldDateStr = PostContestMode ? txtEntryDate.Text : now.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture);
            q.fldTimeOnStr = PostContestMode ? txtEntryTimeOn.Text : now.ToString("HH:mm", CultureInfo.InvariantCulture);

            q.fldRSTs = txtEntryRSTS.Text;
            q.fldRSTr = txtEntryRSTR.Text;
            q.fldNameR = txtEntryNameR.Text;
            q.fldSPCNum = txtEntrySpcNum.Text;
            q.fldCountyR = txtEntryCountyR.Text;
            q.fldCategory = txtEntryCategory.Text;
            q.fldClass = txtEntryClass.Text;
            q.fldCountryWorked = txtEntryCountryWorked.Text;
            q.fldPrefix = txtEntryPrefix.Text;
            // If the points box does not parse, TryParse sets fldPoints to 0.
            Int32.TryParse(txtEntryPoints.Text, out q.fldPoints);
            q.fldComputerName = Dns.GetHostName();
            q.fldCountyS = Variables.userCounty;
            // The new key is one more than the last key loaded; for example, 120 gives 121.
            q.fldPrimaryKey = MainWorker.LastLoadedPrimaryKeyNumberIncrement + 1;
            // The record is passed by ref, so FinalCheckBeforeAdding may change its fields before
            // it is queued.
            ADIF.FinalCheckBeforeAdding(ref q);

            LastEnteredCall = q.fldCall;
            // The record becomes the argument that backgroundWorker1's work handler receives.
            backgroundWorker1.RunWorkerAsync(q);
        }

        /// <summary>
        /// Called through MainWorker.PostEnterProcessing once a contact is in the log.
        /// </summary>
        public void ShowAddedContact()
        {
            UpdateMultiplierListsOnLoad();
            // The last record of QSOList.QSOlist is taken as the contact just added, so only its
            // section is recoloured.
            ColorSectionsWorkedSingle(QSOList.QSOlist[QSOList.QSOlist.Count - 1].fldSPCNum);
            UpdateScoreLabels();
            ClearLocalAllEntryTextBoxes();
            ClearDialogue();
            txtEntryCall.Focus();
        }

        /// <summary>
        /// Empties the boxes of one contact and lists the whole log again; band, mode and
        /// frequency stay.
        /// </summary>
        void ClearLocalAllEntryTextBoxes()
        {
            foreach (TextBox box in new[] { txtEntryCall, txtEntryDate, txtEntryTimeOn, txtEntryRSTS, txtEntryRSTR, txtEntryNameR, txtEntryCategory,
                txtEntryClass, txtEntrySpcNum, txtEntryCountyR, txtEntryCountryWorked, txtEntryPrefix, txtEntryPoints })
                box.Text = "";
            // The list view is refilled every time the boxes are cleared.
            MainWorker.ListCallsInMainList(this, listView1, -1);
        }

        void UpdateTitleBar()
        {
            // The " - Unregistered" suffix appears unless userPasswordStatus is exactly "9.0".
            Text = "Maryland QSO Party Contest Log - " + Variables.userCall + (Variables.userPasswordStatus == "9.0" ? "" : " - Unregistered");
        }

        void TellTCPClientsAboutFileChange()
        {
            // Clients are told only when TCP network logging is on.
            if (NetworkLogging.TCPNetworkLogging)
                NBaC.SendFileChangedToClients();
        }

        // A spot's Description is its frequency and the spotted station's section, separated by a space.
        VariablesWatchListRecords LastSpotForSection(string section)
        {
            // The newest matching spot is the last one in the list. ElementAtOrDefault gives null
            // when there is no space, so a description of "7040 ABC" matches section "ABC" and a
            // one-word description matches nothing.
            return DXSpotsListACLog.DXSpotslist.LastOrDefault(s => s.Description.Split(' ').ElementAtOrDefault(1) == section);
        }

        void DisplaySpotOnMouseHover(string section)
        {
            VariablesWatchListRecords spot = LastSpotForSection(section);
            if (spot != null)
                lblPossibleDuplicates.Text += "   Spot: " + spot.Call + " " + spot.Description;
        }

        void TuneToLastSpotAfterLblSectionClick(string section)
        {
            VariablesWatchListRecords spot = LastSpotForSection(section);
            if (spot != null)
                txtEntryFrequency.Text = spot.Description.Split(' ')[0];
        }

        /// <summary>
        /// The periodic file check: records another program added to the same log file are
        /// pulled in, and its edit/delete marker makes a full reload.
        /// </summary>
        private void fileTimer_Tick(object sender, EventArgs e)
        {
            if (accessingDatabase || backgroundWorker1.IsBusy)
                return;
            try
            {
                // An edit or delete marker forces a full reopen. Otherwise only records newer than
                // the last loaded key are read, so a file ending at key 123 while 120 is loaded
                // gets an update.
                if (MainWorker.EditDeleteFileChanged(MainWorker.userPathFile))
                    MainWorker.OpenLogFile(MainWorker.userPathFile);
                else if (MainWorker.LastKeyInFile(MainWorker.userPathFile) > MainWorker.LastLoadedPrimaryKeyNumberIncrement)
                    MainWorker.UpdateLogFile(MainWorker.userPathFile);
                else
                    return;

                UpdateMultiplierListsOnLoad();
                ColorSectionsWorkedOnLoad();
                UpdateScoreLabels();
                MainWorker.ListCallsInMainList(this, listView1, -1);
            }
            catch
            {
            }
        }

        private void txtEntryCall_TextChanged(object sender, EventArgs e)
        {
            string prefix;
            // The call is looked up in upper case, and the matching prefix comes back through the
            // out parameter.
            txtEntryCountryWorked.Text = CountryList.LookupCountry(txtEntryCall.Text.ToUpper(), out prefix);
            txtEntryPrefix.Text = prefix;
        }

        private void txtEntryBand_TextChanged(object sender, EventArgs e)
        {
            // An empty box keeps the previous current band, so clearing the box does not blank it.
            if (txtEntryBand.TextLength > 0)
                Variables.currentBand = txtEntryBand.Text;
            ShowCurrentBandAndMode();
        }

        private void txtEntryMode_TextChanged(object sender, EventArgs e)
        {
            // The mode is stored in upper case.
            if (txtEntryMode.TextLength > 0)
                Variables.currentMode = txtEntryMode.Text.ToUpper();
            ShowCurrentBandAndMode();
        }

        /// <summary>
        /// The multiplier lists and section colours follow the current band and mode.
        /// </summary>
        void ShowCurrentBandAndMode()
        {
            if (LoadingForm1)
                return;
            UpdateMultiplierListsOnLoad();
            ColorSectionsWorkedOnLoad();
        }

        /// <summary>
        /// Post-contest mode logs the typed date and time, for contacts entered from paper.
        /// </summary>
        private void postContestModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The flag follows the menu item's checked state.
            PostContestMode = postContestModeToolStripMenuItem.Checked;
        }

        private void setupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Polling is paused while the setup dialog is open and resumes whether it closes with
            // OK or not.
            fileTimer.Enabled = false;
            if (new frmSetup().ShowDialog() == DialogResult.OK)
            {
                // Settings are saved and the labels and title refreshed only when the dialog
                // returns OK.
                Variables.SaveSettings();
                PopulateExchangeLabels();
                UpdateTitleBar();
            }
            fileTimer.Enabled = true;
            txtEntryCall.Focus();
        }
    }
}
