namespace weldaVo.Work.Tools.Host
{
    /// <summary>
    /// An OAuth2 session: besides the token it knows the REST host, the customer and the user.
    /// </summary>
    public interface IWHostSession2 : IWHostSession
    {
        string RegisteredClientID { get; }
        string RegisteredExtensionID { get; }
        string RestHostUrl { get; }
        string CustomerRestEndPoint { get; }
        string WebUrlPrefix { get; }
        string CustomerId { get; }
        string UserName { get; }
        string UserEmail { get; }
        string PreferredLibrary { get; }
    }
}
