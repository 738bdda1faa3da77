namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// Enumeration for Query of Automation Task Pane
    /// </summary>
    public enum EnumAutomationTaskPaneQuery
    {
        /// <summary>
        /// Zero means no query was specified.
        /// </summary>
        Unknown = 0,
        IsLinkStateUpdatingInProgress,
    }
}
