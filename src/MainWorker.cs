using System;
using System.IO;
using System.Linq;
using System.Media;
using System.Windows.Forms;

namespace ZalleDor
{
    /// <summary>
    /// The log's working state and the work the main form hands on.
    /// </summary>
    public static partial class MainWorker
    {
        public static string userPathSettings = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "MD-QSO-Party");
        public static string userPathFile = Path.Combine(userPathSettings, "MDQSOPartyLog.db");
        public static string userPathShared = AppDomain.CurrentDomain.BaseDirectory;

        public static bool AllowDuplicates = false;
        public static bool NeedToList = false;
        public static bool ListingNow = false;
        public static int ContestSecondsElapsed = 0;

        // The section labels found on the form, in the order of its Controls.
        public static string[] lblSecAbbr = new string[100];
        public static Label[] lblSecCtl = new Label[100];
        public static int SectionCounter = 0;

        public static int LastLoadedPrimaryKeyNumberIncrement = 0;
        public static int CCounter = 0;
        public static double TotalScore = 0;

        public static TelnetWorker telnetWorker = new TelnetWorker();

        // Further counties of a station on a county line, logged after the first.
        static string[] multipleCounties = new string[0];

        public static double TotalContactPoints
        {
            get { return QSOList.QSOlist.Sum(q => q.fldPoints); }
        }

        public static void PlayDuplicateSound()
        {
            if (ApplicationPath.FileExists(userPathShared + "\\" + "Dupe.wav"))
                new SoundPlayer(userPathShared + "\\" + "Dupe.wav").Play();
            else
                SystemSounds.Exclamation.Play();
        }

        /// <summary>
        /// Lists the last count contacts of the log, newest last; -1 lists them all.
        /// </summary>
        public static void ListCallsInMainList(Form form, ListView list, int count)
        {
            ListingNow = true;
            list.BeginUpdate();
            list.Items.Clear();
            int start = count < 0 ? 0 : Math.Max(0, QSOList.QSOlist.Count - count);
            for (int i = start; i < QSOList.QSOlist.Count; i++)
                list.Items.Add(ListItem(QSOList.QSOlist[i]));
            list.EndUpdate();
            if (list.Items.Count > 0)
                list.EnsureVisible(list.Items.Count - 1);
            NeedToList = false;
            ListingNow = false;
        }

        /// <summary>
        /// One row of the main list: the record number, then the record's fields.
        /// </summary>
        public static ListViewItem ListItem(VariablesQSORecord q)
        {
            return new ListViewItem(new[] { q.fldPrimaryKey.ToString(), q.fldCall, q.fldDateStr, q.fldTimeOnStr, q.fldBand, q.fldMode,
                q.fldFrequency, q.fldRSTs, q.fldRSTr, q.fldNameR, q.fldSPCNum, q.fldCountyR, q.fldCategory, q.fldClass,
                q.fldCountryWorked, q.fldPoints.ToString(), q.fldCountyS });
        }

        public static void UpdateClocks(Label local, Label ampm, Label utc, Label utcDate)
        {
            DateTime now = DateTime.Now;
            DateTime utcNow = DateTime.UtcNow;
            local.Text = now.ToString("h:mm:ss");
            ampm.Text = now.ToString("tt");
            utc.Text = utcNow.ToString("HH:mm");
            utcDate.Text = utcNow.ToString("yyyy/MM/dd");
        }

        public static void CopyLastContactToClipboard()
        {
            if (QSOList.QSOlist.Count == 0)
                return;
            VariablesQSORecord q = QSOList.QSOlist[QSOList.QSOlist.Count - 1];
            Clipboard.SetText(q.fldCall + " " + q.fldBand + " " + q.fldMode + " " + q.fldDateStr + " " + q.fldTimeOnStr + " " + q.fldSPCNum + " " + q.fldCountyR);
        }

        /// <summary>
        /// The serial number of the next contact (next true) or of the last one.
        /// </summary>
        public static string DetermineSerialNumberSent(bool next)
        {
            return (QSOList.QSOlist.Count + (next ? 1 : 0)).ToString();
        }

        /// <summary>
        /// The unregistered program logs at most 30 contacts.
        /// </summary>
        public static bool PreLogCheck(TextBox call, Label dialogue, Label possibleDuplicates)
        {
            if (Variables.userPasswordStatus != "9.0" && QSOList.QSOlist.Count >= 30)
            {
                SystemSounds.Beep.Play();
                possibleDuplicates.Text = "";
                dialogue.Text = "This unregistered program logs no more than 30 contacts.  To log more, please click Help > Register.";
                call.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// A county entry "A/B" of a station on a county line keeps the first county in the box;
        /// the others are logged by LogMultipleCounties as records of their own.
        /// </summary>
        public static void LogMultipleCountiesPreLogCheck(TextBox county)
        {
            string[] counties = county.Text.Split('/').Select(c => c.Trim()).Where(c => c.Length > 0).ToArray();
            multipleCounties = new string[0];
            if (counties.Length < 2)
                return;

            county.Text = counties[0];
            multipleCounties = counties.Skip(1)
                .Select(c => CountyClass.ConvertABBRToCounty(c, true) is string name && name.Length > 0 ? name : CountyClass.CheckIfValidCounty(c))
                .Where(c => c.Length > 0).ToArray();
        }

        /// <summary>
        /// Logs the last contact again for each further county of a county line.
        /// </summary>
        public static void LogMultipleCounties()
        {
            VariablesQSORecord last = QSOList.QSOlist[QSOList.QSOlist.Count - 1];
            for (int i = 0; i < multipleCounties.Length; i++)
            {
                VariablesQSORecord next = last.Copy();
                next.fldCountyR = multipleCounties[i];
                next.fldPrimaryKey = last.fldPrimaryKey + i + 1;
                AddRecord(next, 0);
            }
            multipleCounties = new string[0];
        }

        /// <summary>
        /// How many contacts were made with a section, by mode group.
        /// </summary>
        public static string SectionContactTotals(string section)
        {
            string text = "";
            foreach (string group in new[] { "PH", "CW", "DIG" })
                text += group + ": " + QSOList.QSOlist.Count(q => q.fldSPCNum == section && q.fldModeContest == group) + "  ";
            return text.Trim();
        }

        /// <summary>
        /// After a contact is added off the UI thread: the form shows it and gets ready for the next.
        /// </summary>
        public static void PostEnterProcessing(Form1 form, TextBox call, TextBox frequency)
        {
            form.Invoke((MethodInvoker)delegate { form.ShowAddedContact(); });
        }

        /// <summary>
        /// On leaving the call box: logged calls that contain the call, its watch-list entry and
        /// whether it uses LoTW.
        /// </summary>
        public static void CallTab(TextBox call, Label dialogue, Label possibleDuplicates, Label smallDialogue)
        {
            string typed = call.Text.ToUpper();
            if (typed.Length == 0)
                return;
            string[] matches = QSOList.QSOlist.Select(q => q.fldCall).Where(c => c.Contains(typed)).Distinct().ToArray();
            possibleDuplicates.Text = matches.Length > 0 ? "Possible duplicates: " + String.Join(" ", matches) : "";

            string watch = WatchList.SearchWatchList(typed);
            smallDialogue.Text = (watch + (LoTWUsers.CheckIfInList(typed) ? "  LoTW user" : "")).Trim();
            smallDialogue.Visible = smallDialogue.Text.Length > 0;
        }
    }
}
