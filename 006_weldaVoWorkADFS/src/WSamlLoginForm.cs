using System;
using System.Windows.Forms;

namespace weldaVo.Work.ADFS
{
    /// <summary>
    /// The SAML sign-in window: the browser follows the identity provider's pages until the SAML
    /// response comes back. CreateInstance is the seam tests may replace.
    /// </summary>
    public class WSamlLoginForm : WLoginFormBase, IViewSamlLoginForm
    {
        public static Func<IViewSamlLoginForm> CreateInstance { get; set; } = () => new WSamlLoginForm();

        private readonly WSamlLoginPresenter _presenter;
        private readonly Timer _timer = new Timer();

        public WSamlLoginForm()
        {
            _presenter = new WSamlLoginPresenter(this);
            _presenter.Initialize();
            _timer.Tick += (s, e) => { _timer.Stop(); Logger.LogMessage("SAML sign-in timed out"); CloseView(); };
        }

        public string LoginUrl
        {
            get { return _presenter.LoginUrl; }
            set { _presenter.LoginUrl = value; }
        }

        public string SAML { get; set; }

        /// <summary>Seconds; 0 waits for the user without limit.</summary>
        public int Timeout { get; set; }

        public bool UserClosed { get; set; }

        public override void InitView()
        {
            if (Timeout > 0)
            {
                _timer.Interval = Timeout * 1000;
                _timer.Start();
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            _timer.Stop();
            if (string.IsNullOrEmpty(SAML) && e.CloseReason == CloseReason.UserClosing)
                UserClosed = true;
            base.OnFormClosing(e);
        }
    }
}
