/*
 * Provides GetRefreshToken for sign-ins with a typed user id and password. It shows the
 * credentials form for the host, prefilled with DefaultUserId, and passes the entered values to
 * the subclass's Login, which fills the RefreshToken.
 */
using System;
using System.Windows.Forms;

namespace weldaVo.Work.ADFS
{
    /// <summary>
    /// Agents that sign in with a user id and password the user types in the credentials form.
    /// </summary>
    internal abstract class WExplicitLoginAgentBase : WLoginAgentBase
    {
        protected abstract string DefaultUserId { get; }

        protected abstract bool Login(RefreshToken rtoken, string userId, string password);

        protected override bool GetRefreshToken(RefreshToken rtoken)
        {
            // Silent mode never shows the form; it fails with code 1 without setting
            // LoginCancelled.
            if (SilentLogin)
            {
                Logger.LogMessage("silent login only, credentials prompt suppressed", "GetRefreshToken");
                LastErrorCode = 1;
                return false;
            }

            using (IfWUserCredentialsForm form = WUserCredentialsForm.CreateInstance(new Uri(HostUri).DnsSafeHost))
            {
                form.UserId = DefaultUserId;
                if (form.ShowForm() != DialogResult.OK)
                {
                    Logger.LogMessage("credentials prompt cancelled", "GetRefreshToken");
                    LoginCancelled = true;
                    LastErrorCode = 1;
                    return false;
                }

                // When Login fails, the form is disposed first; then the code and message are
                // taken from the RefreshToken and logged locally and to the cloud log.
                if (Login(rtoken, form.UserId, form.PasswordToString()))
                    return true;
            }

            LastErrorCode = rtoken.LastReturnCode;
            LastError = rtoken.LastRequestResponse;
            string message = string.Format("Agent failed to get {0} refresh token, host: {1}, code: {2}", LoginType, HostUri, LastErrorCode);
            Logger.LogMessage(message, "GetRefreshToken");
            weldaVo.iwObjects.WProdCloudLog.Error(message, false);
            return false;
        }
    }
}
