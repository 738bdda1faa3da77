namespace weldaVo.iwObjects
{
    /// <summary>
    /// Values of WWeldaVoServer.LastReachableStatus (ServerConnectionStatus gives 1, 0 or -1).
    /// </summary>
    public enum IWEnumReachableStatus
    {
        NetworkError = -1,
        NotReachable = 0,
        Reachable = 1
    }
}
