namespace weldaVo.iwObjects
{
    /// <summary>
    /// Asks the download service to fetch the configuration files of a server.
    /// </summary>
    public class WIPCDownloadRequest
    {
        public string HostUrl { get; set; }

        public bool DownloadNow { get; set; }
    }
}
