/*
 * Watches the SAML window's navigations. The first one with a SAMLResponse query key stores that
 * value on the form, is cancelled and finishes the window. Completed pages show the window while
 * no response has arrived.
 */
using System;
using System.Web;

namespace weldaVo.Work.ADFS
{
    /// <summary>
    /// Drives the SAML window's browser: a navigation that carries SAMLResponse (redirect binding)
    /// ends the sign-in with that response; pages in between make the window visible.
    /// </summary>
    public class WSamlLoginPresenter : WLoginFormPresenterBase
    {
        private readonly WSamlLoginForm _form;

        public WSamlLoginPresenter(WSamlLoginForm form)
            : base(form)
        {
            _form = form;
        }

        protected override void OnNavigationStarting(object sender, WorkNavigationStartingEventArgs e)
        {
            // A case-insensitive substring test skips ordinary pages before any URI parsing.
            if (string.IsNullOrEmpty(e.Uri) || e.Uri.IndexOf(WConstants.ADFS.TOKEN_SAMLRESPONSE, StringComparison.OrdinalIgnoreCase) < 0)
                return;

            var query = HttpUtility.ParseQueryString(new Uri(e.Uri).Query);
            foreach (string key in query.AllKeys)
            {
                if (string.Equals(key, WConstants.ADFS.KEYWORD_SAMLRESPONSE, StringComparison.OrdinalIgnoreCase))
                {
                    _form.SAML = query[key];
                    Logger.LogMessage("SAML response received", nameof(OnNavigationStarting));
                    // Cancelling keeps the browser from loading the redirect target once the
                    // response is taken.
                    e.Cancel = true;
                    OnFinish();
                    return;
                }
            }
        }

        protected override void OnNavigationCompleted(object sender, WorkNavigationCompletedEventArgs e)
        {
            if (!e.IsSuccess)
                NavErrorOccurred = true;
            // After the response is stored, late completions no longer show the window.
            if (string.IsNullOrEmpty(_form.SAML))
                ShowFormView();
        }
    }
}
