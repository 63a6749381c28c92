using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace ZalleDor
{
    /// <summary>
    /// File > Write Cabrillo File: takes the header entries of a contest submission and writes the
    /// log as a Cabrillo 3.0 file, <call>.log, into the settings folder.
    /// </summary>
    public class frmCabrillo : Form
    {
        // The lower edge in kHz of each band, used when a contact has no frequency. VHF bands are
        // written by their band name in MHz, as Cabrillo does.
        static readonly Dictionary<string, string> bandEdges = new Dictionary<string, string>
        {
            { "160", "1800" }, { "80", "3500" }, { "40", "7000" }, { "20", "14000" },
            { "15", "21000" }, { "10", "28000" }, { "6", "50" }, { "2", "144" }
        };

        TextBox txtCall, txtLocation, txtName, txtAddress, txtEmail, txtScore;
        ComboBox cboOperator, cboPower, cboMode;
        int nextTop = 12;

        public frmCabrillo()
        {
            Text = "Write Cabrillo File";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 330);

            // The entries start from the operator's settings; the location is the own county's
            // abbreviation, which a station outside Maryland replaces with its state.
            txtCall = AddTextBox("txtCall", "Own call:", Variables.userCall);
            txtLocation = AddTextBox("txtLocation", "Location (county or state):", CountyAbbreviation(Variables.userCounty));
            cboOperator = AddComboBox("cboOperator", "Operator category:", "SINGLE-OP", "MULTI-OP", "CHECKLOG");
            cboPower = AddComboBox("cboPower", "Power category:", "HIGH", "LOW", "QRP");
            cboMode = AddComboBox("cboMode", "Mode category:", "MIXED", "SSB", "CW", "DIGI");
            txtName = AddTextBox("txtName", "Name:", Variables.userName);
            txtAddress = AddTextBox("txtAddress", "Address:", "");
            txtEmail = AddTextBox("txtEmail", "E-mail:", "");
            txtScore = AddTextBox("txtScore", "Claimed score:", MainWorker.TotalScore.ToString("0"));

            Button btnWrite = new Button { Name = "btnWrite", Text = "Write Cabrillo File", Left = 170, Top = nextTop + 8, Width = 230 };
            btnWrite.Click += btnWrite_Click;
            Controls.Add(btnWrite);
            AcceptButton = btnWrite;
        }

        TextBox AddTextBox(string name, string label, string text)
        {
            TextBox box = new TextBox { Name = name, Text = text, Left = 170, Top = nextTop, Width = 230 };
            AddRow(label, box);
            return box;
        }

        ComboBox AddComboBox(string name, string label, params string[] items)
        {
            ComboBox box = new ComboBox { Name = name, DropDownStyle = ComboBoxStyle.DropDownList, Left = 170, Top = nextTop, Width = 230 };
            box.Items.AddRange(items);
            box.SelectedIndex = 0;
            AddRow(label, box);
            return box;
        }

        void AddRow(string label, Control control)
        {
            Controls.Add(new Label { Text = label, Left = 12, Top = nextTop + 3, Width = 155 });
            Controls.Add(control);
            nextTop += 30;
        }

        void btnWrite_Click(object sender, EventArgs e)
        {
            // Every header entry is required.
            foreach (Control c in Controls)
            {
                if (!(c is Label) && !(c is Button) && c.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Please fill in every entry before writing the file.", "Cabrillo File",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    c.Focus();
                    return;
                }
            }

            string call = txtCall.Text.Trim().ToUpper();
            string location = txtLocation.Text.Trim().ToUpper();

            StringBuilder sb = new StringBuilder();
            sb.AppendLine("START-OF-LOG: 3.0");
            sb.AppendLine("CONTEST: MD-QSO-PARTY");
            sb.AppendLine("CALLSIGN: " + call);
            sb.AppendLine("LOCATION: " + location);
            sb.AppendLine("CATEGORY-OPERATOR: " + cboOperator.Text);
            sb.AppendLine("CATEGORY-POWER: " + cboPower.Text);
            sb.AppendLine("CATEGORY-MODE: " + cboMode.Text);
            sb.AppendLine("CLAIMED-SCORE: " + txtScore.Text.Trim());
            sb.AppendLine("NAME: " + txtName.Text.Trim());
            sb.AppendLine("ADDRESS: " + txtAddress.Text.Trim());
            sb.AppendLine("EMAIL: " + txtEmail.Text.Trim());
            sb.AppendLine("CREATED-BY: Maryland QSO Party Contest Log");
            foreach (VariablesQSORecord r in QSOList.QSOlist)
                sb.AppendLine(QSOLine(r, call, location));
            sb.AppendLine("END-OF-LOG:");

            // A portable call such as K3MD/P cannot name a file, so its slash becomes a dash.
            string path = Path.Combine(MainWorker.userPathSettings, call.Replace("/", "-") + ".log");
            File.WriteAllText(path, sb.ToString());

            MessageBox.Show("The Cabrillo file was written to:" + "\r\n\r\n" + path + "\r\n\r\n" +
                "Please e-mail this file to submit your entry.", "Cabrillo File Written", MessageBoxButtons.OK, MessageBoxIcon.Information);
            Close();
        }

        /// <summary>
        /// One Cabrillo QSO line of a contact: frequency in kHz (or the band's lower edge), mode,
        /// date, time, own call and exchange, their call and exchange. The own exchange is the
        /// logged own county's abbreviation, else ownLocation; theirs is their county's
        /// abbreviation, else their state or province, else DX.
        /// </summary>
        public static string QSOLine(VariablesQSORecord r, string ownCall, string ownLocation)
        {
            string freq;
            double mhz;
            if (r.fldBand != "6" && r.fldBand != "2" && double.TryParse(r.fldFrequency, NumberStyles.Float, CultureInfo.InvariantCulture, out mhz) && mhz > 0)
                freq = Math.Round(mhz * 1000).ToString(CultureInfo.InvariantCulture);
            else if (!bandEdges.TryGetValue(r.fldBand, out freq))
                freq = r.fldBand;

            string mode = r.fldModeContest == "DIG" ? "DG" : r.fldModeContest;

            string ownExchange = CountyAbbreviation(r.fldCountyS);
            if (ownExchange.Length == 0)
                ownExchange = ownLocation.ToUpper();

            string theirExchange = CountyAbbreviation(r.fldCountyR);
            string spc = r.fldSPCNum.Trim().ToUpper();
            if (theirExchange.Length == 0)
                theirExchange = spc.Length >= 2 && spc.Length <= 3 && IsLetters(spc) ? spc : "DX";

            return "QSO: " + freq + " " + mode + " " + r.fldDateStr.Replace("/", "-") + " " + r.fldTimeOnStr.Replace(":", "") +
                " " + ownCall.ToUpper() + " " + ownExchange + " " + r.fldCall.ToUpper() + " " + theirExchange;
        }

        /// <summary>The contest abbreviation of a Maryland county's full name, or "" when it is none.</summary>
        static string CountyAbbreviation(string county)
        {
            int i = Array.IndexOf(CountyList.CCounty, CountyClass.CheckIfValidCounty(county ?? ""));
            return i >= 0 ? CountyList.CCountyAbbr[i] : "";
        }

        static bool IsLetters(string text)
        {
            foreach (char c in text)
            {
                if (c < 'A' || c > 'Z')
                    return false;
            }
            return true;
        }
    }
}
