/*
 * Hosts the OAuth2 browser window behind IOAuth2LoginForm: the URL and caller ID pass through to
 * the presenter, and closing tells the agent how it ended. UserClosed is set only when the user
 * closes the window, not when CloseDialog closes it after the redirect.
 */
using System;
using System.Windows.Forms;

namespace weldaVo.Work.ADFS
{
    /// <summary>
    /// The OAuth2 sign-in window: the browser shows the server's authorization page until the
    /// agent closes it on the redirect. CreateInstance is the seam tests may replace.
    /// </summary>
    public class WOAuth2LoginForm : WLoginFormBase, IOAuth2LoginForm
    {
        public static Func<IOAuth2LoginForm> CreateInstance { get; set; } = () => new WOAuth2LoginForm();

        private readonly WOAuth2LoginPresenter _presenter;
        private bool _closingByCode;

        public event EventHandler DialogClosed;

        public WOAuth2LoginForm()
        {
            _presenter = new WOAuth2LoginPresenter(this);
            _presenter.Initialize();
        }

        public string LoginUrl
        {
            get { return _presenter.LoginUrl; }
            set { _presenter.LoginUrl = value; }
        }

        public string CallerID
        {
            get { return _presenter.CallerID; }
            set { _presenter.CallerID = value; }
        }

        public bool UserClosed { get; set; }

        public bool SilentOnly { get; set; }

        public void CloseDialog()
        {
            _closingByCode = true;
            CloseView();
        }

        public void ShowModeless()
        {
            Show();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // _closingByCode excludes closes started by CloseDialog, whatever close reason
            // WinForms reports.
            if (!_closingByCode && e.CloseReason == CloseReason.UserClosing)
                UserClosed = true;
            base.OnFormClosing(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            // DialogClosed fires after the base handling, once the window is closed, which lets
            // ShowModeless callers react.
            DialogClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}
