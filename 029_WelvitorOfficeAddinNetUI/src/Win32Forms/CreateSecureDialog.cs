/*
 * Shows a fixed dialog that edits a SettingsSecurePDF in place. The constructor builds a
 * two-column table of labelled fields and fills them from the settings. OnFormClosing writes the
 * fields back only when the dialog closes with OK; any other way of closing leaves the settings as
 * they were. Each drop-down lists the names of an enum and is matched to its setting through the
 * value's ToString. On OK, Enum.Parse turns the chosen name back into the enum value.
 */
using System;
using System.Windows.Forms;
using Welvitor.OfficeAddin.Net.Common.PDFSettings;

namespace Welvitor.OfficeAddin.Net.UI.Win32Forms
{
    /// <summary>
    /// Asks for the passwords, encryption and permissions of a secure PDF; OK writes them to the settings.
    /// </summary>
    public class CreateSecureDialog : Form
    {
        /// <summary>
        /// Read once in the constructor and written only from OnFormClosing when the result is OK.
        /// </summary>
        private readonly SettingsSecurePDF settings;
        private readonly TextBox userPassword = new TextBox { UseSystemPasswordChar = true, Name = "userPassword" };
        private readonly TextBox ownerPassword = new TextBox { UseSystemPasswordChar = true, Name = "ownerPassword" };
        /// <summary>
        /// DropDownList allows only listed items, so SelectedItem is one of the enum names or null
        /// when nothing matched.
        /// </summary>
        private readonly ComboBox encryption = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Name = "encryption" };
        private readonly ComboBox print = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Name = "print" };
        private readonly ComboBox edit = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Name = "edit" };
        private readonly CheckBox copy = new CheckBox { Text = "Allow copying content", AutoSize = true, Name = "copy" };
        private readonly CheckBox screenReader = new CheckBox { Text = "Allow screen readers", AutoSize = true, Name = "screenReader" };

        public CreateSecureDialog(SettingsSecurePDF settings)
        {
            this.settings = settings;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = MaximizeBox = false;

            // Items are the enum member names as plain strings, in the order Enum.GetNames returns
            // them.
            encryption.Items.AddRange(Enum.GetNames(typeof(EncryptionLevel)));
            print.Items.AddRange(Enum.GetNames(typeof(PrintPermission)));
            edit.Items.AddRange(Enum.GetNames(typeof(EditPermission)));

            var table = new TableLayoutPanel { ColumnCount = 2, Dock = DockStyle.Fill, AutoSize = true, Padding = new Padding(10) };
            AddRow(table, "Open password:", userPassword);
            AddRow(table, "Permissions password:", ownerPassword);
            AddRow(table, "Encryption:", encryption);
            AddRow(table, "Printing:", print);
            AddRow(table, "Changes:", edit);
            table.Controls.Add(copy);
            // Spanning both columns gives the checkbox a whole row, so it does not sit in the
            // label column and push the next control into the wrong cell.
            table.SetColumnSpan(copy, 2);
            table.Controls.Add(screenReader);
            table.SetColumnSpan(screenReader, 2);

            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Name = "buttonOK" };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Name = "buttonCancel" };
            var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Bottom, AutoSize = true };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            Controls.Add(table);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
            // No explicit size is set; GrowAndShrink makes the form fit the table and the button
            // strip.
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            userPassword.Text = settings.UserPassword;
            ownerPassword.Text = settings.OwnerPassword;
            // Selection needs the ToString text to equal an item exactly. A value that is not a
            // named member, such as an undefined number, leaves the box with no selection.
            encryption.SelectedItem = settings.DocumentEncryption.ToString();
            print.SelectedItem = settings.AllowPrint.ToString();
            edit.SelectedItem = settings.AllowEdit.ToString();
            copy.Checked = settings.AllowCopyContent;
            screenReader.Checked = settings.AllowScreenReaderAccess;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Clicking OK sets DialogResult before closing starts, so only that path writes back.
            if (DialogResult == DialogResult.OK)
            {
                // An empty box is stored as null rather than as an empty string; the same rule
                // applies to the owner password.
                settings.UserPassword = string.IsNullOrEmpty(userPassword.Text) ? null : userPassword.Text;
                settings.OwnerPassword = string.IsNullOrEmpty(ownerPassword.Text) ? null : ownerPassword.Text;
                // Enum.Parse turns the selected name back into the value, the reverse of the
                // ToString used when filling the box.
                settings.DocumentEncryption = (EncryptionLevel)Enum.Parse(typeof(EncryptionLevel), (string)encryption.SelectedItem);
                settings.AllowPrint = (PrintPermission)Enum.Parse(typeof(PrintPermission), (string)print.SelectedItem);
                settings.AllowEdit = (EditPermission)Enum.Parse(typeof(EditPermission), (string)edit.SelectedItem);
                settings.AllowCopyContent = copy.Checked;
                settings.AllowScreenReaderAccess = screenReader.Checked;
            }
            // The settings are written before the base call raises FormClosing, so a handler that
            // cancels the close still sees the changed settings.
            base.OnFormClosing(e);
        }

        /// <summary>
        /// The table has two columns and fills its cells left to right. Each call therefore adds
        /// one row: the label in the first column and the control, widened to 200, in the second.
        /// </summary>
        private static void AddRow(TableLayoutPanel table, string label, Control control)
        {
            table.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left });
            control.Width = 200;
            table.Controls.Add(control);
        }
    }
}
