namespace weldaVo.iwObjects
{
    /// <summary>
    /// A UI plug-in that shows the server connection status and decides reachability itself.
    /// </summary>
    public interface IfServerConnectionStatus
    {
        void SetServerReachableModeObject(object serverConnectionStatus);

        bool IsServerReachable();
    }
}
