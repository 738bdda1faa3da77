/*
 * Hosts a browser control that fills the window and passes each closing of the window to the
 * WindowClosing handlers, which may cancel it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CaldaTra
{
    /// <summary>
    /// The shell's window: hosts the browser control and tells the controller when it is closing.
    /// </summary>
    public class MainForm : Form, IUIService
    {
        public event EventHandler<WindowClosingEventArgs> WindowClosing;

        public MainForm(Control browserView)
        {
            Text = "CaldaTra";
            ClientSize = new Size(1024, 768);
            browserView.Dock = DockStyle.Fill;
            Controls.Add(browserView);
        }

        public void Initialize()
        {
            Show();
        }

        public SaveResult OpenSaveDialog(string filter, string defaultFileName)
        {
            using (var dialog = new SaveFileDialog { Filter = filter, FileName = defaultFileName })
            {
                var result = dialog.ShowDialog(this);
                // FileName is returned even when the dialog was cancelled, so callers must check
                // DialogResult first.
                return new SaveResult { DialogResult = result, FileName = dialog.FileName };
            }
        }

        public void CloseWindow()
        {
            // Close must run on the thread that owns the form, so a call from another thread is
            // marshalled there and blocks until it finishes.
            if (InvokeRequired)
                Invoke(new Action(Close));
            else
                Close();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            var args = new WindowClosingEventArgs { UserInitiated = e.CloseReason == CloseReason.UserClosing };
            WindowClosing?.Invoke(this, args);
            // The handlers' Cancel is copied back. With no subscriber it stays false and the
            // window closes.
            e.Cancel = args.Cancel;
            base.OnFormClosing(e);
        }
    }
}
