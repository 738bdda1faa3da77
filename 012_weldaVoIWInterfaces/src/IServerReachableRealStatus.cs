namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// A class implementing this interface can tell whether server is really reachable,
    /// this is required at times when "pre-production" client checker like MdNetCltIpPortHealthCheck
    /// can't tell for sure due to timing issue.
    /// </summary>
    public interface IServerReachableRealStatus
    {
        /// <summary>
        /// Called to check if server is reachable for real.
        /// </summary>
        /// <returns>True if server is reachable, false if not.</returns>
        bool IsServerReachableRealStatus();
    }
}
