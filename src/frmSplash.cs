/*
 * Lets the user enter a call and password and asks LicenceCheck.PasswordIsValid whether they
 * match. The call box starts filled from Variables.userCall. Register, or Enter through
 * AcceptButton, runs the check and then closes the dialog. The form itself writes no setting.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZalleDor
{
    /// <summary>
    /// Help > Register: takes the own call and the password and asks the licence check. A refused
    /// password is reported and leaves the registration status as it was.
    /// </summary>
    public class frmSplash : Form
    {
        TextBox txtCall, txtPassword;

        public frmSplash()
        {
            Text = "Register";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(320, 120);

            Controls.Add(new Label { Text = "Own call:", Left = 12, Top = 15, Width = 90 });
            txtCall = new TextBox { Name = "txtCall", Text = Variables.userCall, Left = 110, Top = 12, Width = 190 };
            Controls.Add(txtCall);
            Controls.Add(new Label { Text = "Password:", Left = 12, Top = 45, Width = 90 });
            txtPassword = new TextBox { Name = "txtPassword", PasswordChar = '*', Left = 110, Top = 42, Width = 190 };
            Controls.Add(txtPassword);

            Button btnRegister = new Button { Name = "btnRegister", Text = "Register", Left = 220, Top = 80, Width = 80 };
            btnRegister.Click += btnRegister_Click;
            Controls.Add(btnRegister);
            AcceptButton = btnRegister;
            // The call is usually filled in already, so focus starts in the password box.
            ActiveControl = txtPassword;
        }

        void btnRegister_Click(object sender, EventArgs e)
        {
            // The call is trimmed and upper-cased the same way for the check and for the message,
            // so the message names exactly the call that was tested.
            if (!LicenceCheck.PasswordIsValid(txtCall.Text.Trim().ToUpper(), txtPassword.Text))
            {
                MessageBox.Show("The password is not valid for " + txtCall.Text.Trim().ToUpper() + ".", "Registration",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            // The dialog closes whether the check passes or fails; only a failure shows a message
            // first.
            Close();
        }
    }
}
