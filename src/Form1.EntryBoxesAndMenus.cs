/*
 * Handles part of the main logging window's events: sorting and rewriting the log database, adding
 * a contact on a background worker, saving and restoring list-column layout, and per-field key
 * handling for the entry boxes. Most database or dialog work switches fileTimer off first and back
 * on after, so the timer never fires while the log is being rewritten or a modal form is open. A
 * new contact goes from backgroundWorker1_DoWork, which writes it and picks a refresh kind, to
 * backgroundWorker1_RunWorkerCompleted, which reloads to match. After any reload,
 * UpdateMultiplierListsOnLoad rebuilds the worked lists from the in-memory QSOList.QSOlist. Most
 * entry boxes pass keys to ThisFormTxtEntryKeypressGeneric; a few add capitalising, lookup or
 * focus jumps.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Media;
using System.Windows.Forms;

namespace ZalleDor
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Rewrites the whole log in date/time order: back up, read every row sorted into
        /// QSOListTemp, recreate the database file, re-add rows one by one, then reload and redraw
        /// everything from the new file.
        /// </summary>
        private void sortLogOnDateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A TCP network client has no direct file access, so it is stopped here, before the
            // timer is touched or anything is shown.
            if(NetworkLogging.TCPNetworkLogging == true)
            {
                if(NetworkLogging.TCPNetworkClient == true)
                {
                    MessageBox.Show("This is a TCP Network client.  When using the TCP Network logging method, only the server " + NetworkBandAndChat.ServerName + " can perform this function." + "\r\n\r\n" + "Please either switch to the File Share Network method (Settings > Network) or have the server perform this function.", "Direct Database File Access is Required", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }    
            }

            // Stops the file timer for the whole rewrite; it is switched back on at the end of the
            // method on every path, including Cancel.
            fileTimer.Enabled = false;

            string temp = MainWorker.LastLoadedPrimaryKeyNumberIncrement.ToString();

            SystemSounds.Asterisk.Play();
            // The user must confirm, because the rewrite cannot be undone and other clients must
            // be closed first.
            DialogResult result = MessageBox.Show("Use this function to sort your log by date and time." + "\r\n\r\n" + "Note that after you execute this function, if you previously deleted QSO records, some of your QSOs may be assigned new, lower record numbers." + "\r\n\r\n" + "Before continuing, please close any other clients connected to:" + "\r\n\r\n" + MainWorker.userPathFile + "." + "\r\n\r\n" + "Once executed, this function can not be undone.  If you are uncertain, please first create a backup by clicking File > Export ADIF." + "\r\n\r\n" + "Please click OK to continue or Cancel to exit.", "Sort Log on Date", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

            // Compares the enum's name, so only the OK button proceeds; Cancel skips straight to
            // re-enabling the timer.
            if (result.ToString() == "OK")
            {
                try
                {
                    Cursor = Cursors.WaitCursor;

                    // Make a backup of current main AC Log database.                   
                    Backup.PrimaryBackup();

                    // Sorts on the date string first and the time-on string second, so contacts on
                    // the same date keep time order.
                    string s = "SELECT * FROM tblcontacts ORDER BY fldDateStr, fldTimeOnStr";
                    // Fills QSOListTemp with the sorted rows; the main QSOList is left untouched
                    // until the rebuild succeeds.
                    MainWorker.RetrieveTempRecordsQuery(MainWorker.userPathFile, s);                   
                   
                    // Check to see if the sorted list has the same number of records as the main log.  If not, there may
                    // be a temporary problem with accessing the database and we should not continue.
                    if (QSOListTemp.QSOlistTemp.Count == QSOList.QSOlist.Count)
                    {
                        // The open connection is closed before the file at the same path is
                        // recreated.
                        AccessDatabaseManager.CloseMDBConnection();
                        // From here on the log file is empty until the loop below has re-added
                        // every sorted record.
                        MainWorker.CreateNewAccessDatabase(MainWorker.userPathFile);

                        // The maximum is one more than the record count, and Value rises once per
                        // record, so it never goes past the maximum.
                        progressBar1.Maximum = QSOListTemp.QSOlistTemp.Count + 1;
                        progressBar1.Value = 0;
                        progressBar1.Visible = true;

                        foreach (VariablesQSORecord temp2 in QSOListTemp.QSOlistTemp)
                        {
                            // Copies the loop variable into a local, because a foreach variable
                            // cannot be passed by ref.
                            VariablesQSORecord tempQR = temp2;

                            // Each record is checked before it is written, the same step used on
                            // import.
                            ADIF.FinalCheckBeforeAdding(ref tempQR);

                            // Records are written in the sorted order, which is what gives the new
                            // file its date order.
                            MainWorker.AddRecord(tempQR, 1);

                            progressBar1.Value++;
                        }

                        // Closes the connection used for writing, then clears the in-memory list
                        // and the list view so the reload below starts empty.
                        AccessDatabaseManager.CloseMDBConnection();
                        QSOList.QSOlist.Clear();
                        listView1.Items.Clear();
                        progressBar1.Visible = false;

                        // Reloads the rebuilt file into QSOList.QSOlist; the calls after it all
                        // read from that list and must run after it.
                        MainWorker.OpenLogFile(MainWorker.userPathFile);

                        UpdateMultiplierListsOnLoad();
                        ColorSectionsWorkedOnLoad();
                        UpdateScoreLabels();
                        MainWorker.ListCallsInMainList(this, listView1, -1);
                        // The edit/delete file is rewritten for the new file, so its record
                        // references match the rebuilt log.
                        MainWorker.WriteEditDeleteFile(MainWorker.userPathFile, false);

                        // Force TCP Clients to request new file
                        TellTCPClientsAboutFileChange();
                    }                    
                }
                
                catch(Exception ex)
                {
                    // A failure shows its message and restores the timer, progress bar and cursor;
                    // the lines after the try run again and set the same values.
                    MessageBox.Show(ex.Message + "\r\n\r\nError sorting log file.");
                    fileTimer.Enabled = true;
                    progressBar1.Visible = false;
                    Cursor = Cursors.Default;
                }               
            }

            fileTimer.Enabled = true;
            Cursor = Cursors.Default;
        }

        private void tmrTest_Tick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs off the UI thread. It adds the record passed as the argument, then reports through
        /// e.Result how the UI must refresh: "None" means nothing beyond the normal post-enter
        /// work, "Open" means a full reload, and "Update" means an incremental update. An exception
        /// it throws is passed on as the result.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Sets accessingDatabase before any write; only RunWorkerCompleted clears it.
            try
            {
                fileTimer.Enabled = false;
                accessingDatabase = true;

                // The record comes in as the worker argument; if it is not a VariablesQSORecord,
                // temp is null and the next line throws, so the exception becomes the result.
                VariablesQSORecord temp = e.Argument as VariablesQSORecord;

                // The counters are raised only after AddRecord returns, so a failed write leaves
                // them unchanged.
                MainWorker.AddRecord(temp, 0);
                MainWorker.LogMultipleCounties();
                MainWorker.LastLoadedPrimaryKeyNumberIncrement++;
                MainWorker.CCounter++;

                // Defaults to no reload; the index check below may change it.
                e.Result = "None";

                // Reads back the index the database gave this call, date and time; it is compared
                // with the key the record expected.
                int index = MainWorker.DetermineLastIndexNumberEntered(MainWorker.userPathFile, temp.fldCall, temp.fldDateStr, temp.fldTimeOnStr);

                // Example: if the record expected key 120 and the database reports 118, the result
                // is "Open" (full reload); if it reports 121, the result is "Update"; if it
                // reports 120, the result stays "None".
                if (index != temp.fldPrimaryKey)
                {
                    if (index < temp.fldPrimaryKey)
                    {
                        e.Result = "Open";
                    }

                    else
                    {
                        e.Result = "Update";
                    }
                }

                // The post-enter work runs after the result is chosen, and is skipped if an
                // earlier step threw.
                MainWorker.PostEnterProcessing(this, txtEntryCall, txtEntryFrequency);
            }
            
            catch(Exception ex)
            {
                e.Result = ex;
            }
        }

        /// <summary>
        /// Runs on the UI thread after DoWork. It re-enables the timer and clears accessingDatabase
        /// on every path, an error's included.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // If DoWork threw, the result is its exception, shown here. It is not a string, so
                // it takes the UpdateLogFile branch.
                if (e.Result is Exception)
                    MessageBox.Show(((Exception)e.Result).Message + "\r\n\r\nError adding the contact to the log.");

                // The as cast leaves temp null for an exception result, so it fails both string
                // tests below.
                string temp = e.Result as string;

                // "None" needs no reload, so the method returns right after clearing the flags.
                if (temp == "None")
                {
                    fileTimer.Enabled = true;
                    accessingDatabase = false;

                    return;
                }

                // "Open" reloads the whole file; anything else reloads only the changes through
                // UpdateLogFile.
                if (temp == "Open")
                {
                    MainWorker.OpenLogFile(MainWorker.userPathFile);
                }

                else
                {
                    MainWorker.UpdateLogFile(MainWorker.userPathFile);
                }

                // These redraws read the refreshed QSOList.QSOlist, so they must follow the reload
                // above.
                UpdateMultiplierListsOnLoad();
                ColorSectionsWorkedOnLoad();
                UpdateScoreLabels();
                MainWorker.ListCallsInMainList(this, listView1, -1);

                fileTimer.Enabled = true;
                accessingDatabase = false;
            }
            
            catch(Exception ex)
            {
                // A reload error is shown and the timer and accessingDatabase flag are restored,
                // so the next contact is not blocked.
                MessageBox.Show(ex.Message + "\r\n\r\nError reloading log file.");
                fileTimer.Enabled = true;
                accessingDatabase = false;
            }
        }

        /// <summary>
        /// The flag is cleared on every press and set only when the right button is the one named,
        /// so it always reflects the latest press.
        /// </summary>
        private void listView1_MouseDown(object sender, MouseEventArgs e)
        {
            Listview1RightClickDetect = false;

            if (e.Button.ToString() == "Right")
            {
                Listview1RightClickDetect = true;
            }
        }

        /// <summary>
        /// Flips the setting and then makes the menu check mark follow it, so the two never
        /// disagree.
        /// </summary>
        private void fillFieldsWhenTabbingFromCallToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Variables.FillFieldsWhenTabbingFromCall == true)
            {
                Variables.FillFieldsWhenTabbingFromCall = false;
            }

            else
            {
                Variables.FillFieldsWhenTabbingFromCall = true;
            }

            fillFieldsWhenTabbingFromCallToolStripMenuItem.Checked = Variables.FillFieldsWhenTabbingFromCall;
        }

        /// <summary>
        /// Fills in defaults when leaving the call field.
        /// </summary>
        private void FillFieldsWhenTabbingFromCallField()
        {
            // Band and mode are copied only while the rig is not being polled; otherwise those
            // boxes are left as they are.
            if (RigInterface.PollingRig == false)
            {
                txtEntryBand.Text = Variables.currentBand;
                txtEntryMode.Text = Variables.currentMode;
            }

            // CW gets a three-digit report and every other mode a two-digit one, for both received
            // and sent.
            if (Variables.currentMode == "CW")
            {
                txtEntryRSTR.Text = "599";
                txtEntryRSTS.Text = "599";
            }

            else
            {
                txtEntryRSTR.Text = "59";
                txtEntryRSTS.Text = "59";
            }

            // Date is taken in UTC and time from the UTC clock label, so both entries use the same
            // time base.
            DateTime temp = DateTime.UtcNow;

            txtEntryDate.Text = temp.ToString("yyyy/MM/dd");
            txtEntryTimeOn.Text = lblTimeUTC.Text;
        }

        private void listView1_ColumnReordered(object sender, ColumnReorderedEventArgs e)
        {
            // Reordering done while the form loads (from LoadColumnOrder) does not mark the order
            // as needing a save.
            if(LoadingForm1 == false)
            {
                NeedToSaveColumnOrder = true;
            }            
        }

        /// <summary>
        /// Stores each column's display position under its header text; headers must be unique, or
        /// one entry overwrites another.
        /// </summary>
        private void SaveColumnOrder()
        {
            UserPreferencesGeneric userPrefsGeneric = new UserPreferencesGeneric();

            for (int i = 0; i < listView1.Columns.Count; i++)
            {
                userPrefsGeneric.UpdateUserPreferences(listView1.Columns[i].Text,
                    listView1.Columns[i].DisplayIndex.ToString());
            }

            userPrefsGeneric.SaveSettingsFile(MainWorker.userPathSettings +
                "\\" + "MainListColumnOrder.xml");
        }

        /// <summary>
        /// Restores positions saved by SaveColumnOrder; with no file, the designer order stays.
        /// </summary>
        private void LoadColumnOrder()
        {
            if (ApplicationPath.FileExists(MainWorker.userPathSettings +
                "\\" + "MainListColumnOrder.xml") == true)
            {
                UserPreferencesGeneric userPrefsGeneric = new UserPreferencesGeneric();

                userPrefsGeneric.LoadSettingsFile(MainWorker.userPathSettings +
                    "\\" + "MainListColumnOrder.xml");

                for (int i = 0; i < listView1.Columns.Count; i++)
                {
                    // A column missing from the file gets "", and a value that is not a whole
                    // number is ignored, so that column keeps its position.
                    string s = userPrefsGeneric.GetUserPerferences(listView1.Columns[i].Text, "");

                    if (s.Length > 0)
                    {
                        int temp = 0;

                        if (Int32.TryParse(s, out temp) == true)
                        {
                            listView1.Columns[i].DisplayIndex = temp;
                        }
                    }
                }
            }  
        }

        /// <summary>
        /// As with reordering, width changes made during form load are not marked for saving.
        /// </summary>
        private void listView1_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
        {
            if(LoadingForm1 == false)
            {
                NeedToSaveColumnWidth = true;
            }
        }

        /// <summary>
        /// Saves widths scaled to a 1920-wide reference so they fit a different form width when
        /// loaded.
        /// </summary>
        private void SaveColumnWidth()
        {
            // Skipped while minimised, so a minimised form's width never feeds the ratio.
            if(this.WindowState != FormWindowState.Minimized)
            {
                UserPreferencesGeneric userPrefsGeneric = new UserPreferencesGeneric();
                // The working-area width cancels out: width / ratio2 * ratio1 equals width * 1920
                // / form width. Example: screen 1280, form 960 gives ratio1 1.5 and ratio2 0.75,
                // so a 100-pixel column is stored as 200.
                double ratio1 = 1920.0f / Screen.PrimaryScreen.WorkingArea.Width;
                double ratio2 = (float)this.Width / Screen.PrimaryScreen.WorkingArea.Width;

                for (int i = 0; i < listView1.Columns.Count; i++)
                {
                    userPrefsGeneric.UpdateUserPreferences(listView1.Columns[i].Text,
                        (Math.Round(((listView1.Columns[i].Width/ratio2)*ratio1),0)).ToString());                    
                }

                userPrefsGeneric.SaveSettingsFile(MainWorker.userPathSettings +
                    "\\" + "MainListColumnWidth.xml");                
            }            
        }

        /// <summary>
        /// Restores widths saved by SaveColumnWidth, scaled to the current form width.
        /// </summary>
        private void LoadColumnWidth()
        {
            if (ApplicationPath.FileExists(MainWorker.userPathSettings +
                "\\" + "MainListColumnWidth.xml") == true)
            {
                UserPreferencesGeneric userPrefsGeneric = new UserPreferencesGeneric();

                userPrefsGeneric.LoadSettingsFile(MainWorker.userPathSettings +
                    "\\" + "MainListColumnWidth.xml");

                // Same ratios as SaveColumnWidth. Example: a stored 200 with screen 1280 and form
                // 960 gives 200 / 1.5 * 0.75 = 100 pixels.
                double ratio1 = 1920.0f / Screen.PrimaryScreen.WorkingArea.Width;
                double ratio2 = (float)this.Width / Screen.PrimaryScreen.WorkingArea.Width;

                for (int i = 0; i < listView1.Columns.Count; i++)
                {
                    string s = userPrefsGeneric.GetUserPerferences(listView1.Columns[i].Text, "");

                    if (s.Length > 0)
                    {
                        int temp = 0;

                        if (Int32.TryParse(s, out temp) == true)
                        {
                            // The stored number is scaled back, the inverse of SaveColumnWidth.
                            listView1.Columns[i].Width = (int)Math.Round(temp / ratio1 * ratio2);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shared Enter handler for the entry boxes: highlights the box and, if voice navigation is
        /// on, plays a sound for it.
        /// </summary>
        private void TextEntryGenericEnterEvent(object sender, EventArgs e)
        {
            TextBox thisTextbox = (TextBox)sender;

            // The colour is assigned only when it differs from the active colour.
            if (thisTextbox.BackColor != Variables.ActiveTextBoxBackColor)
            {
                thisTextbox.BackColor = Variables.ActiveTextBoxBackColor;
            }
                                
            // 0 turns voice cues off, 1 plays a cue only for the call box, and 2 plays one for
            // every box that has a matching wav file.
            if (Variables.VoiceNavigationEnabled > 0)
            {
                SoundPlayer simpleSound = new SoundPlayer();

                if (Variables.VoiceNavigationEnabled == 1)
                {
                    if (thisTextbox.Name == "txtEntryCall")
                    {
                        // A missing file just means no sound; nothing is reported.
                        if(ApplicationPath.FileExists(MainWorker.userPathShared +
                            "\\" + "Call.wav") == true)
                        {
                            simpleSound.SoundLocation = (MainWorker.userPathShared +
                                "\\" + "Call.wav");
                            
                            simpleSound.Play();
                        }                        
                    }
                }

                // Drops the first eight characters, so "txtEntryCall" gives "Call" and the file
                // looked for is Call.wav; every box using this handler needs a name of at least
                // eight characters.
                string thisName = thisTextbox.Name.Substring(8);

                if (Variables.VoiceNavigationEnabled == 2)
                {
                    if (ApplicationPath.FileExists(MainWorker.userPathShared +
                        "\\" + thisName + ".wav") == true)
                    {
                        simpleSound.SoundLocation = (MainWorker.userPathShared +
                            "\\" + thisName + ".wav");
                        
                        simpleSound.Play();
                    }                    
                }
            }
        }

        /// <summary>
        /// Shared Leave handler: puts back the normal colour, undoing TextEntryGenericEnterEvent.
        /// </summary>
        private void TextEntryGenericLeaveEvent(object sender, EventArgs e)
        {
            TextBox thisTextbox = (TextBox)sender;

            if (thisTextbox.BackColor != Variables.TextBoxBackColor)
            {
                thisTextbox.BackColor = Variables.TextBoxBackColor;
            }
        }

        /// <summary>
        /// Like most entry boxes, this one only passes its keys to the shared handler.
        /// </summary>
        private void txtEntryAge_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        private void txtEntryARCI_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        private void txtEntryBand_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        private void txtEntryCheck_KeyPress(object sender, KeyPressEventArgs e)
        {            
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        private void txtEntryComments_KeyPress(object sender, KeyPressEventArgs e)
        {            
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        private void txtEntryContinent_KeyPress(object sender, KeyPressEventArgs e)
        {            
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        /// <summary>
        /// County field: capitalises, turns a double space into a tab, and looks up names as the
        /// user types.
        /// </summary>
        private void txtEntryCountyR_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Forces capitals for the first character, or for every character when counties are
            // entered by abbreviation.
            if((txtEntryCountyR.Text.Length == 0) || (CountyClass.AutofillByAbbreviation == true))
            {
                StringFunctions.CapitalForce(e);
            }

            // A space is kept from the shared handler here, so the space rule below decides what
            // it does.
            if (e.KeyChar != ' ')
            {                
                ThisFormTxtEntryKeypressGeneric(sender, e);
            }

            // A second space in a row (the box already ends in one) trims the text and moves to
            // the next field.
            if ((e.KeyChar == ' ') && (txtEntryCountyR.TextLength > 0) &&
                (txtEntryCountyR.Text[txtEntryCountyR.TextLength - 1] == ' '))
            {
                txtEntryCountyR.Text = txtEntryCountyR.Text.Trim();
                FormFunctions.TabToNextField(sender, e);
            }

            // The lookup list is full county names or their abbreviations, following the same
            // autofill setting as above.
            if (CountyClass.AutofillByAbbreviation == false)
            {
                StringFunctions.InStringKeyPressLookup(e, txtEntryCountyR, CountyList.CCounty, CountyList.countyCounter);
            }
            
            else
            {
                StringFunctions.InStringKeyPressLookup(e, txtEntryCountyR, CountyList.CCountyAbbr, CountyList.countyCounter);
            }
            
            // If the lookup decides a tab is needed, the key goes through the shared handler once
            // more.
            if (StringFunctions.SeeIfTabRequiredForInStringKeypressLookup(e, txtEntryCountyR) == true)
            {
                ThisFormTxtEntryKeypressGeneric(sender, e);
            }
        }

        private void txtEntryCQZone_KeyPress(object sender, KeyPressEventArgs e)
        {            
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        private void txtEntryFists_KeyPress(object sender, KeyPressEventArgs e)
        {            
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        private void txtEntryFrequency_KeyPress(object sender, KeyPressEventArgs e)
        {            
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        private void txtEntryGrid_KeyPress(object sender, KeyPressEventArgs e)
        {            
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        private void txtEntryIARUzone_KeyPress(object sender, KeyPressEventArgs e)
        {            
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        private void txtEntryIOTA_KeyPress(object sender, KeyPressEventArgs e)
        {            
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        private void txtEntryITUz_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        private void txtEntryLightHouse_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        private void txtEntryMode_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        /// <summary>
        /// Capitalises only the first letter of the name; later letters are left as typed.
        /// </summary>
        private void txtEntryNameR_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);

            if (((TextBox)sender).SelectionStart == 0)
            {
                StringFunctions.CapitalForce(e);
            }
        }

        private void txtEntryOther1_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        private void txtEntryOther2_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        private void txtEntryOther3_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        private void txtEntryOther4_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        private void txtEntryOther5_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        private void txtEntryOther6_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        private void txtEntryOther7_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        private void txtEntryOther8_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        private void txtEntryPoints_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        private void txtEntryPower_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        private void txtEntryPrecedence_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        private void txtEntryPrefix_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        private void txtEntryPropMode_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        private void txtEntryQSLConfByR_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        private void txtEntryQSLConfByS_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        private void txtEntryQSLR_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        private void txtEntryQSLS_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        private void txtEntryQTHGroup_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        private void txtEntryRSTR_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        private void txtEntryRSTS_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        private void txtEntrySatName_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        /// <summary>
        /// Serial number field: a non-digit ends the number and starts the next field.
        /// </summary>
        private void txtEntrySerialNoR_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
            // Capitalising first means a letter moved to txtEntrySpcNum arrives as a capital.
            StringFunctions.CapitalForce(e);

            // Backspace, Enter and an already cleared key are let through untouched.
            if ((e.KeyChar != '\b') && (e.KeyChar != '\r') && (e.KeyChar != '\0'))
            {
                // Example: after typing "123", pressing "m" replaces txtEntrySpcNum's text with
                // "M", puts the caret after it and moves focus there, and the serial box keeps
                // "123".
                if ((e.KeyChar < '0') || (e.KeyChar > '9')) // not digit
                {
                    txtEntrySpcNum.Text = e.KeyChar.ToString();
                    txtEntrySpcNum.SelectionLength = 0;
                    txtEntrySpcNum.SelectionStart = txtEntrySpcNum.TextLength;
                    // Clearing the key and marking it handled keeps the letter out of the serial
                    // box.
                    e.KeyChar = '\0';
                    e.Handled = true;
                    txtEntrySpcNum.Focus();
                }
            }
        }

        private void txtEntrySPC_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        private void txtEntrySpcNum_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);

            // The first three character positions are forced to capitals; from the fourth on,
            // typing is matched against the unique country names.
            if (((TextBox)sender).SelectionStart < 3)
            {
                StringFunctions.CapitalForce(e);
            }

            else
            {                
                StringFunctions.InStringKeyPressLookup(e, txtEntrySpcNum,
                    CountryList.countryNameUnique, CountryList.countryCounterUnique);
            }
        }

        private void txtEntry1010_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtEntry1010_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        private void txtEntryState_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtEntryState_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        private void txtEntryTimeOff_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        /// <summary>
        /// Category field: one letter typed at the start fills a three-letter code and jumps to
        /// txtEntrySpcNum.
        /// </summary>
        private void txtEntryCategory_KeyPress(object sender, KeyPressEventArgs e)
        {           
            ThisFormTxtEntryKeypressGeneric(sender, e);
            // Capitalising first lets lower-case letters match too, so "q" gives "QRP".
            StringFunctions.CapitalForce(e);

            // Only a key at position 0 triggers a code; later keys are typed normally.
            if (txtEntryCategory.SelectionStart == 0)
            {
                if (e.KeyChar == 'S')
                {
                    txtEntryCategory.Text = "STD";
                    // Once a code is chosen the key becomes '\0', so none of the later letter
                    // tests can match as well.
                    e.KeyChar = '\0';
                    e.Handled = true;
                    txtEntrySpcNum.Focus();
                }

                if (e.KeyChar == 'M')
                {
                    txtEntryCategory.Text = "MOB";
                    e.KeyChar = '\0';
                    e.Handled = true;
                    txtEntrySpcNum.Focus();
                }

                if (e.KeyChar == 'O')
                {
                    txtEntryCategory.Text = "ODB";
                    e.KeyChar = '\0';
                    e.Handled = true;
                    txtEntrySpcNum.Focus();
                }

                if (e.KeyChar == 'C')
                {
                    txtEntryCategory.Text = "CLB";
                    e.KeyChar = '\0';
                    e.Handled = true;
                    txtEntrySpcNum.Focus();
                }

                if (e.KeyChar == 'Q')
                {
                    txtEntryCategory.Text = "QRP";
                    e.KeyChar = '\0';
                    e.Handled = true;
                    txtEntrySpcNum.Focus();
                }

                if (e.KeyChar == 'R')
                {
                    txtEntryCategory.Text = "ROV";
                    e.KeyChar = '\0';
                    e.Handled = true;
                    txtEntrySpcNum.Focus();
                }

                if (e.KeyChar == 'A')
                {
                    txtEntryCategory.Text = "AMP";
                    e.KeyChar = '\0';
                    e.Handled = true;
                    txtEntrySpcNum.Focus();
                }

                if (e.KeyChar == 'U')
                {
                    txtEntryCategory.Text = "UNL";
                    e.KeyChar = '\0';
                    e.Handled = true;
                    txtEntrySpcNum.Focus();
                }
            }
        }

        /// <summary>
        /// Modal dialogs stop the file timer while open; non-modal windows opened with Show leave
        /// it running.
        /// </summary>
        private void voiceNavigationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            fileTimer.Enabled = false;
            frmVoiceNavigation frmVoiceNavigation = new frmVoiceNavigation();
            frmVoiceNavigation.ShowDialog();
            fileTimer.Enabled = true;
        }

        private void statisticsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            fileTimer.Enabled = false;
            frmStatistics frmStatistics = new frmStatistics();
            frmStatistics.ShowDialog();
            fileTimer.Enabled = true;
        }

        private void frequencyPrivilegesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmFrequencyPrivileges frmFrequencyPrivileges = new frmFrequencyPrivileges();
            frmFrequencyPrivileges.Show();
        }

        /// <summary>
        /// Copies the worked country into txtEntrySpcNum, except for the four named countries or
        /// when txtEntrySpcNum already holds two characters.
        /// </summary>
        private void txtEntryCountryWorked_TextChanged(object sender, EventArgs e)
        {
            // The country test ignores case. Example: with txtEntrySpcNum "ABC", country "Japan"
            // sets it to "Japan", while "usa" clears it.
            if((txtEntrySpcNum.TextLength != 2) && (txtEntryCountryWorked.Text.ToUpper() != "USA") && (txtEntryCountryWorked.Text.ToUpper() != "CANADA") &&
                (txtEntryCountryWorked.Text.ToUpper() != "ALASKA") && (txtEntryCountryWorked.Text.ToUpper() != "HAWAII"))
            {
                txtEntrySpcNum.Text = txtEntryCountryWorked.Text;
            }

            else
            {              
                // A two-character entry is never overwritten or cleared by this handler.
                if(txtEntrySpcNum.TextLength != 2)
                {
                    txtEntrySpcNum.Text = "";
                }                
            }
        }

        private void countryListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmCountryList frmCountryList = new frmCountryList();
            frmCountryList.Show();
        }

        private void graphToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            frmGraph frmGraph = new frmGraph();
            frmGraph.Show();
        }

        private void mapToolStripMenuItem1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the registration dialog, and ends the program after repeated attempts that leave
        /// it unregistered.
        /// </summary>
        private void registerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            fileTimer.Enabled = false;

            // Counts clicks since the last time the status equalled "9.0".
            SoftwareRegisterIterationCounter++;
         
            // The already-registered prompt is shown only when the status equals "9.0"; any other
            // value goes straight to the dialog.
            if (Variables.userPasswordStatus != "9.0")
            {
                frmSplash frmSplash = new frmSplash();
                frmSplash.ShowDialog();
                UpdateTitleBar();
            }

            else
            {
                DialogResult result = MessageBox.Show("This software is already registered.  If you would like to update the software for a new callsign, please click Yes.  Otherwise, click No." +
                    "\r\n\r\n" + "Proceeding will temporarily place this program in an unregistered status until you enter your new callsign and a new, valid password for the callsign you wish to register!" +
                    "\r\n\r\n" + "Please be sure you have already received a NEW password for the callsign you wish to register from us before continuing.  Otherwise, you will revert to the 30 contact limit." + "\r\n\r\n" +
                    "Only click Yes if you are sure you wish to proceed!", "Software Already Registered!", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);

                // No is the default button, so pressing Enter does not reopen registration.
                if (result == DialogResult.Yes)
                {
                    frmSplash frmSplash = new frmSplash();
                    frmSplash.ShowDialog();
                    UpdateTitleBar();
                }
            }

            // Example: the third click that still leaves the status other than "9.0" raises the
            // counter to 3, so the form is closed and the application exits.
            if ((SoftwareRegisterIterationCounter > 2) && (Variables.userPasswordStatus != "9.0"))
            {
                MessageBox.Show("There were too many invalid attempts.  Please restart this program to try again.",
                    "Please Resart to Try Again", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                CloseForm1Routine();
                this.Dispose();
                Application.Exit();
            }

            // A "9.0" status resets the count, so later attempts start again from zero.
            if (Variables.userPasswordStatus == "9.0")
            {
                SoftwareRegisterIterationCounter = 0;
            }

            fileTimer.Enabled = true;
        }

        private void menuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        /// <summary>
        /// The class check runs only when something was typed, so an empty field can be left
        /// without it.
        /// </summary>
        private void txtEntryClass_Leave(object sender, EventArgs e)
        {
            if (txtEntryClass.TextLength > 0)
            {
                CheckClass();
            }
        }

        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Toggles operating-time tracking and relabels the button to show what the next click will
        /// do.
        /// </summary>
        private void btnOpTime_Click(object sender, EventArgs e)
        {
            if(TrackOperatingTime == true)
            {
                TrackOperatingTime = false;
                btnOpTime.Text = "Start tracking op time";

                // On stopping, the date and time of the last contact in the list are added to the
                // dialogue label, if the log has any.
                if(QSOList.QSOlist.Count > 0)
                {
                    lblDialogue.Text += "Last QSO Logged:" + "\r\n" + QSOList.QSOlist[QSOList.QSOlist.Count - 1].fldDateStr +
                        "\r\n" + QSOList.QSOlist[QSOList.QSOlist.Count - 1].fldTimeOnStr;
                }
            }

            else
            {
                TrackOperatingTime = true;
                btnOpTime.Text = "Stop tracking op time";
                // Starting clears the label, so the stop message always follows a fresh start.
                lblDialogue.Text = "";
            }

            // Focus goes back to the call box so entry can continue at once.
            txtEntryCall.Focus();
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MiscellaneousFunctions.DisplayHelpAbout();      
        }

        /// <summary>
        /// Shows getting-started help first, and opens the online help page in the default handler
        /// only if the user clicks Yes.
        /// </summary>
        private void veiwOnlineHelpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("If you are just getting started with FENVIDEX's Maryland QSO Party Contest Log and you need " +
                "additional help, you'll find the online help resources useful, but please don’t begin there!" +
                "\r\n\r\n" + "First, please enter some test contacts, try some of the settings and see what happens." +
                "\r\n\r\n" + "After using FENVIDEX's Maryland QSO Party Contest Log for just a few minutes, I hope that you will " + "" +
                "find the basic features very easy and intuitive." + "\r\n\r\n" + "The best way to learn is by " +
                "experience.  Once you get the feel of the software, you'll likely find that you " +
                "won't need any additional help at all!" + "\r\n\r\n" + "To enter a contact, just type the " +
                "data in the appropriate fields and press enter." + "\r\n\r\n" + "You can move from one field to " +
                "the next by pressing space bar or tab." + "\r\n\r\n" + "To edit or delete a contact, just click on it and then click the appropriate command button that appears." +
                "\r\n\r\n" + "To clear all the fields at once, press Esc." + "\r\n\r\n" + "After the contest, to submit your entry, just click File > Write " +
                "Cabrillo (Contest Submittal) from the menu options, complete the form that appears and e-mail the file that is created." + "\r\n\r\n" +
                "After experimenting, to clear your test data and start a new contest, click File > New." +
                "\r\n\r\n" + "If you would like to proceed to the online help page now for lots more details, please click Yes.",
                "Proceed To Online Help?  Much of what you need to know is right here!",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                System.Diagnostics.Process.Start("http://www.contestlogger.example/help");
            }
        }

        /// <summary>
        /// Rebuilds the worked-multiplier lists from the whole in-memory log, then redraws the list
        /// boxes and count labels.
        /// </summary>
        private void UpdateMultiplierListsOnLoad()
        {
            // Clearing first means the lists hold only what the loop below adds from the current
            // QSO list.
            OtherMultiplierLists.ClearMultiplierLists();

            for (int i = 0; i < QSOList.QSOlist.Count; i++)
            {
                // Each contact is added by band, contest mode and SPC number, and again by band,
                // contest mode and received county.
                OtherMultiplierLists.AddToList(QSOList.QSOlist[i].fldBand, QSOList.QSOlist[i].fldModeContest, QSOList.QSOlist[i].fldSPCNum);
                OtherMultiplierLists.AddToListCounty(QSOList.QSOlist[i].fldBand, QSOList.QSOlist[i].fldModeContest, QSOList.QSOlist[i].fldCountyR);
            }

            // The list boxes show only the current band and the mode group that
            // RigInterface.PH_CWorDig gives for the current mode.
            OtherMultiplierLists.RefreshListboxForCurrentBand(this, lstCountryWorked, Variables.currentBand, RigInterface.PH_CWorDig(Variables.currentMode));
            FormFunctions.SetTextToControl(this, lblDXList, "DX - " + lstCountryWorked.Items.Count.ToString(), 0, true);

            OtherMultiplierLists.RefreshListboxForCurrentBandCounties(this, lstCountyW, Variables.currentBand, RigInterface.PH_CWorDig(Variables.currentMode));
            // The remaining-counties box is built from lstCountyW, so this line must run after
            // lstCountyW has been refreshed on the line above.
            OtherMultiplierLists.RefreshCountyRemainingListboxOnLoad(this, lstCountyW, lstCountyR);
            FormFunctions.SetTextToControl(this, lblCountyW, "Cty Wkd - " + lstCountyW.Items.Count.ToString(), 0, true);
            FormFunctions.SetTextToControl(this, lblCountyR, "Cty Rem - " + lstCountyR.Items.Count.ToString(), 0, true);
        }
    }
}
