/*
 * Concrete reachability wrapper that exposes ServerConnectionStatus through
 * IWServerReachableWrapper.
 */
namespace weldaVo.iwObjects
{
    public class WServerReachableWrapper : ServerConnectionStatus, IWServerReachableWrapper
    {
    }
}
