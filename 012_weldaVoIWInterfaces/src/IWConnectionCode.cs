using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// Result codes of the REST client's sign-in and configuration calls.
    /// </summary>
    [ComVisible(true)]
    public enum IWConnectionCode
    {
        SUCCESS = 0,
        FAIL = 1,
        USER_CANCEL = 2
    }
}
