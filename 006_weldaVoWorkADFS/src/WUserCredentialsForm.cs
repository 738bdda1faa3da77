/*
 * Builds a fixed-size modal dialog in code with a user id box, a masked password box and OK and
 * Cancel buttons. Callers prefill UserId, call ShowForm, and read UserId and the password, either
 * as a read-only SecureString or as a plain string.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;

namespace weldaVo.Work.ADFS
{
    /// <summary>
    /// Asks for a user id and password (explicit and network sign-in). CreateInstance is the seam
    /// tests replace.
    /// </summary>
    public class WUserCredentialsForm : Form, IfWUserCredentialsForm
    {
        public static Func<string, IfWUserCredentialsForm> CreateInstance { get; set; } = (caption) => new WUserCredentialsForm(caption);

        private readonly TextBox _userBox = new TextBox { Left = 110, Top = 18, Width = 220 };
        private readonly TextBox _passwordBox = new TextBox { Left = 110, Top = 52, Width = 220, UseSystemPasswordChar = true };

        public WUserCredentialsForm(string caption)
        {
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(350, 130);

            // Each button's DialogResult closes the modal dialog with that result; AcceptButton
            // and CancelButton bind the buttons to Enter and Esc.
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 170, Top = 90, Width = 75 };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 255, Top = 90, Width = 75 };
            Controls.Add(new Label { Text = "User ID", Left = 12, Top = 21, Width = 90 });
            Controls.Add(new Label { Text = "Password", Left = 12, Top = 55, Width = 90 });
            Controls.AddRange(new Control[] { _userBox, _passwordBox, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public string UserId
        {
            get { return _userBox.Text; }
            set { _userBox.Text = value; }
        }

        public SecureString Password
        {
            get
            {
                // Each read builds a new SecureString from the text box, so every caller gets its
                // own read-only copy.
                var s = new SecureString();
                foreach (char c in _passwordBox.Text)
                    s.AppendChar(c);
                s.MakeReadOnly();
                return s;
            }
        }

        public DialogResult ShowForm()
        {
            // With a prefilled user id, focus starts in the password box.
            if (!string.IsNullOrEmpty(UserId))
                ActiveControl = _passwordBox;
            return ShowDialog();
        }

        public string PasswordToString()
        {
            // Converts through unmanaged memory that the finally block zeroes and frees; the
            // returned string itself is an ordinary managed string.
            IntPtr p = Marshal.SecureStringToGlobalAllocUnicode(Password);
            try
            {
                return Marshal.PtrToStringUni(p);
            }
            finally
            {
                Marshal.ZeroFreeGlobalAllocUnicode(p);
            }
        }
    }
}
