/*
 * Login window that only relays to a presenter. Load, closing and F5 are turned into View events,
 * and the presenter drives the window through the IViewLoginForm members: it adds or removes the
 * browser control, sets the caption and size, and ends transparency. Exceptions from load handlers
 * become ViewLoadFailed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace weldaVo.Work.ADFS
{
    /// <summary>
    /// The window of the browser-based sign-ins: hosts the browser control the presenter hands in
    /// and reports load, closing and refresh (F5) to it. It starts transparent until the presenter
    /// shows the first page.
    /// </summary>
    public class WLoginFormBase : Form, IViewLoginForm
    {
        public event EventHandler ViewLoad;
        public event FormClosingEventHandler ViewClosing;
        public event EventHandler ViewLoadFailed;
        public event EventHandler ViewRefreshBrowser;

        public WLoginFormBase()
        {
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(640, 371);
            ShowInTaskbar = true;
            // The form sees key presses before its child controls, so F5 reaches OnKeyDown.
            KeyPreview = true;
            // Opacity 0 keeps the window invisible until the presenter sets Transparent to false.
            Opacity = 0;
        }

        public string FormCaption
        {
            get { return Text; }
            set { Text = value; }
        }

        public Size ViewClientSize
        {
            get { return ClientSize; }
            set { ClientSize = value; }
        }

        public Size ViewSize
        {
            get { return Size; }
            set { Size = value; }
        }

        /// <summary>
        /// Maps to opacity 0 or 1 only; partial opacity reads as not transparent.
        /// </summary>
        public bool Transparent
        {
            get { return Opacity == 0; }
            set { Opacity = value ? 0 : 1; }
        }

        public void CloseView()
        {
            // Closing a disposed form is skipped, and a call from another thread is queued onto
            // the UI thread with BeginInvoke.
            if (IsDisposed)
                return;
            if (InvokeRequired)
                BeginInvoke(new Action(Close));
            else
                Close();
        }

        public virtual void InitView()
        {
        }

        public void ActivateView()
        {
            Activate();
        }

        public void AddWebBrowser(IWorkBrowserView browser)
        {
            // A browser view that is not a WinForms Control is silently ignored.
            if (browser is Control control)
                Controls.Add(control);
        }

        public void RemoveWebBrowser(IWorkBrowserView browser)
        {
            if (browser is Control control)
                Controls.Remove(control);
        }

        public void CenterToDisplay()
        {
            CenterToScreen();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Any exception from a ViewLoad handler is logged and turned into ViewLoadFailed, so
            // the form still finishes loading.
            try
            {
                ViewLoad?.Invoke(this, e);
            }
            catch (Exception ex)
            {
                Logger.LogMessage("login form failed to load: " + ex.Message, nameof(OnLoad));
                ViewLoadFailed?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Handlers see the closing arguments, and can set Cancel, before the base raises
            // FormClosing.
            ViewClosing?.Invoke(this, e);
            base.OnFormClosing(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F5)
            {
                ViewRefreshBrowser?.Invoke(this, EventArgs.Empty);
                e.Handled = true;
            }
            base.OnKeyDown(e);
        }
    }
}
