namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// Enumerates the overall status of the workspace owned by an user 
    /// for drive sync.
    /// </summary>
    public enum EnumDriveSyncResultCode
    {
        /// <summary>
        /// Zero is success, so an uninitialised result reads as success.
        /// </summary>
        Succeeded = 0,
        WorkspaceFailure = 1,
        /// <summary>
        /// Workspace exists but is over its allowed size for drive sync.
        /// </summary>
        WorkspaceExceedLimit = 2,
    }
}
