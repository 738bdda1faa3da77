using System;

namespace weldaVo.Work.RestServices
{
    /// <summary>
    /// Base of the calls to the local Drive REST API: the URL and the token come from the Drive
    /// install (WRestDriveConnector) instead of the server session.
    /// </summary>
    public abstract class WDriveExternalApiBase : WRestApiBase
    {
        protected WDriveExternalApiBase()
        {
            DriveConnector = WRestDriveConnector.CreateInstance();
        }

        protected weldaVo.IWInterfaces.IWDriveConnector DriveConnector { get; set; }

        protected override string FormRequestUri(string op, string query = null)
        {
            return string.Format("{0}/{1}{2}", DriveConnector.LocalRestUrl.TrimEnd('/'), op, query);
        }

        protected override void ApplySession(WHttpRequest request)
        {
            request.AuthToken = DriveConnector.LocalApiToken;
            request.Domain = new Uri(DriveConnector.LocalRestUrl).Host;
        }
    }
}
