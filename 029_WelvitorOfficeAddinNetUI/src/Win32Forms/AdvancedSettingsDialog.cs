/*
 * Builds a fixed-size settings window from a tab control with three named pages and an OK/Cancel
 * strip docked at the bottom. The tab control is public so the caller can place panes in its
 * pages. While the tab control fills the window, the window keeps its own size. Once its Dock is
 * set to None, every size change of the tab control resizes the window's client area.
 */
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

            tabControl = new TabControl { Name = "tabControl", Dock = DockStyle.Fill };
            // Each page's Name is also its key in TabPages, so a page can be fetched with
            // TabPages["tabPageSettings"].
            tabControl.TabPages.Add(new TabPage("Settings") { Name = "tabPageSettings" });
            tabControl.TabPages.Add(new TabPage("Optimization") { Name = "tabPageOptimization" });
            tabControl.TabPages.Add(new TabPage("View") { Name = "tabPageView" });

            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Name = "buttonOK" };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Name = "buttonCancel" };
            var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Bottom, AutoSize = true };
            // RightToLeft flow puts the first control added at the far right, so Cancel ends up
            // right of OK.
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            // The fill control is added before the bottom strip because docking is laid out from
            // the last control in Controls backwards; the strip takes the bottom first and the tab
            // control fills what is left.
            Controls.Add(tabControl);
            Controls.Add(buttons);
            // The add-in sizes the undocked tab control to fit its panes; the window takes that size.
            tabControl.SizeChanged += (s, e) =>
            {
                // Only an undocked tab control drives the window size. For example, a 400x300 tab
                // control with a button strip of preferred height 35 gives a client area of
                // 400x335.
                if (tabControl.Dock == DockStyle.None)
                    ClientSize = new System.Drawing.Size(tabControl.Width, tabControl.Height + buttons.PreferredSize.Height);
            };
            // Enter acts as OK and Esc as Cancel, and each closes the dialog with that result.
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }
}
