/*
 * Handlers and helpers on the main contest entry form, covering QSO entry, checks before logging,
 * scoring and rate display, section labels, and the per-second and per-minute timers. Leaving the
 * call box runs a chain of lookups that fill in the other entry boxes. PreLogCheck then validates
 * the whole entry, including the duplicate check, before a contact may be logged. The section
 * labels are gathered once at load into MainWorker.lblSecAbbr and lblSecCtl. Those arrays then
 * drive state/province validation, tooltips, hover text and clicks. fileTimer is turned off around
 * modal dialogs and main-list refreshes and turned back on afterwards.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Media;
using System.Net;
using System.Windows.Forms;

namespace ZalleDor
{
    public partial class Form1 : Form
    {
        private void writeCabrilloFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The file timer is paused while the modal Cabrillo dialog is open. It is re-enabled
            // after ShowDialog returns, and focus goes back to the call box ready for the next
            // entry.
            fileTimer.Enabled = false;
            frmCabrillo myForm = new frmCabrillo();
            myForm.ShowDialog();
            txtEntryCall.Focus();
            fileTimer.Enabled = true;
        }

        /// <summary>
        /// Each header click builds a fresh Sorter. Sort order is remembered in sortColumn and
        /// LastSortOrder (0 ascending, 1 descending), so clicking the same column again flips the
        /// direction. Clicking a new column starts ascending.
        /// </summary>
        private void listView1_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Set the ListViewItemSorter property to a new Sorter object.

            Sorter Sort = new Sorter();

            listView1.ListViewItemSorter = Sort;


            Sort.Column = e.Column;
            // Column 0 is sorted numerically; every other column uses the Sorter's default
            // comparison.
            if (e.Column == 0)
                Sort.NumericSort = true;

            if (e.Column == sortColumn)
            {
                // Reverse the current sort direction for this column.
                if (LastSortOrder == 0)
                {
                    Sort.Order = SortOrder.Descending;
                    LastSortOrder = 1;
                }
                else
                {
                    Sort.Order = SortOrder.Ascending;
                    LastSortOrder = 0;
                }
            }
            else
            {
                // Set the column number that is to be sorted; default to ascending.
                Sort.Order = SortOrder.Ascending;
                LastSortOrder = 0;
            }

            // Perform the sort with these new sort options.
            listView1.Sort();

            sortColumn = Sort.Column;
            // The sorter is detached after sorting, so the list keeps its order only until the
            // next refresh. Items added later are not kept sorted automatically.
            listView1.ListViewItemSorter = null;
            Sort = null;

            txtEntryCall.Focus();
        }

        /// <summary>
        /// Returns 1 when DupeCheck.DupeCheckFromList reports anything for the call and county, and
        /// 0 when it returns empty text. The message is shown in lblDialogue on a red background.
        /// </summary>
        public int DupeCheckForm1TabFromCall()
        {
            lblDialogue.Text = "";
            lblDialogue.Text = DupeCheck.DupeCheckFromList(txtEntryCall.Text, txtEntryCountyR.Text, Variables.userCounty);

            if (lblDialogue.Text.Length > 0)
            {
                lblDialogue.BackColor = Color.Red;
                lblPossibleDuplicates.Text = "";
                lblPossibleDuplicates.BackColor = BackColor;
                bool playsound = false;

                // Messages longer than 12 characters that do not start with "DUPLICATE IF" are
                // treated as real duplicates: they play the duplicate sound. A conditional
                // "Duplicate if..." message, or any message of 12 characters or fewer, only beeps.
                if (lblDialogue.Text.Length > 12 && lblDialogue.Text.Substring(0, 12).ToUpper() != "DUPLICATE IF")
                {
                    playsound = true;
                    MainWorker.PlayDuplicateSound();
                }
                else
                    SystemSounds.Beep.Play();

                // The entry boxes are cleared only for a real duplicate, and only when duplicates
                // are not allowed. A conditional warning leaves the typed data in place so the
                // operator can correct it.
                if (MainWorker.AllowDuplicates == false)
                {
                    if (playsound)
                    {
                        ClearLocalAllEntryTextBoxes();
                        txtEntryCall.Focus();
                    }
                }
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Runs when focus leaves a non-empty call box. It fills the other entry fields from
        /// earlier contacts and the history file, runs the duplicate check and derives a Canadian
        /// province where possible.
        /// </summary>
        public void txtEntryCall_Leave(object sender, EventArgs e)
        {
            if (txtEntryCall.TextLength > 0)
            {
                // Moving focus to the list, the log button, the menu, the spot list or the
                // find/clear/spot-last buttons skips the whole lookup chain. Clicking those
                // controls therefore does not overwrite the entry fields or the dialogue.
                if (ActiveControl.Name == "listView1" || ActiveControl.Name == "btnLogContact" || ActiveControl.Name == "menuStrip1" || ActiveControl.Name == "lvDXSpot"
                    || ActiveControl.Name == "btnFind" || ActiveControl.Name == "btnClear" || ActiveControl.Name == "btnSpotLast") return;

                if (Variables.ListPreviousMatchesOnCallTab)
                    DupeCheck.ListPrevousContacts(txtEntryCall.Text, listView1);

                if (Variables.FillFieldsWhenTabbingFromCall)
                    FillFieldsWhenTabbingFromCallField();

                // The duplicate check runs before PreviousContactInfo and the history lookup. A
                // real duplicate with duplicates disallowed clears the boxes first, so the later
                // steps then work on empty fields.
                DupeCheckForm1TabFromCall();

                PreviousContactInfo(txtEntryCall.Text);

                // The throwaway TextBox is passed in every slot of LookupCall whose result this
                // form does not use. Only the dialogue, county, name and state/province boxes
                // receive real values.
                TextBox t = new TextBox();

                HistoryFile.LookupCall(txtEntryCall.Text, lblDialogue, t,t,t,txtEntryCountyR,t,txtEntryNameR,t,t,txtEntrySpcNum,t,t,t,t,t,t,t,t,0);

                HistoryFile.NameForDialogue(txtEntryNameR, lblDialogue, txtEntryCall.Text);

                if (Variables.HistoryFileLookupEnabled && txtEntryCountyR.TextLength > 0)
                    txtEntrySpcNum.Text = txtEntrySpcNum.Text;

                // When no state/province was found and the country is Canada, the section is
                // derived from the prefix. Older abbreviations are then mapped to the ones in the
                // section table: NF or LB becomes NL, PEI becomes PE, and NWT becomes NT. Without
                // this mapping PreLogCheck would reject them as invalid abbreviations.
                if (txtEntrySpcNum.TextLength == 0 && txtEntryCall.TextLength > 0 && txtEntryCountryWorked.Text == "Canada")
                {
                    txtEntrySpcNum.Text = BandSectionStateLookup.CanadianSectionFromCall(txtEntryPrefix.Text,1);

                    if (txtEntrySpcNum.Text == "NF" || txtEntrySpcNum.Text == "LB")
                        txtEntrySpcNum.Text = "NL";
                    if (txtEntrySpcNum.Text == "PEI")
                        txtEntrySpcNum.Text = "PE";
                    if (txtEntrySpcNum.Text == "NWT")
                        txtEntrySpcNum.Text = "NT";
                }

                N3FJPAPIClient.CheckMasterFileForEntity(txtEntryCountryWorked.Text, lblDialogue, "COUNTRYWORKED");

                MainWorker.CallTab(txtEntryCall, lblDialogue, lblPossibleDuplicates, lblSmallDialogue);

                // One specific call text replaces the dialogue with a fixed message on a light
                // cyan background, after all the normal lookups have run.
                if (txtEntryCall.Text == "FENVIDEX")
                {
                    SystemSounds.Beep.Play();
                    lblDialogue.BackColor = Color.LightCyan;
                    lblDialogue.Text = "FENVIDEX, Alex, wrote this software!  Please say hi!";

                }

            }
        }

        private void txtDXSpotting_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// These Enter handlers send focus straight back to the call box, so clicking a radio
        /// button or checkbox does not leave keyboard focus away from entry.
        /// </summary>
        private void radioButtonLast20_Enter(object sender, EventArgs e)
        {
            txtEntryCall.Focus();
        }

        private void radioButtonAl_Enter(object sender, EventArgs e)
        {
            txtEntryCall.Focus();
        }

        private void chkAnyPortionOfCall_Enter(object sender, EventArgs e)
        {
            txtEntryCall.Focus();
        }

        /// <summary>
        /// Once-a-second housekeeping. Any exception thrown by these steps is swallowed, so the
        /// timer keeps running.
        /// </summary>
        private void tmrSecond_Tick(object sender, EventArgs e)
        {
            try
            {
                UpdateClocks();

                DisplayFrequencyIfPolling();

                // Under TCP logging the main list is refreshed only when a refresh is pending, the
                // call box is empty, no listing is already in progress and the delete button is
                // hidden. This avoids redrawing the list while the operator is typing or editing.
                if (NetworkLogging.TCPNetworkLogging && MainWorker.NeedToList && txtEntryCall.TextLength == 0 && !MainWorker.ListingNow 
                    && !btnDelete.Visible)
                {
                    fileTimer.Enabled = false;
                    MainWorker.ListCallsInMainList(this, listView1, -1);
                    fileTimer.Enabled = true;
                }

                // Operating time advances by one second per tick while tracking is on, so it
                // counts timer ticks rather than clock time.
                if (TrackOperatingTime)
                {
                    MainWorker.ContestSecondsElapsed += 1;
                    UpdateTotalOperatingTime();
                }
                // In CW with keying option 3 and Winkey status 0, while the small dialogue is
                // visible: the label is hidden when no keyboard sending is under way. The F12 hint
                // text is then written to it in every case.
                if (CW.KeyingOption == 3 && Variables.currentMode == "CW" && lblSmallDialogue.Visible == true && Winkey.WKStatus == 0)
                {
                    if (CW.keyboardSending == false)
                    FormFunctions.SetControlVisibility(this, lblSmallDialogue, false);
                    FormFunctions.SetTextToControl(this, lblSmallDialogue, "Press F12 to exit keyboard CW.",0,true);
                }

                CheckTCPEntryVerification();

            }
            catch
            {

            }
        }
        void UpdateClocks()
        {
            MainWorker.UpdateClocks(lblTimeRegular, lblAMPM, lblTimeUTC, lblDateUTC);
        }

        /// <summary>
        /// Builds a TimeSpan from the elapsed seconds. For example, 3725 seconds becomes 1 hour, 2
        /// minutes and 5 seconds before StringFunctions formats it.
        /// </summary>
        void UpdateTotalOperatingTime()
        {
            TimeSpan t1 = new TimeSpan(0, 0, MainWorker.ContestSecondsElapsed);

            lblOperatingTime.Text = StringFunctions.FormatElapsedTime(t1);
        }

        /// <summary>
        /// The frequency label is shown only while the rig is polled. Its text is rewritten only
        /// when the polled string differs from what is already displayed.
        /// </summary>
        void DisplayFrequencyIfPolling()
        {
            if (lblUserFrequency.Visible == true && RigInterface.PollingRig == false)
                lblUserFrequency.Visible = false;

            if (RigInterface.PollingRig)
            {
                if (lblUserFrequency.Visible == false)
                    lblUserFrequency.Visible = true;

                if (RigInterface.strFrequency != lblUserFrequency.Text)
                    FormFunctions.SetTextToControl(this, lblUserFrequency, RigInterface.strFrequency,0,true);
            }
        }

        /// <summary>
        /// Counts the ticks since a TCP entry was sent without being confirmed. On the fifth
        /// unconfirmed tick (counter above 4) it resets the counter and marks the entry verified,
        /// so the warning fires once. It also puts LastEnteredCall back in the call box so the
        /// contact can be re-entered.
        /// </summary>
        void CheckTCPEntryVerification()
        {
            if (NetworkLogging.TCPNetworkLogging && !TCPEntryVerified)
            {
                TCPSecondsElapsedForVerification += 1;

                if (TCPSecondsElapsedForVerification > 4)
                {
                    TCPSecondsElapsedForVerification = 0;
                    TCPEntryVerified = true;
                    SystemSounds.Beep.Play();
                    txtEntryCall.Text = LastEnteredCall;
                    FormFunctions.SetTextToControl(this, lblDialogue, "The server is taking an unexpectedly long time to process your last entry.  " +
                        "If the contact does not appear in your Recent Contacts list above, please check the server and then try entering the contact again.", 0, true);

                      
                    MessageBox.Show("The server is taking an unexpectedly long time to process your last entry.  If the contact does not appear in your Recent Contacts list above, please check the server and then try entering the contact again.\r\n\r\n" +
                        "If you continue to have trouble with the server, try using a PC with a faster processor for your server and make sure that there aren't any programs such as virus protection software blocking the TCP ports or adding unnecessary encryption overhead.  Also, for faster performance, make sure that your server is hosting your log file on its local hard drive, not over the network." +
                        "\r\n\r\nIf that doesn't correct the problem, switch to the File Share networking option by clicking Settings > Network from the menu options and following the directions on the form that appears.", "Server Failed to Respond.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// Copies the user's settings into the exchange labels at the top of the form.
        /// </summary>
        void PopulateExchangeLabels()
        {
            lblUrCall.Text = Variables.userCall;
            lblUrClass.Text = Variables.userName;
            lblUrSec.Text = Variables.userClass;
            lblUrCounty.Text = Variables.userCounty;
           
        }
        /// <summary>
        /// Walks only the form's own top-level Controls collection, so controls nested in panels or
        /// group boxes are not visited. Labels whose names start with "lblSec" are stored in
        /// enumeration order: their uppercased text goes in MainWorker.lblSecAbbr and the control
        /// in lblSecCtl, at the same index, and hover/click handlers are attached.
        /// </summary>
        void AssignLabelsAndEventsOnLoad()
        {
            IEnumerator enumerator = this.Controls.GetEnumerator();
            int i = 0;
            while (enumerator.MoveNext())
            {

                if (enumerator.Current is Label)
                {
                    Label myLbl = (Label)enumerator.Current;
                    if (myLbl.Name.StartsWith("lblSec"))
                    {
                        MainWorker.lblSecAbbr[i] = myLbl.Text.ToUpper();
                        MainWorker.lblSecCtl[i] = myLbl;
                        myLbl.MouseMove += new MouseEventHandler(SectionMouseHover);
                        myLbl.MouseClick += new MouseEventHandler(SectionMouseClick);
                        i += 1;
                    }


                }
                // Every top-level TextBox named with the "txtEntry" prefix gets the shared Enter
                // and Leave handlers.
                if (enumerator.Current is TextBox)
                {
                    TextBox myTB = (TextBox)enumerator.Current;
                    if (myTB.Name.StartsWith("txtEntry"))
                    {
                        myTB.Enter += new EventHandler(TextEntryGenericEnterEvent);
                        myTB.Leave += new EventHandler(TextEntryGenericLeaveEvent);
                    }
                }

            }
            
              

            // SectionCounter is the number of section labels found. SetToolTips and the
            // state/province check in PreLogCheck loop only up to this count.
            MainWorker.SectionCounter = i;
            FormFunctions.AddToolTip(lblEntryCall, "The call sign of the station worked.");
            FormFunctions.AddToolTip(txtEntryCall, "The call sign of the station worked.");
            FormFunctions.AddToolTip(lblEntrySpcNum, "State, Province or Country (if outside USA and Canada)");
            FormFunctions.AddToolTip(txtEntrySpcNum, "State, Province or Country (if outside USA and Canada)");
            FormFunctions.AddToolTip(lblEntrySection, "The county being worked.  If working a station on a county line, enter each county on its own QSO record.  Click Recall to quickly log county line contacts.");
            FormFunctions.AddToolTip(txtEntryCountyR, "The county being worked.  If working a station on a county line, enter each county on its own QSO record.  Click Recall to quickly log county line contacts.");
        }
        void AssignColors(bool adjustfonts=true)
        {
            DarkMode.ColorContestConfigurable(this,listView1,lvDXSpot,adjustfonts);
        }
        private void lblRecentContacts_Click(object sender, EventArgs e)
        {
            MainWorker.CopyLastContactToClipboard();
        }
        void ColorSectionsWorkedSingle(string section)
        {
            OtherMultiplierLists.ColorSectionsSingle(this,section);
           
        }
        void ColorSectionsWorkedOnLoad()
        {
            OtherMultiplierLists.ColorSectionsOnLoad(this);
        }

        /// <summary>
        /// A four-digit time without a colon is reformatted, for example "1234" becomes "12:34",
        /// before validation. Focus is put back on the box before the message box appears, so the
        /// operator returns to the bad field.
        /// </summary>
        private void txtEntryTimeOn_Leave(object sender, EventArgs e)
        {
            if (txtEntryTimeOn.TextLength == 4 && txtEntryTimeOn.Text.IndexOf(":") == -1)
                txtEntryTimeOn.Text = txtEntryTimeOn.Text.Substring(0, 2) + ":" + txtEntryTimeOn.Text.Substring(2, 2);

            if (txtEntryTimeOn.TextLength > 0)
            {
                if (StringFunctions.CheckValidDateTime(txtEntryTimeOn.Text) == false)
                {
                    txtEntryTimeOn.Focus();
                    MessageBox.Show(txtEntryTimeOn.Text + " is an invalid time format.", "Invalid Time Format.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// Refreshes the QSO count, points, multipliers and score labels. The score is points times
        /// multipliers, for example 150 points × 20 multipliers = 3,000. The values are then passed
        /// to the web status uploader.
        /// </summary>
        void UpdateScoreLabels()
        {
            FormFunctions.SetTextToControl(this,lblQSO1, QSOList.QSOlist.Count.ToString("N0"),0,true);

            int points = (int) MainWorker.TotalContactPoints;

            FormFunctions.SetTextToControl(this,lblQSO2, points.ToString("N0"),0,true);

            int multipliers = OtherMultiplierLists.TotalMultipliers();

            FormFunctions.SetTextToControl(this,lblQSO3, multipliers.ToString("N0"),0,true);

            FormFunctions.SetTextToControl(this, lblQSOPoints, (points * multipliers).ToString("N0"), 0, true);

            UpdateTimeLabels();

            MainWorker.TotalScore = Convert.ToDouble(lblQSOPoints.Text);
            FormFunctions.SetTextToControl(this, lblSerialNext, MainWorker.DetermineSerialNumberSent(true), 0, true);

            WebContestStatusUploader.ValueScore1 = lblQSO1.Text;
            WebContestStatusUploader.ValueScore2 = lblQSO2.Text;
            WebContestStatusUploader.ValueScore3 = lblQSO3.Text;
            WebContestStatusUploader.ValueScore4 = lblQSOPoints.Text;

            WebContestStatusUploader.Q20 = lblQSO20.Text;
            WebContestStatusUploader.Q60 = lblQSO60.Text;

        }

        /// <summary>
        /// Scans the log from newest to oldest. Q60 counts contacts up to 60 minutes old, and Q20
        /// counts those up to 20 minutes old. Entries whose date and time fail to parse are
        /// skipped. When the "this PC only" menu option is checked, entries from other computers
        /// are skipped without stopping the scan.
        /// </summary>
        void UpdateTimeLabels()
        {
            int Q60 = 0;
            int Q20 = 0;
            DateTime parsedTime = Convert.ToDateTime("1900/01/01");

            string ComputerName = Dns.GetHostName();

            for (int i = QSOList.QSOlist.Count - 1; i > -1; i--)
            {
                if (DateTime.TryParse(QSOList.QSOlist[i].fldDateStr + " " + QSOList.QSOlist[i].fldTimeOnStr, out parsedTime))
                {
                    if (qSOsHrRateThisPCOnlyToolStripMenuItem.Checked == false || (qSOsHrRateThisPCOnlyToolStripMenuItem.Checked == true && QSOList.QSOlist[i].fldComputerName == ComputerName))
                    {
                        TimeSpan diff1 = GetAndSetSystemTime.GetCurrentSystemDateAndTimeFormatted() - parsedTime;

                        // Whole minutes are rebuilt from the days, hours and minutes parts,
                        // dropping seconds. For example, 1 hour 5 minutes 40 seconds gives 65
                        // minutes.
                        int minutes = diff1.Minutes + (diff1.Hours * 60) + (diff1.Days * 24 * 60);

                        if (minutes < 21)
                            Q20 += 1;


                        // The scan stops at the first counted contact 61 or more minutes old. The
                        // counts are therefore right only if newer contacts sit at the end of
                        // QSOList.QSOlist.
                        if (minutes >= 61)
                            break;

                        Q60 += 1;
                    }
                }
            }

            // The 20-minute count is multiplied by 3 to show it as an hourly rate. For example, 7
            // contacts in the last 20 minutes shows 21.
            FormFunctions.SetTextToControl(this,lblQSO20, (Q20 * 3).ToString(),0,true);

            FormFunctions.SetTextToControl(this,lblQSO60, Q60.ToString(),0,true);

            WebContestStatusUploader.Q20 = lblQSO20.Text;
            WebContestStatusUploader.Q60 = lblQSO60.Text;
        }

        /// <summary>
        /// Once-a-minute work: the rate labels, the telnet keep-alive counter and the web status
        /// tick. Any exception is swallowed so the timer keeps running.
        /// </summary>
        private void tmrMinute_Tick(object sender, EventArgs e)
        {
            try
            {
                UpdateTimeLabels();

                // The keep-alive counter advances only when telnet is enabled, its DX data source
                // is 0 and keep-alive is turned on.
                if (MainWorker.telnetWorker.TelnetEnabled() && MainWorker.telnetWorker.TelnetDXDataSource() == 0
                    && MainWorker.telnetWorker.TelnetKeepAliveEnabled()) MainWorker.telnetWorker.IncrementKeepAliveCounter();

                WebContestStatusUploader.MinuteTick();
            }
            catch
            {

            }

        }

        /// <summary>
        /// Validates and normalises the entry before logging and returns false at the first
        /// failure, with a message and a beep. Several fields are changed along the way: the call
        /// is uppercased, a county abbreviation is expanded, and points are set. These changes stay
        /// even when a later check fails.
        /// </summary>
        bool PreLogCheck()
        {
            txtEntryCall.Text = txtEntryCall.Text.ToUpper();

            CountyClass.CheckIfCountyInSPCField(txtEntrySpcNum, txtEntryCountyR, "MD",txtEntryCountryWorked.Text);

            if (MainWorker.PreLogCheck(txtEntryCall, lblDialogue, lblPossibleDuplicates) == false)
                return false;


            MainWorker.LogMultipleCountiesPreLogCheck(txtEntryCountyR);

            string countyname = CountyClass.ConvertABBRToCounty(txtEntryCountyR.Text, true);

            if (countyname.Length > 0)
                txtEntryCountyR.Text = countyname;

            // Contact points come from the mode group: 1 by default for phone, 3 for CW and 2 for
            // digital.
            txtEntryPoints.Text = "1";

            if (RigInterface.PH_CWorDig(Variables.currentMode) == "CW")
                txtEntryPoints.Text = "3";
            else if (RigInterface.PH_CWorDig(Variables.currentMode) == "DIG")
                txtEntryPoints.Text = "2";

            if (Variables.userCounty.Length == 0)
            {
                SystemSounds.Beep.Play();
                lblDialogue.Text = "Please enter your county in Setup before pressing enter.";
                txtEntryCall.Focus();
                return false;
            }

            if (txtEntryCall.TextLength == 0)
            {
                SystemSounds.Beep.Play();
                lblDialogue.Text = "Please type a call sign before pressing enter.\r\n\r\nYou can use the space bar or tab key to tab between fields.";
                txtEntryCall.Focus();
                return false;
            }

            if (txtEntrySpcNum.TextLength == 0)
            {
                SystemSounds.Beep.Play();
                lblDialogue.Text = "Please type the state, province or country before pressing enter.\r\n\r\nYou can use the space bar or tab key to tab between fields.";
                txtEntryCall.Focus();
                return false;
            }

            if (txtEntryCountyR.TextLength > 0)
            {
                string countynamevalid = CountyClass.CheckIfValidCounty(txtEntryCountyR.Text);
                     
                if (countynamevalid.Length > 0)
                    txtEntryCountyR.Text = countynamevalid;
                else
                {
                    if (txtEntryCountyR.TextLength == 0)
                        lblDialogue.Text = "Please enter a valid county name.";
                    else
                        lblDialogue.Text = txtEntryCountyR.Text + " is an invalid county name.";
                    SystemSounds.Beep.Play();
                    return false;
                }
                

            }


            // A Maryland contact must carry a county; other states may leave the county empty.
            if (txtEntryCountyR.TextLength == 0 && txtEntrySpcNum.Text == "MD")
            {
                lblDialogue.Text = txtEntryCountyR.Text + "Please first enter a valid county name!";
                SystemSounds.Beep.Play();
                return false;
            }

            bool SPCValid;
            SPCValid = false;
            
            // Entries longer than three characters, and "DX", are accepted without a table lookup.
            // Shorter entries must exactly match one of the collected section label abbreviations.
            // For example, "MD" passes if a section label reads MD, while "XX" is rejected and
            // focus moves to the state/province box.
            if (txtEntrySpcNum.Text.Length > 3 || txtEntrySpcNum.Text == "DX")
                SPCValid = true;

            if (txtEntrySpcNum.TextLength < 4 && txtEntrySpcNum.Text != "DX")
            {
                for (int i = 0; i < MainWorker.SectionCounter; i++)
                {
                    if (txtEntrySpcNum.Text == MainWorker.lblSecAbbr[i])
                    {
                        SPCValid = true;
                        break;
                    }
                }
                if (SPCValid == false)
                {
                    SystemSounds.Beep.Play();
                    txtEntrySpcNum.Focus();
                    lblDialogue.Text = txtEntrySpcNum.Text + " is an invalid abbreviation.";
                    return false;
                }
            }

            // Time and date are checked only in post-contest mode, where they are typed by hand.
            // The time gets the same four-digit-to-colon reformatting as on leaving the time box.
            if (PostContestMode == true)
            {
                if (txtEntryTimeOn.TextLength == 4 && txtEntryTimeOn.Text.IndexOf(":") == -1)
                    txtEntryTimeOn.Text = txtEntryTimeOn.Text.Substring(0, 2) + ":" + txtEntryTimeOn.Text.Substring(2, 2);

                if (StringFunctions.CheckValidDateTime(txtEntryTimeOn.Text) == false)
                {
                    txtEntryTimeOn.Focus();
                    MessageBox.Show(txtEntryTimeOn.Text + " is an invalid time format.", "Invalid Time Format.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }

                if (StringFunctions.CheckValidDateTime(txtEntryDate.Text) == false)
                {
                    txtEntryDate.Focus();
                    MessageBox.Show(txtEntryDate.Text + " is an invalid date format.", "Invalid Date Format", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
            }

            // The duplicate check runs again at log time. A conditional duplicate message also
            // blocks logging when duplicates are disallowed, because any non-empty message returns
            // 1.
            if (DupeCheckForm1TabFromCall() > 0 && MainWorker.AllowDuplicates == false)
                return false;

            // Under TCP networking, logging is refused while the client reports no connection to
            // the server.
            if (NetworkLogging.TCPNetworkLogging && NBaC.ClientConnectionStatus() == false)
            {
                MessageBox.Show("You are networking via TCP, however, you have lost connection to the server.  Please wait until you reestablish TCP connection to the server and try again." +
                        "\r\n\r\nAlternatively, switch to file share networking.  Click File > Open, navigate to the shared log file and select it." +
                         "\r\n\r\nFor best results, All PCs on your network should either all be using file share networking or TCP networking." +
                        "\r\n\r\nPlease try again.", "TCP Server Connection Lost", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            return true;
        }

        /// <summary>
        /// A class needs at least two characters: a leading digit and a last character that sorts
        /// at or after "A". For example, "2A" passes. "A2" fails both tests, because the first
        /// character is not a digit and "2" sorts before "A".
        /// </summary>
        bool CheckClass()
        {
            if (txtEntryClass.TextLength < 2)
            {
                SystemSounds.Beep.Play();
                txtEntryClass.Focus();
                lblDialogue.Text = "Please type a valid class before pressing enter, such as 2A.\r\n\r\nYou can use the space bar or tab key to tab between fields.";
                return false;
            }
            int result1 = 0;
            bool num1 = Int32.TryParse(txtEntryClass.Text.Substring(0, 1), out result1);

            // The TryParse result stored in result1 is replaced here by the comparison result.
            // Only num1 keeps the digit test, and result1 below means the letter test: 0 or more
            // passes.
            result1 = txtEntryClass.Text.Substring(txtEntryClass.Text.Length - 1).CompareTo("A");

            if (result1 > -1)
            {
                if (num1)
                    return true;
            }
          

            SystemSounds.Beep.Play();

            // The message names whichever part failed. Both failing asks for a number then a
            // letter. A missing letter and a missing number each get their own message.
            if (result1 < 0 && num1 == false)
                lblDialogue.Text = "Invalid class.  Please type a number followed by a letter, such as 2A.";

            if (result1 < 0)
                if (num1)
                    lblDialogue.Text = "Invalid class.  Please type a letter after the number, such as 2A.";

            if (result1 > -1 && num1 == false)
                lblDialogue.Text = "Invalid class.  Please type a number before the letter, such as 2A.";
            return false;
        }

        /// <summary>
        /// Creates one ToolTip per collected section label, showing the full name looked up from
        /// its abbreviation.
        /// </summary>
        void SetToolTips()
        {
            ToolTip[] tips = new ToolTip[MainWorker.SectionCounter];

            for (int i = 0; i < MainWorker.SectionCounter; i++)
            {
                tips[i] = new ToolTip();
                tips[i].SetToolTip(MainWorker.lblSecCtl[i], LookupFullSectionName(MainWorker.lblSecAbbr[i]));
            }

        }
        /// <summary>
        /// Hovering a section label shows its full name and contact totals in
        /// lblPossibleDuplicates. When the label's colour marks a multiplier still needed with a
        /// spot, it also shows that spot.
        /// </summary>
        void SectionMouseHover(object sender, EventArgs e)
        {

            Label myLbl = (Label)sender;
            lblPossibleDuplicates.Text = LookupFullSectionName(myLbl.Text) + "   " + MainWorker.SectionContactTotals(myLbl.Text);

            if (myLbl.ForeColor == Variables.MultiplierColorNeededSpot)
                DisplaySpotOnMouseHover(myLbl.Text);
        }

        /// <summary>
        /// Clicking a section label copies its abbreviation into the state/province box and tunes
        /// to the last spot for that section.
        /// </summary>
        void SectionMouseClick(object sender, EventArgs e)
        {

            Label myLbl = (Label)sender;
            txtEntrySpcNum.Text = myLbl.Text;
            txtEntrySpcNum.Focus();

            TuneToLastSpotAfterLblSectionClick(myLbl.Text);
        }

        private void Form1_MouseMove(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Entries start at index 1, and index 0 is never set.
        /// </summary>
        void PopulaterMasterSectionList()
        {
            // Fills 63 entries at indices 1 to 63 of the parallel abbreviation and name arrays.
            // The Canadian codes here (NL, PE, NT and others) are the ones the Canadian section
            // mapping in txtEntryCall_Leave produces.
            LookupSectionAbbreviation[1] = "CT";
            LookupSectionName[1] = "Connecticut";

            LookupSectionAbbreviation[2] = "MA";
            LookupSectionName[2] = "Massachusetts";

            LookupSectionAbbreviation[3] = "ME";
            LookupSectionName[3] = "Maine";

            LookupSectionAbbreviation[4] = "NH";
            LookupSectionName[4] = "New Hampshire";

            LookupSectionAbbreviation[5] = "RI";
            LookupSectionName[5] = "Rhode Island";

            LookupSectionAbbreviation[6] = "VT";
            LookupSectionName[6] = "Vermont";

            LookupSectionAbbreviation[7] = "NY";
            LookupSectionName[7] = "New York";

            LookupSectionAbbreviation[8] = "NJ";
            LookupSectionName[8] = "New Jersey";

            LookupSectionAbbreviation[9] = "DE";
            LookupSectionName[9] = "Delaware";

            LookupSectionAbbreviation[10] = "MD";
            LookupSectionName[10] = "Maryland-DC";

            LookupSectionAbbreviation[11] = "PA";
            LookupSectionName[11] = "Pennsylvania";

            LookupSectionAbbreviation[12] = "AL";
            LookupSectionName[12] = "Alabama";

            LookupSectionAbbreviation[13] = "FL";
            LookupSectionName[13] = "Florida";

            LookupSectionAbbreviation[14] = "GA";
            LookupSectionName[14] = "Georgia";

            LookupSectionAbbreviation[15] = "KY";
            LookupSectionName[15] = "Kentucky";

            LookupSectionAbbreviation[16] = "NC";
            LookupSectionName[16] = "North Carolina";

            LookupSectionAbbreviation[17] = "SC";
            LookupSectionName[17] = "South Carolina";

            LookupSectionAbbreviation[18] = "TN";
            LookupSectionName[18] = "Tennessee";

            LookupSectionAbbreviation[19] = "VA";
            LookupSectionName[19] = "Virginia";

            LookupSectionAbbreviation[20] = "AR";
            LookupSectionName[20] = "Arkansas";

            LookupSectionAbbreviation[21] = "LA";
            LookupSectionName[21] = "Louisiana";

            LookupSectionAbbreviation[22] = "MS";
            LookupSectionName[22] = "Mississippi";

            LookupSectionAbbreviation[23] = "NM";
            LookupSectionName[23] = "New Mexico";

            LookupSectionAbbreviation[24] = "TX";
            LookupSectionName[24] = "Texas";

            LookupSectionAbbreviation[25] = "OK";
            LookupSectionName[25] = "Oklahoma";

            LookupSectionAbbreviation[26] = "CA";
            LookupSectionName[26] = "California";

            LookupSectionAbbreviation[27] = "HI";
            LookupSectionName[27] = "Hawaii";

            LookupSectionAbbreviation[28] = "AZ";
            LookupSectionName[28] = "Arizona";

            LookupSectionAbbreviation[29] = "WA";
            LookupSectionName[29] = "Washington";

            LookupSectionAbbreviation[30] = "ID";
            LookupSectionName[30] = "Idaho";

            LookupSectionAbbreviation[31] = "MT";
            LookupSectionName[31] = "Montana";

            LookupSectionAbbreviation[32] = "NV";
            LookupSectionName[32] = "Nevada";

            LookupSectionAbbreviation[33] = "OR";
            LookupSectionName[33] = "Oregon";

            LookupSectionAbbreviation[34] = "UT";
            LookupSectionName[34] = "Utah";

            LookupSectionAbbreviation[35] = "WY";
            LookupSectionName[35] = "Wyoming";

            LookupSectionAbbreviation[36] = "AK";
            LookupSectionName[36] = "Alaska";

            LookupSectionAbbreviation[37] = "MI";
            LookupSectionName[37] = "Michigan";

            LookupSectionAbbreviation[38] = "OH";
            LookupSectionName[38] = "Ohio";

            LookupSectionAbbreviation[39] = "WV";
            LookupSectionName[39] = "West Virginia";

            LookupSectionAbbreviation[40] = "IL";
            LookupSectionName[40] = "Illinois";

            LookupSectionAbbreviation[41] = "IN";
            LookupSectionName[41] = "Indiana";

            LookupSectionAbbreviation[42] = "WI";
            LookupSectionName[42] = "Wisconsin";

            LookupSectionAbbreviation[43] = "CO";
            LookupSectionName[43] = "Colorado";
            
            LookupSectionAbbreviation[44] = "IA";
            LookupSectionName[44] = "Iowa";

            LookupSectionAbbreviation[45] = "KS";
            LookupSectionName[45] = "Kansas";
            
            LookupSectionAbbreviation[46] = "MN";
            LookupSectionName[46] = "Minnesota";

            LookupSectionAbbreviation[47] = "MO";
            LookupSectionName[47] = "Missouri";

            LookupSectionAbbreviation[48] = "NE";
            LookupSectionName[48] = "Nebraska";

            LookupSectionAbbreviation[49] = "ND";
            LookupSectionName[49] = "North Dakota";

            LookupSectionAbbreviation[50] = "SD";
            LookupSectionName[50] = "South Dakota";

            LookupSectionAbbreviation[51] = "AB";
            LookupSectionName[51] = "Alberta";

            LookupSectionAbbreviation[52] = "BC";
            LookupSectionName[52] = "British Columbia";

            LookupSectionAbbreviation[53] = "NB";
            LookupSectionName[53] = "New Brunswick";

            LookupSectionAbbreviation[54] = "MB";
            LookupSectionName[54] = "Manitoba";

            LookupSectionAbbreviation[55] = "NL";
            LookupSectionName[55] = "Newfoundland / Labrador";

            LookupSectionAbbreviation[56] = "NT";
            LookupSectionName[56] = "Northwest Territories";

            LookupSectionAbbreviation[57] = "ON";
            LookupSectionName[57] = "Ontario";

            LookupSectionAbbreviation[58] = "QC";
            LookupSectionName[58] = "Quebec";

            LookupSectionAbbreviation[59] = "SK";
            LookupSectionName[59] = "Saskatchewan";

            LookupSectionAbbreviation[60] = "NS";
            LookupSectionName[60] = "Nova Scotia";

            LookupSectionAbbreviation[61] = "PE";
            LookupSectionName[61] = "Prince Edward Island";

            LookupSectionAbbreviation[62] = "NU";
            LookupSectionName[62] = "Nunavut";

            LookupSectionAbbreviation[63] = "YT";
            LookupSectionName[63] = "Yukon Territory";

        }

        string LookupFullSectionName(string q)
        {
            // Matching is exact and case-sensitive, and the first match wins. For example, "md"
            // finds nothing, while "MD" returns "Maryland-DC".
            for (int i = 0; i < LookupSectionAbbreviation.Length; i++)
            { 
                // The whole table is searched. An unmatched abbreviation gives an empty string.
                if (LookupSectionAbbreviation[i] == q)
                    return LookupSectionName[i];
            }
            return "";
        }

        /// <summary>
        /// Takes the most recent logged contact with exactly this call and copies its name,
        /// state/province, county and category into the boxes that are still empty. Anything the
        /// operator has already typed is left untouched.
        /// </summary>
        private void PreviousContactInfo(string call)
        {
            for (int i = QSOList.QSOlist.Count - 1; i > -1; i--)
            {
                if (QSOList.QSOlist[i].fldCall == call)
                {
                    if (txtEntryNameR.TextLength == 0)
                        txtEntryNameR.Text = QSOList.QSOlist[i].fldNameR;

                    if (txtEntrySpcNum.TextLength == 0)
                        txtEntrySpcNum.Text = QSOList.QSOlist[i].fldSPCNum;

                    if (txtEntryCountyR.TextLength == 0)
                        txtEntryCountyR.Text = QSOList.QSOlist[i].fldCountyR;

                    if (txtEntryCategory.TextLength == 0)
                        txtEntryCategory.Text = QSOList.QSOlist[i].fldCategory;

                    break;
                }
            }
        }
          
    }
}
