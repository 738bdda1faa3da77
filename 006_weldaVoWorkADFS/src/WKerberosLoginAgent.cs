/*
 * Obtains a refresh token for the configured host by Kerberos: GetKerberosToken asks the Kerberos
 * token provider for a ticket for the host's service name under the current Windows credentials
 * and Base64-encodes the request bytes, and GetRefreshToken hands that string to
 * RefreshToken.FromKerberosToken. Failures are recorded in LastErrorCode and LastError and logged
 * both locally and to the cloud log; exceptions raised while getting or exchanging the token are
 * caught and turned into the same error fields.
 */
using System;
using System.IO.Pipes;
using System.Net;
using System.Security.Principal;
using System.Web.UI;
using weldaVo.Work.ADFS.Properties;
using weldaVo.iwObjects;
using weldaVo.IWInterfaces;
using weldaVo.Utilities;
using weldaVo.iwRestServices;


namespace weldaVo.Work.ADFS
{
    internal class WKerberosLoginAgent : WLoginAgentBase
    {
        internal WKerberosLoginAgent()
          :base()
        {
            // Set after the base constructor, which starts the type at Undefined.
            _loginType = CommonLoginTypes.Kerberos;
        }

        /// <summary>
        /// Get refresh token via Kerberos authenticaiton
        /// </summary>
        /// <param name="rtoken"></param>
        /// <returns></returns>
        protected override bool GetRefreshToken(RefreshToken rtoken)
        {
            bool ret = false;
            try
            {
                string kerberosToken = GetKerberosToken();
                if (String.IsNullOrWhiteSpace(kerberosToken))
                {
                    // An empty ticket is reported with code 1 and leaves LastError unchanged,
                    // unlike a rejected exchange, which copies the token object's code and
                    // response.
                    LastErrorCode = 1;
                    return false;
                }

                ret = rtoken.FromKerberosToken(kerberosToken);
                if (!ret)
                {
                    LastErrorCode = rtoken.LastReturnCode;
                    LastError = rtoken.LastRequestResponse;
                    string s1 = "Agent failed to get Kerberos refresh token, host: " + HostUri;
                    Logger.LogMessage(s1, "GetRefreshToken");
                    WProdCloudLog.Error(s1, false);
                }
            }
            catch (System.Exception e)
            {
                String msg = "Failed to get Kerberos refresh token: " + e.Message;
                Logger.LogMessage(msg, "GetRefreshToken");
                WProdCloudLog.Error(msg, false);
                if (e.InnerException != null)
                {
                    string s2 = "Inner exception: " + e.InnerException.Message;
                    Logger.LogMessage(s2, "GetRefreshToken");
                    WProdCloudLog.Error(s2, false);
                }
                LastErrorCode = 1;
                LastError = e.Message;
            }

            return ret;
        }

        protected string GetKerberosToken()
        {
            string kerberosToken = null;
            Uri myUri = new Uri(HostUri);
            string hostName = myUri.DnsSafeHost;

            // Only the DNS host of HostUri joins the fixed prefix, so its port and path are
            // dropped; Identification level lets the service identify the user but not impersonate
            // them.
            IfIWorkKerberosSecurityTokenProvider tokenProvider = IWorkKerberosSecurityTokenProvider.CreateInstance("IMDMSSVC/" + hostName, TokenImpersonationLevel.Identification, (NetworkCredential) CredentialCache.DefaultCredentials);
            if (tokenProvider != null)
            {
                // A one-minute timeout bounds the ticket request; a token of any other type leaves
                // kerberosToken null, which is then logged as a failure.
                var reqtoken = tokenProvider.GetToken(TimeSpan.FromMinutes(1)) as System.IdentityModel.Tokens.KerberosRequestorSecurityToken;
                if (reqtoken != null)
                {
                    kerberosToken = Convert.ToBase64String(reqtoken.GetRequest());
                }
            }

            if (String.IsNullOrEmpty(kerberosToken))
            {
                String s2 = "Failed to get Kerberos token for host " + hostName;
                Logger.LogMessage(s2, "GetKerberosToken");
                WProdCloudLog.Error(s2, false);
            }
            else
                Logger.LogMessage(string.Format("got kerberos token for host {0}, length: {1}", hostName, kerberosToken.Length), "GetKerberosToken");

            return kerberosToken;
        }
    }
}
