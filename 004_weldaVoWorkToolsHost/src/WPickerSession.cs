using weldaVo.IWInterfaces;

namespace weldaVo.Work.Tools.Host
{
    /// <summary>
    /// What a picker window needs of a session: where the server is, the token, user and customer.
    /// </summary>
    public class WPickerSession : IWFormServer
    {
        public string Url { get; set; }
        public string Token { get; set; }
        public string WebUrlPrefix { get; set; }
        public string LoginUserId { get; set; }
        public string CustomerId { get; set; }
    }
}
