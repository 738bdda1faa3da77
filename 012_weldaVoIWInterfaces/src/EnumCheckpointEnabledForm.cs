namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// The enum indicating which modern forms to checkpoint for enabling/disabling
    /// </summary>
    public enum EnumCheckpointenabledForm
    {
        /// <summary>
        /// Only placeholder member; no modern form is checkpointed yet.
        /// </summary>
        Unknown,
    }
}
