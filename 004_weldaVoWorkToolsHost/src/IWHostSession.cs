namespace weldaVo.Work.Tools.Host
{
    /// <summary>
    /// A signed-in connection to one server, as the pickers and requesters use it.
    /// </summary>
    public interface IWHostSession
    {
        string Url { get; }
        string AuthToken { get; }
        string UserId { get; }
        int LastErrorCode { get; }
        string LastError { get; }
        bool Connected { get; }
        bool Connect();
        bool Disconnect();
        /// <summary>
        /// Connects only when not connected already.
        /// </summary>
        bool SnapConnect();
    }
}
