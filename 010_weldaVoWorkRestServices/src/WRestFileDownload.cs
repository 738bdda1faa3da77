using weldaVo.Utilities;

namespace weldaVo.Work.RestServices
{
    /// <summary>
    /// GET a file from an absolute URL of the server straight into a local file.
    /// </summary>
    public class WRestFileDownload : WRestApiBase
    {
        public void Get(string fileUrl, string localFilePath)
        {
            Log.TraceEnter();
            var request = CreateRequest<WHttpGetRequest>();
            request.Download(fileUrl, localFilePath);
            OnPostExecute(request, null);
            Log.TraceExit($"{LastReturnCode}");
        }
    }
}
