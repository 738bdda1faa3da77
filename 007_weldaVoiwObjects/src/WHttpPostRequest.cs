/*
 * Multipart POST upload. Upload only adds trace logging around the base Upload, which calls the
 * factory below. The factory keeps the base token cookie and sets the verb, and the base Upload
 * then switches the content type to multipart before sending the file.
 */
using System.Net;
using weldaVo.Utilities;

namespace weldaVo.iwObjects
{

  public class WHttpPostRequest : WHttpUploadRequest
  {
    public override void Upload(string requestUriString, string localFilePath, string inputJsonString, ref string responseAsJson)
    {
      Log.TraceEnter();
      base.Upload(requestUriString, localFilePath, inputJsonString, ref responseAsJson );      
      Log.TraceExit();
    }

    protected override HttpWebRequest CreateHttpWebRequest(string requestUriString)
    {
      var request = base.CreateHttpWebRequest(requestUriString);

      request.Method = "POST";
      request.Proxy = WebRequest.GetSystemWebProxy();
      return request;
    }
  } //Class

} //Namespace
