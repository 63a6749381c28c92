using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;

namespace ZalleDor
{
    /// <summary>
    /// Control helpers that may be called from any thread.
    /// </summary>
    public static class FormFunctions
    {
        static ToolTip toolTip = new ToolTip();

        public static void AddToolTip(Control control, string text)
        {
            toolTip.SetToolTip(control, text);
        }

        public static void SetControlVisibility(Form form, Control control, bool visible)
        {
            if (form.InvokeRequired)
                form.Invoke((MethodInvoker)delegate { control.Visible = visible; });
            else
                control.Visible = visible;
        }

        /// <summary>
        /// Sets (append 0) or appends to (append 1) the text of a control; refresh redraws it at once.
        /// </summary>
        public static void SetTextToControl(Form form, Control control, string text, int append, bool refresh)
        {
            if (form.InvokeRequired)
            {
                form.Invoke((MethodInvoker)delegate { SetTextToControl(form, control, text, append, refresh); });
                return;
            }
            control.Text = append == 0 ? text : control.Text + text;
            if (refresh)
                control.Refresh();
        }

        /// <summary>
        /// Fills a window with read-only, fixed-width text that starts unselected.
        /// </summary>
        public static void AddReadOnlyText(Form form, string name, string text, float size)
        {
            TextBox box = new TextBox { Name = name, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical,
                Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericMonospace, size), Text = text };
            box.Select(0, 0);
            form.Controls.Add(box);
        }

