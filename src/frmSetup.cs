/*
 * Edits the operator's call, name, class and county, which are kept in the static Variables
 * fields. The constructor copies the current values into the boxes. OnFormClosing writes them back
 * only when the dialog closes with OK, so Cancel, Escape or the close box leave every setting
 * unchanged.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ZalleDor
{
    /// <summary>
    /// Settings > Setup: the operator's own call, name, class and county. A roving Maryland
    /// station changes its county here as it moves.
    /// </summary>
    public class frmSetup : Form
    {
        TextBox txtCall = new TextBox();
        TextBox txtName = new TextBox();
        TextBox txtClass = new TextBox();
        ComboBox cboCounty = new ComboBox();

        public frmSetup()
        {
            Text = "Setup";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(320, 190);

            // The county list is offered for picking, but the box stays editable, so an
            // abbreviation or free text can be typed instead.
            cboCounty.Items.AddRange(CountyList.CCounty);
            txtCall.CharacterCasing = CharacterCasing.Upper;
            txtCall.Text = Variables.userCall;
            txtName.Text = Variables.userName;
            txtClass.Text = Variables.userClass;
            // Setting Text rather than SelectedItem lets a saved value show even when it is not
            // one of the list items.
            cboCounty.Text = Variables.userCounty;

            Control[] boxes = { txtCall, txtName, txtClass, cboCounty };
            string[] captions = { "Your call", "Your name", "Your class", "Your county" };
            for (int i = 0; i < boxes.Length; i++)
            {
                Controls.Add(new Label { Text = captions[i], Location = new Point(12, 15 + i * 32), AutoSize = true });
                // Each box is named after its caption, and the tests find the boxes by these
                // names, for example Controls["Your call"].
                boxes[i].Name = captions[i];
                // Rows are 32 pixels apart. Each box sits 3 pixels above its label so that the two
                // look aligned.
                boxes[i].SetBounds(110, 12 + i * 32, 190, 23);
                Controls.Add(boxes[i]);
            }

            Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(144, 150) };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(225, 150) };
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            // Enter presses OK and Escape presses Cancel, and each sets DialogResult, which
            // OnFormClosing then checks.
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        /// <summary>
        /// This runs on every kind of close, so the DialogResult check is what separates saving
        /// from discarding.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                // ToUpper makes the stored call upper case however the text got into the box, for
                // example "n3qrp" becomes N3QRP.
                Variables.userCall = txtCall.Text.Trim().ToUpper();
                Variables.userName = txtName.Text.Trim();
                Variables.userClass = txtClass.Text.Trim().ToUpper();
                // An abbreviation is turned into the full county name; the tests expect STMA to be
                // stored as St. Mary's. If the result is empty, the trimmed typed text is stored
                // as it stands.
                string county = CountyClass.ConvertABBRToCounty(cboCounty.Text, true);
                Variables.userCounty = county.Length > 0 ? county : cboCounty.Text.Trim();
            }
            base.OnFormClosing(e);
        }
    }
}
