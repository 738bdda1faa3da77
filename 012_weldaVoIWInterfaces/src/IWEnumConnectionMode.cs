using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// How a server is connected; the older names stand for the same states.
    /// </summary>
    [ComVisible(true)]
    public enum IWEnumConnectionMode
    {
        Disconnected = 0,
        Connected = 1,
        AuthenticationRequired = 2,
        Cancel = 3,
        NoConnection = Disconnected,
        RestConnection = Connected,
        ICM_Connected = Connected,
        IW_SERVER_MODE_FULL_CONTENT_ACCESSIBLE = Connected
    }
}