        /// <summary>
        /// Moves the focus to the next box in tab order and swallows the key that asked for it.
        /// </summary>
        public static void TabToNextField(object sender, KeyPressEventArgs e)
        {
            Control control = (Control)sender;
            control.FindForm().SelectNextControl(control, true, true, false, true);
            e.Handled = true;
        }
    }

    public static class StringFunctions
    {
        public static void CapitalForce(KeyPressEventArgs e)
        {
            e.KeyChar = Char.ToUpper(e.KeyChar);
        }

        public static bool CheckValidDateTime(string text)
        {
            DateTime parsed;
            return DateTime.TryParse(text, out parsed);
        }

        public static string FormatElapsedTime(TimeSpan span)
        {
            return ((int)span.TotalHours).ToString("00") + ":" + span.Minutes.ToString("00") + ":" + span.Seconds.ToString("00");
        }

        /// <summary>
        /// Completes the box from the list as a key is typed: the first of the first count
        /// entries that starts with what is typed fills the box, with the completed part selected.
        /// </summary>
        public static void InStringKeyPressLookup(KeyPressEventArgs e, TextBox box, string[] list, int count)
        {
            if (e.Handled || Char.IsControl(e.KeyChar))
                return;

            string typed = box.Text.Substring(0, box.SelectionStart) + e.KeyChar;

            for (int i = 0; i < count && i < list.Length; i++)
            {
                if (list[i] != null && list[i].StartsWith(typed, StringComparison.OrdinalIgnoreCase))
                {
                    box.Text = list[i];
                    box.SelectionStart = typed.Length;
                    box.SelectionLength = list[i].Length - typed.Length;
                    e.Handled = true;
                    return;
                }
            }
        }

        /// <summary>
        /// A space typed while a completion is shown takes the completion and asks for the next
        /// field.
        /// </summary>
        public static bool SeeIfTabRequiredForInStringKeypressLookup(KeyPressEventArgs e, TextBox box)
        {
            if (e.Handled || e.KeyChar != ' ' || box.SelectionLength == 0)
                return false;

            box.SelectionStart = box.TextLength;
            box.SelectionLength = 0;
            return true;
        }

        /// <summary>
        /// Splits one comma-delimited line into its fields; commas inside double quotes stay in
        /// the field.
        /// </summary>
        public static List<string> ParseCommaDelimitedData(string line)
        {
            List<string> fields = new List<string>();
            StringBuilder field = new StringBuilder();
            bool quoted = false;

            foreach (char c in line)
            {
                if (c == '"')
                    quoted = !quoted;
                else if (c == ',' && !quoted)
                {
                    fields.Add(field.ToString());
                    field.Clear();
                }
                else
                    field.Append(c);
            }
            fields.Add(field.ToString());
            return fields;
        }
    }

    public static class ApplicationPath
    {
        public static bool FileExists(string path)
        {
            return File.Exists(path);
        }

        public static bool DirectoryExists(string path)
        {
            return Directory.Exists(path);
        }
    }

    public static class FileFunctions
    {
        public static List<string> ReadAsciiFile(string path, bool skipBlankLines)
        {
            return File.ReadAllLines(path).Where(l => !skipBlankLines || l.Trim().Length > 0).ToList();
        }
    }

    /// <summary>
    /// A file of named values, kept as XML.
    /// </summary>
    public class UserPreferencesGeneric
    {
        Dictionary<string, string> values = new Dictionary<string, string>();

        public void UpdateUserPreferences(string name, string value)
        {
            values[name] = value;
        }

        public string GetUserPerferences(string name, string defaultValue)
        {
            string value;
            return values.TryGetValue(name, out value) ? value : defaultValue;
        }

        public void SaveSettingsFile(string path)
        {
            new XElement("Settings", values.Select(v => new XElement("Setting", new XAttribute("Name", v.Key), new XAttribute("Value", v.Value))))
                .Save(path);
        }

        public void LoadSettingsFile(string path)
        {
            foreach (XElement setting in XElement.Load(path).Elements("Setting"))
                values[(string)setting.Attribute("Name")] = (string)setting.Attribute("Value");
        }
    }

    public static class GetAndSetSystemTime
    {
        public static DateTime GetCurrentSystemDateAndTimeFormatted()
        {
            return DateTime.UtcNow;
        }
    }

    public static class DarkMode
    {
        /// <summary>
        /// Gives the entry boxes and both list views the configured colours.
        /// </summary>
        public static void ColorContestConfigurable(Form form, ListView list1, ListView list2, bool adjustFonts)
        {
            foreach (Control control in form.Controls)
            {
                if (control is TextBox)
                    control.BackColor = Variables.TextBoxBackColor;
            }
            foreach (ListView list in new[] { list1, list2 })
            {
                list.BackColor = Variables.TextBoxBackColor;
                list.ForeColor = Color.Black;
                if (adjustFonts)
                    list.Font = form.Font;
            }
        }
    }

    /// <summary>
    /// Compares two list view rows by the text of one column, as text or as numbers.
    /// </summary>
    public class Sorter : IComparer
    {
        public int Column = 0;
        public bool NumericSort = false;
        public SortOrder Order = SortOrder.Ascending;

        public int Compare(object x, object y)
        {
            string a = ((ListViewItem)x).SubItems[Column].Text;
            string b = ((ListViewItem)y).SubItems[Column].Text;
            double na, nb;
            int result = NumericSort && Double.TryParse(a, out na) && Double.TryParse(b, out nb)
                ? na.CompareTo(nb) : String.Compare(a, b, StringComparison.CurrentCulture);
            return Order == SortOrder.Descending ? -result : result;
        }
    }

    /// <summary>
    /// No rig is attached, so nothing is polled; PH_CWorDig sorts a mode into its contest group.
    /// </summary>
    public static class RigInterface
    {
        public static bool PollingRig = false;
        public static string strFrequency = "";

        static string[] dataModes = { "DIG", "DATA", "RTTY", "FT8", "FT4", "PSK", "PSK31", "PSK63", "JT65", "JT9", "MFSK", "OLIVIA", "JS8", "CONTESTIA", "HELL", "PKT" };

        public static string PH_CWorDig(string mode)
        {
            mode = (mode ?? "").Trim().ToUpper();
            if (mode == "CW")
                return "CW";
            return dataModes.Contains(mode) ? "DIG" : "PH";
        }
    }
}
