/*
 * Builds a small fixed-size dialog in code, with a user name box and a masked password box, and
 * turns the user's answer into a NetworkCredential. Ask shows the dialog modally and disposes it
 * afterwards. Enter acts as OK and Escape as Cancel.
 */
using System.Drawing;
using System.Net;
using System.Windows.Forms;

namespace weldaVo.Work.Tools.Host
{
    /// <summary>
    /// Asks for the user name and password of the OAuth2 sign-in.
    /// </summary>
    public class WSignInForm : Form
    {
        private readonly TextBox _user = new TextBox { Name = "txtUser", Location = new Point(100, 12), Width = 200 };
        /// <summary>
        /// UseSystemPasswordChar hides the typed characters.
        /// </summary>
        private readonly TextBox _password = new TextBox { Name = "txtPassword", Location = new Point(100, 42), Width = 200, UseSystemPasswordChar = true };

        public WSignInForm(string serverUrl)
        {
            Text = "Sign in to " + serverUrl;
            ClientSize = new Size(320, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(144, 76) };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(226, 76) };
            Controls.AddRange(new Control[] {
                new Label { Text = "User name", Location = new Point(12, 15) }, _user,
                new Label { Text = "Password", Location = new Point(12, 45) }, _password, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public static NetworkCredential Ask(string serverUrl)
        {
            using (var form = new WSignInForm(serverUrl))
            {
                // Any result other than OK, including closing the window, gives null, which the
                // session reads as a cancelled sign-in.
                if (form.ShowDialog() != DialogResult.OK)
                    return null;
                // The boxes are read before the using block disposes the form; empty fields give
                // empty strings.
                return new NetworkCredential(form._user.Text, form._password.Text);
            }
        }
    }
}
