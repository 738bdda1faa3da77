/*
 * Gets a refresh token through the SAML window. It opens the server's web sign-in page with the
 * configured timeout, reads the SAML response the window captured, and passes that response to
 * FromSamlToken. Failures set LastErrorCode and, where known, LastError.
 */
using weldaVo.iwObjects;

namespace weldaVo.Work.ADFS
{
    /// <summary>
    /// SAML sign-in: the SAML window takes the user through the identity provider from the
    /// server's web sign-in page; the SAML response is traded for a refresh token.
    /// </summary>
    internal class WSamlLoginAgent : WLoginAgentBase
    {
        internal WSamlLoginAgent()
          : base()
        {
            _loginType = CommonLoginTypes.Saml;
        }

        protected override bool GetRefreshToken(RefreshToken rtoken)
        {
            // A SAML sign-in needs a window, so a silent login fails at once with code 1 and no
            // LastError.
            if (SilentLogin)
            {
                Logger.LogMessage("silent login only, SAML window suppressed", "GetRefreshToken");
                LastErrorCode = 1;
                return false;
            }

            IViewSamlLoginForm form = WSamlLoginForm.CreateInstance();
            form.LoginUrl = string.Format("{0}/{1}", HostUri.TrimEnd('/'), WConstants.Rest.OP_WELDAVOWORK_PAGE);
            // TimeOut is cast to int for the form, which treats 0 as no limit.
            form.Timeout = (int)TimeOut;
            form.ShowDialog();
            (form as System.IDisposable)?.Dispose();

            // LoginCancelled follows the form's UserClosed, so an empty result without a user
            // close counts as an error, not as a cancel.
            if (string.IsNullOrEmpty(form.SAML))
            {
                LoginCancelled = form.UserClosed;
                LastErrorCode = 1;
                Logger.LogMessage("SAML sign-in ended without a SAML response", "GetRefreshToken");
                return false;
            }

            if (!rtoken.FromSamlToken(form.SAML))
            {
                LastErrorCode = rtoken.LastReturnCode;
                LastError = rtoken.LastRequestResponse;
                string message = "Agent failed to get SAML refresh token, host: " + HostUri;
                Logger.LogMessage(message, "GetRefreshToken");
                WProdCloudLog.Error(message, false);
                return false;
            }
            return true;
        }
    }
}
