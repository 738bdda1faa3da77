using System;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// A server connection: its addresses and the session token.
    /// </summary>
    [ComVisible(true)]
    public interface IWConnector
    {
        bool CloudWeldaVo { get; }
        event EventHandler OnURLChanged;
        string Url { get; set; }
        string RestUrl { get; set; }
        object Token { get; set; }
        DateTime TokenExpiry { get; set; }
        bool IsTokenExpired { get; }
        string CustomerRestEndPoint { get; set; }
        string RestHostUrl { get; }
    }
}
