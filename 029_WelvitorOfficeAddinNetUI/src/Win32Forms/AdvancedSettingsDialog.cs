using System.Windows.Forms;

namespace Welvitor.OfficeAddin.Net.UI.Win32Forms
{
    /// <summary>
    /// The advanced settings window: a tab control whose pages the add-in fills with its panes.
    /// </summary>
    public class AdvancedSettingsDialog : Form
    {
        public TabControl tabControl;

        public AdvancedSettingsDialog()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = MaximizeBox = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            tabControl = new TabControl { Name = "tabControl", Dock = DockStyle.Fill };
            tabControl.TabPages.Add(new TabPage("Settings") { Name = "tabPageSettings" });
            tabControl.TabPages.Add(new TabPage("Optimization") { Name = "tabPageOptimization" });
            tabControl.TabPages.Add(new TabPage("View") { Name = "tabPageView" });

            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Name = "buttonOK" };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Name = "buttonCancel" };
            var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Bottom, AutoSize = true };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            Controls.Add(tabControl);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }
}
