namespace weldaVo.Work.ADFS
{
    /// <summary>
    /// Drives the OAuth2 window's browser: shows the window once a page has loaded (unless the
    /// sign-in must stay silent, then a page that needs the user ends it).
    /// </summary>
    public class WOAuth2LoginPresenter : WLoginFormPresenterBase
    {
        private readonly WOAuth2LoginForm _form;

        public WOAuth2LoginPresenter(WOAuth2LoginForm form)
            : base(form)
        {
            _form = form;
        }

        protected override void OnNavigationCompleted(object sender, WorkNavigationCompletedEventArgs e)
        {
            if (!e.IsSuccess)
                NavErrorOccurred = true;

            if (_form.SilentOnly)
            {
                Logger.LogMessage("silent sign-in needs the user, closing", nameof(OnNavigationCompleted));
                OnFinish();
                return;
            }

            ShowFormView();
        }
    }
}
