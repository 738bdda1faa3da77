namespace weldaVo.iwObjects
{
    /// <summary>
    /// Whether a server is the one whose configuration this client keeps.
    /// </summary>
    public enum HomeServerStatus
    {
        Unknown,
        IsCurrentHome,
        IsNotHome
    }
}
