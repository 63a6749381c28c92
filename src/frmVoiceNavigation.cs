/*
 * Shows three radio buttons for Variables.VoiceNavigationEnabled values 0 to 2 and checks the one
 * matching the stored value. On OK, it writes the checked index back and saves the settings.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZalleDor
{
    /// <summary>
    /// Settings > Voice Navigation: whether entering a box plays a spoken clip, for no box, the
    /// call box only, or every box (Variables.VoiceNavigationEnabled 0, 1 or 2), saved with the
    /// settings.
    /// </summary>
    public class frmVoiceNavigation : Form
    {
        /// <summary>
        /// Each button's array index is the setting value it stands for, so both the preselection
        /// and OK treat the setting as an index.
        /// </summary>
        RadioButton[] choices = new RadioButton[3];

        public frmVoiceNavigation()
        {
            Text = "Voice Navigation";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(380, 210);

            string[] texts = { "Off", "Call box only", "Every field" };
            for (int i = 0; i < choices.Length; i++)
            {
                // Top = 12 + 26 * i stacks the buttons at 12, 38 and 64, above the label at 96.
                choices[i] = new RadioButton { Name = "rdoVoice" + i, Text = texts[i], Left = 16, Top = 12 + 26 * i, Width = 340 };
                Controls.Add(choices[i]);
            }
            // A stored value outside 0 to 2 leaves every button unchecked instead of indexing past
            // the array.
            if (Variables.VoiceNavigationEnabled >= 0 && Variables.VoiceNavigationEnabled < choices.Length)
                choices[Variables.VoiceNavigationEnabled].Checked = true;

            Controls.Add(new Label
            {
                Text = "The clips are .wav files in the program's folder: Call.wav for the call box, and for " +
                    "every field the box's name, such as SpcNum.wav or CountyR.wav.",
                Left = 16, Top = 96, Width = 350, Height = 48
            });

            Button btnOK = new Button { Name = "btnOK", Text = "OK", Left = 280, Top = 165, Width = 80 };
            btnOK.Click += btnOK_Click;
            Controls.Add(btnOK);
            AcceptButton = btnOK;
        }

        void btnOK_Click(object sender, EventArgs e)
        {
            // With no choice checked, voice navigation is off.
            Variables.VoiceNavigationEnabled = Math.Max(0, Array.FindIndex(choices, c => c.Checked));
            Variables.SaveSettings();
            Close();
        }
    }
}
