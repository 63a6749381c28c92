using System.Collections.Generic;
using System.Windows.Forms;

namespace ZalleDor
{
    /// <summary>
    /// The call history file CallHistory.txt in the settings folder. Each line is
    /// CALL,NAME,STATE,COUNTY (the county as its full name, and may be empty, e.g. "W1AW,Hiram,CT,").
    /// </summary>
    public static class HistoryFile
    {
        // Each call leads to its name, state and county.
        static Dictionary<string, string[]> history = new Dictionary<string, string[]>();

        /// <summary>
        /// Loads the history file. Lookups are enabled when it holds at least one entry; a line
        /// with fewer than four fields is skipped.
        /// </summary>
        public static void OpenHistoryFile()
        {
            history = new Dictionary<string, string[]>();
            string path = MainWorker.userPathSettings + "\\" + "CallHistory.txt";
            if (ApplicationPath.FileExists(path))
            {
                foreach (string line in FileFunctions.ReadAsciiFile(path, true))
                {
                    List<string> fields = StringFunctions.ParseCommaDelimitedData(line);
                    if (fields.Count < 4) continue;
                    string call = fields[0].Trim().ToUpper();
                    if (call.Length > 0 && !history.ContainsKey(call))
                        history.Add(call, new string[] { fields[1].Trim(), fields[2].Trim(), fields[3].Trim() });
                }
            }
            Variables.HistoryFileLookupEnabled = history.Count > 0;
        }

        // The name, state and county of a call in the history file, or null.
        static string[] Find(string call)
        {
            string[] entry;
            if (!Variables.HistoryFileLookupEnabled || call == null) return null;
            history.TryGetValue(call.Trim().ToUpper(), out entry);
            return entry;
        }

        /// <summary>
        /// Fills the county, name and state boxes of a known call, each only when it is empty. The
        /// other boxes, the dialogue label and the mode are not used.
        /// </summary>
        public static void LookupCall(string call, Label dialogue, TextBox t1, TextBox t2, TextBox t3, TextBox county, TextBox t5,
            TextBox name, TextBox t7, TextBox t8, TextBox state, TextBox t10, TextBox t11, TextBox t12, TextBox t13, TextBox t14,
            TextBox t15, TextBox t16, TextBox t17, int mode)
        {
            string[] entry = Find(call);
            if (entry == null) return;
            if (name.TextLength == 0) name.Text = entry[0];
            if (state.TextLength == 0) state.Text = entry[1];
            if (county.TextLength == 0) county.Text = entry[2];
        }

        /// <summary>
        /// Adds the name the history file knows for the call to the dialogue label, once.
        /// </summary>
        public static void NameForDialogue(TextBox name, Label dialogue, string call)
        {
            string[] entry = Find(call);
            if (entry == null || entry[0].Length == 0) return;
            string text = "Name: " + entry[0];
            if (!dialogue.Text.Contains(text))
                dialogue.Text = (dialogue.Text + " " + text).Trim();
        }
    }
}
