namespace weldaVo.Work.Tools.Host
{
    public interface IWHttpRequester
    {
        /// <summary>
        /// GET of an operation below the session's RestBaseUri (or of an absolute URL); returns the
        /// HTTP status, the body in jsonResponse.
        /// </summary>
        int GetRequest(string operation, ref string jsonResponse);
    }
}
