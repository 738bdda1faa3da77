namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// The enum indicating which task pane to checkpoint for enabling/disabling
    /// </summary>
    public enum EnumCheckpointenabledTaskPane
    {
        /// <summary>
        /// Unknown is the default, so a zero value names no pane.
        /// </summary>
        Unknown,
        LinksToFilesPane,
        LinksToFilesBannerPane,
    }
}
