/*
 * Provides the shared plumbing for the REST request classes. It builds HttpWebRequest objects
 * carrying the auth cookie, custom headers, proxy, user agent and timeout, sends either a JSON
 * body or a multipart upload, and reads the response into a string or a file. Every successful
 * response passes through UpdateTokenFromResponse and UpdateResponseHeaders before its status is
 * stored in LastReturnCode. HandleWebException fills the same state from error responses. The
 * expected order is CreateHttpWebRequest, then a body writer (RequestWrite or HttpUpload), then a
 * reader (GetHttpWebResponse or HttpDownload). Token, headers, last code and last exception live
 * on the instance, so a token received by one call is sent by the next.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using weldaVo.Utilities;
using System.Globalization;
using System.Text;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Diagnostics;

namespace weldaVo.Work.RestServices
{
    /// <summary>
    /// Common base class for all the iWLite Web Request classes
    /// </summary>
    public abstract class WHttpRequest
    {
        /// <summary>
        /// Chunk size for copying between streams in HttpDownload and both upload paths; each Read
        /// fills at most this many bytes before they are written on.
        /// </summary>
        protected const int BUFFER_SIZE = 81920; //80KB
        /// <summary>
        /// Used only as the wait limit on async tasks (GetResponseAsync, GetRequestStreamAsync);
        /// the request's own Timeout property is set separately from Timeout.
        /// </summary>
        protected const int HTTP_TIMEOUT = 90 * 1000; //90 seconds

        public const string HTTP_METHOD_GET = "GET";
        public const string HTTP_METHOD_HEAD = "HEAD";
        public const string HTTP_METHOD_POST = "POST";
        public const string HTTP_METHOD_PUT = "PUT";
        public const string HTTP_METHOD_PATCH = "PATCH";
        public const string HTTP_METHOD_DELETE = "DELETE";

        // Constructor
        protected WHttpRequest()
        {
            // DateTime.MinValue means "no expiry known"; TokenExpired treats such a token as never
            // expiring.
            AuthTokenExpiry = DateTime.MinValue;
            LastReturnCode = 0;
            AuthTokenRequired = true;
            Headers = new Dictionary<string, string>();
            ResponseHeaders = new Dictionary<string, string>();
            // ServicePointManager.SecurityProtocol is process-wide, so constructing any instance
            // resets the protocol for every request in the process.
            ServicePointManager.SecurityProtocol = ReadRegCustom.GetSecurityProtocolType();
        }


        /// <summary>
        /// Extra request headers copied onto each request by CreateHttpWebRequest with Set, so a
        /// key here replaces any same-named header already on the request.
        /// </summary>
        public IDictionary<string, string> Headers { get; protected set; }

        /// <summary>
        /// Headers of the most recent response, replaced as a whole by UpdateResponseHeaders on
        /// each response that has headers.
        /// </summary>
        public IDictionary<string, string> ResponseHeaders { get; protected set; }
        
        /// <summary>
        /// When false, no auth cookie is attached and IsTokenInvalid always returns false, whatever
        /// AuthToken holds.
        /// </summary>
        public bool AuthTokenRequired { get; set; }
        #region Protected Methods

        /// <summary>
        /// Determines if the authentication token is invalid.
        /// </summary>
        /// <returns>TRUE, if authentication is required and the token does not exist or has expired.  Otherwise, FALSE.</returns>
        protected bool IsTokenInvalid()
        {
            // Example: AuthTokenRequired true and AuthToken "abc" with AuthTokenExpiry MinValue
            // gives false (valid); the same token with an expiry in the past gives true.
            return AuthTokenRequired && (!TokenExists() || TokenExpired());
        }

        /// <summary>
        /// Indicates whether the token has expired.
        /// </summary>
        /// <returns></returns>
        protected bool TokenExpired()
        {
            // A missing token is reported as not expired; the "missing" case is caught by
            // TokenExists in IsTokenInvalid instead.
            if (TokenExists())
            {
                DateTime now = DateTime.Now;
                // Compares against local DateTime.Now; an expiry equal to now already counts as
                // expired.
                if (AuthTokenExpiry != DateTime.MinValue && now >= AuthTokenExpiry)
                    return true;
                else
                    return false;
            }
            else return false;
        }

        /// <summary>
        /// Indicates whether the token exists.
        /// </summary>
        /// <returns>True if the token is a non-empty string; Otherwise, false.</returns>
        protected bool TokenExists()
        {
            // Whitespace-only tokens count as absent.
            return !string.IsNullOrWhiteSpace(AuthToken);
        }
        
        /// <summary>
        /// Creates a HttpWebRequest object using the specified request string.
        /// This method adds the authentication token and additional headers if the are provided in the object.
        /// </summary>
        /// <param name="requestUriString">The URI string for creating an HTTP web request object.</param>
        /// <returns>The the HTTP web request object created.</returns>
        protected virtual HttpWebRequest CreateHttpWebRequest(string requestUriString)
        {  
            // Builds the request in a fixed order: optional DNS setup, auth cookie, custom
            // headers, JSON content type, then ApplyCommonRequestSettings for proxy, user agent,
            // OP-ID and timeout.
            Log.TraceEnter("Create for: '" + requestUriString + "'");
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(requestUriString);

            //Optional: Flush the DNS ServicePoint (Use in case service's IP address has changed)
            if (imWebRequest.DNSFlushAndManyRetries > 0)
            {
                // The Uri constructor throws on an unparsable string; that happens before the try
                // block, so the exception reaches the caller.
                Uri requestUri = new Uri(requestUriString);
                if (requestUri.IsWellFormedOriginalString())
                {
                    // A lease timeout of zero makes the ServicePoint close connections after each
                    // request rather than reuse them, so each request opens a fresh connection.
                    request.ServicePoint.ConnectionLeaseTimeout = 0;  // Setting idle time of a TCP connection to zero
                    try
                    {
                        // Only the first resolved address is used by the delegate below; the full
                        // list is logged just for diagnosis.
                        IPHostEntry hostEntry = Dns.GetHostEntry(requestUri.Host);
                        if (hostEntry.AddressList.Length > 0)
                        {
                            Log.Debug($"{requestUri.Host} resolved {String.Join(", ", hostEntry.AddressList.Select(ip => ip.ToString()))}");
                            IPAddress resolvedIPAddress = hostEntry.AddressList[0];
                            Log.Debug(string.Format("Resolved {0}", resolvedIPAddress));
                            // The delegate returns null when the retry count reaches 5 or the
                            // remote address already equals the resolved one; otherwise it returns
                            // a new endpoint built from the resolved address and the remote port.
                            request.ServicePoint.BindIPEndPointDelegate =
                                delegate (ServicePoint servicePoint, IPEndPoint remoteEndPoint, int retryCount)
                                {
                                    if (retryCount >= 5 || remoteEndPoint.Address.Equals(resolvedIPAddress))
                                    {
                                        // Log the DNS resolution result on the fifth failed attempt or IP Address changed
                                        Log.Debug(string.Format("Retry count {0}; Remote IP '{1}' - resolved IP '{2}'", retryCount, remoteEndPoint.Address, resolvedIPAddress));
                                        return null;
                                    }
                                    else
                                    {
                                        Log.Debug(string.Format("Replace request IP '{0}' with resolved '{1}'", remoteEndPoint.Address, resolvedIPAddress));
                                        return new IPEndPoint(resolvedIPAddress, remoteEndPoint.Port);
                                    }
                                };
                        }
                    }
                    catch (Exception ex)
                    {
                        // DNS failures are logged and swallowed, so the request is still returned
                        // without the delegate installed.
                        Log.Error("Unexpected error: " + ex.Message);
                    }
                }
                else { Log.Error("The provided URI is not well-formed"); }
            }
            //End DNS Setup patch

            if (AuthTokenRequired)
                AddCookie(request, new Cookie("X-Auth-Token", AuthToken));
            // Runs after the cookie is added and before ContentType is set, so a custom header
            // cannot alter the cookie container.
            foreach (KeyValuePair<string, string> header in this.Headers)
            {
                request.Headers.Set(header.Key, header.Value);
            }
            // Always set here; multipart callers such as WHttpUploadRequest overwrite it after
            // this method returns.
            request.ContentType = "application/json; charset=utf8";
            this.ApplyCommonRequestSettings(request);
            Log.TraceExit();
            return request;
        }

        /// <summary>
        /// Shared by this class's CreateHttpWebRequest and by derived overrides that build requests
        /// themselves.
        /// </summary>
        protected void ApplyCommonRequestSettings(HttpWebRequest request)
        {
            // Proxy and user agent come from imWebRequest on every call, so settings there apply
            // to each new request.
            request.Proxy = imWebRequest.GetSystemWebProxy();
            request.UserAgent = imWebRequest.GetUserAgentInfo();
            // Header.Add with a "name: value" string is parsed into header name OP-ID and value
            // OpId; the header is added only when OpId is non-empty.
            if (!String.IsNullOrEmpty(OpId))
                request.Headers.Add("OP-ID: " + OpId);
            // Zero or negative leaves HttpWebRequest's default timeout in place.
            if (Timeout > 0)
                request.Timeout = Timeout;
        }

        /// <summary>
        /// The container is created lazily and reused, so several cookies can be added to one
        /// request.
        /// </summary>
        protected void AddCookie(HttpWebRequest httpRequest, Cookie cookie)
        {
            // Throws before touching the cookie, so a null request never reaches the container
            // code.
            if (httpRequest == null) throw new ArgumentNullException("httpRequest");
            // The Domain property is copied onto the cookie only when it is non-empty; otherwise
            // the cookie keeps its own domain.
            if (!String.IsNullOrEmpty(Domain))
                cookie.Domain = Domain;

            if (httpRequest.CookieContainer == null)
                httpRequest.CookieContainer = new CookieContainer();
            httpRequest.CookieContainer.Add(cookie);
        }

        /// <summary>
        /// Returns true only when the response carried an X-Auth-Token Set-Cookie. In that case
        /// AuthToken and AuthTokenExpiry are both replaced; otherwise both are left as they were.
        /// </summary>
        protected bool UpdateTokenFromResponse(HttpWebResponse response)
        {
            // Starts false so a response without the cookie leaves the current token untouched.
            bool bRetVal = false;
            Cookie cookie = GetCookies(response);
            if (cookie != null && cookie.Name == "X-Auth-Token")
            {
                // Surrounding double quotes are stripped, e.g. "\"abc\"" becomes "abc".
                AuthToken = cookie.Value.Trim(new[] { '"' });
                // A cookie with no expires or max-age yields MinValue, which TokenExpired reads as
                // never expiring.
                AuthTokenExpiry = cookie.Expires;
                bRetVal = true;
            }
            return bRetVal;
        }

        /// <summary>
        /// Scans every header named exactly "Set-Cookie" and returns the cookie parsed from the
        /// last one containing X-Auth-Token, or null if none does.
        /// </summary>
        protected static Cookie GetCookies(HttpWebResponse response)
        {
            if (response.Headers == null || response.Headers.Count == 0)
                return null;

            Cookie cookie = null;
            // Index-based loop so GetKey and Get read the same header; a later match overwrites an
            // earlier one.
            for (int i = 0; i < response.Headers.Count; ++i)
            {
                if (response.Headers.GetKey(i) == "Set-Cookie")
                {
                    string strCookies = response.Headers.Get(i);
                    int iAuthToken = strCookies.IndexOf("X-Auth-Token");
                    if (iAuthToken >= 0)
                    {
                        // The search starts at the token position, so a Path=/ belonging to an
                        // earlier cookie in the same header is skipped.
                        int iPath = strCookies.IndexOf("Path=/", iAuthToken, StringComparison.OrdinalIgnoreCase);
                        // Cuts from "X-Auth-Token" through the first following "Path=/". For "a=1;
                        // X-Auth-Token=abc; Max-Age=60; Path=/; HttpOnly" it yields
                        // "X-Auth-Token=abc; Max-Age=60; Path=/". Without a Path the rest of the
                        // string is taken.
                        cookie = StringToCookies(iPath < 0 ? strCookies.Substring(iAuthToken) : strCookies.Substring(iAuthToken, iPath - iAuthToken + "Path=/".Length));
                    }
                }
            }
            return cookie;
        }

        /// <summary>
        /// Parses "name=value; attr=val; ..." into one Cookie. The first segment gives the name and
        /// value, and later segments may set Expires. Path defaults to "/".
        /// </summary>
        protected static Cookie StringToCookies(string strCookie)
        {
            Cookie cookie = new Cookie() { Path = "/" };
            string[] sCookies;
            // Splitting on ';' only, so a semicolon inside the value would break it into separate
            // parts.
            sCookies = strCookie.Split(new[] { ';' });
            for (int i = 0; i < sCookies.Length; ++i)
            {
                int nCompare = sCookies[i].IndexOf('=');
                string sName;
                string sValue;
                // A segment with no '=' keeps the whole text as the name and a null value; later
                // such segments (e.g. HttpOnly) are then skipped by the value check.
                if (nCompare == -1)
                {
                    sName = sCookies[i];
                    sValue = null;
                }
                else
                {
                    sName = sCookies[i].Substring(0, nCompare);
                    sValue = sCookies[i].Substring(nCompare + 1);
                }

                // The first segment's name and value are not trimmed or lowercased, unlike
                // attribute names below.
                if (i == 0)
                {
                    cookie.Name = sName;
                    cookie.Value = sValue;
                }
                else
                {
                    // Attribute names are compared case-insensitively after trimming, e.g. "
                    // Max-Age" becomes "max-age".
                    sName = sName.ToLower().Trim();
                    if (!string.IsNullOrWhiteSpace(sValue))
                    {
                        switch (sName)
                        {
                            case "expires":
                                DateTime expiry;
                                // Whichever of expires or max-age comes first wins, because each
                                // case skips once Expires is already set. An expires date that
                                // fails to parse is ignored.
                                if (cookie.Expires != DateTime.MinValue || !DateTime.TryParse(sValue, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal, out expiry)) continue;
                                Log.Debug(string.Format("set cookie expiry: {0}", expiry));
                                cookie.Expires = expiry;
                                break;  // "expires"

                            case "max-age":
                                if (cookie.Expires != DateTime.MinValue) continue;
                                // Example: Max-Age=60 gives TimeStamp plus 60 seconds. A
                                // non-numeric value makes Int32.Parse throw, and the throw leaves
                                // this method.
                                cookie.Expires = cookie.TimeStamp.AddSeconds(Int32.Parse(sValue));
                                break;
                        } //[switch]: cookie.Name.ToLower().Trim()
                    }//[if]: there is a value after '='
                } //[else]: not 1st item in collection
            } //[for]: loop over all Cookie parts

            return cookie;
        }

        /// <summary>
        /// Synchronous form; forwards with asyncCall false.
        /// </summary>
        protected virtual void GetHttpWebResponse(HttpWebRequest request, ref string responseAsJson)
        {
            GetHttpWebResponse(request, ref responseAsJson, false);
        }

        /// <summary>
        /// Reads the whole body as text into responseAsJson. An early return leaves it empty and
        /// LastReturnCode 1. WebExceptions from GetWebResponse are not caught here and go to the
        /// caller.
        /// </summary>
        protected virtual void GetHttpWebResponse(HttpWebRequest request, ref string responseAsJson, bool asyncCall)
        {
            Log.TraceEnter();
            // Cleared first so every early return yields an empty string rather than a stale
            // value.
            responseAsJson = string.Empty;
            using (HttpWebResponse response = this.GetWebResponse(request, asyncCall))
            {
                if (response == null)
                {
                    this.LastReturnCode = 1;
                    Log.Error("Failed to get response, GetWebResponse() returned null");
                    Log.TraceExit();
                    return;
                }
                // Token and headers are taken before the body is read, so they are updated even if
                // reading the stream later fails.
                this.UpdateTokenFromResponse(response);
                this.UpdateResponseHeaders(response);
                Stream stream = response.GetResponseStream();
                if (stream == null)
                {
                    this.LastReturnCode = 1;
                    Log.Error("Failed to read response, GetResponseStream() returned null");
                    Log.TraceExit();
                    return;
                }

                using (IfIWorkStreamReader readStream = IWorkStreamReader.CreateInstanceFromStream(stream))
                {
                    responseAsJson = readStream.ReadToEnd();
                }
                // The status code is recorded only after the body has been read in full.
                this.LastReturnCode = (int)response.StatusCode;
            }//[using]: response
            // The body is only pretty-printed for the log; responseAsJson keeps the raw text.
            Log.TraceExit("Response: " + GetFormattedJsonString(responseAsJson));
        }

        /// <summary>
        /// Returns the input re-indented when it parses as a JSON object. Arrays, plain text or
        /// invalid JSON make JObject.Parse throw and come back unchanged, as do null and empty
        /// input.
        /// </summary>
        protected static string GetFormattedJsonString(string input)
        {
            string formattedJson = input;
            try
            {
                if (!string.IsNullOrEmpty(input))
                    formattedJson = JsonConvert.SerializeObject(JObject.Parse(input), Formatting.Indented);
            }
            catch
            {
                //Input is probably not a JSON string. Let it get returned.
            }
            // Holds the original input unless serialization succeeded.
            return formattedJson;
        }

        /// <summary>
        /// Synchronous form; forwards with asyncCall false.
        /// </summary>
        protected virtual void HttpDownload(HttpWebRequest request, string localFilePath)
        {
            HttpDownload(request, localFilePath, false);
        }

        /// <summary>
        /// Streams the response body to localFilePath in BUFFER_SIZE chunks. On a null response or
        /// stream it returns with code 1 before the file is opened.
        /// </summary>
        protected virtual void HttpDownload(HttpWebRequest request, string localFilePath, bool asyncCall)
        {
            Log.TraceEnter();
            using (HttpWebResponse response = this.GetWebResponse(request, asyncCall))
            {
                if (response == null)
                {
                    this.LastReturnCode = 1;
                    Log.TraceExit("Failed to get response, GetWebResponse() returned null");
                    return;
                }
                this.UpdateTokenFromResponse(response);
                this.UpdateResponseHeaders(response);
                Stream webResponseStream = response.GetResponseStream();
                if (webResponseStream == null)
                {
                    this.LastReturnCode = 1;
                    Log.TraceExit("Failed to read response, GetResponseStream() returned null");
                    return;
                }
                using (IfIWorkStream reader = IWorkStream.CreateInstance(webResponseStream))
                {
                    // FileMode.Create truncates an existing file, so the old contents are lost as
                    // soon as the body starts arriving.
                    using (IfIWorkFileStream writer = IWorkFileStream.CreateStream(localFilePath, FileMode.Create, FileAccess.Write, FileShare.None))
                    {
                        byte[] buffer = new byte[BUFFER_SIZE];
                        int bytesRead = 0;
                        while ((bytesRead = reader.Read(buffer, 0, buffer.Length)) != 0)
                        {
                            writer.Write(buffer, 0, bytesRead);
                        }
                    }
                }
                // Set after the file stream is closed, so a nonzero code here means the copy
                // finished.
                this.LastReturnCode = (int)response.StatusCode;
            }//[using]: response
            Log.TraceExit();
        }

        /// <summary>
        /// Returns null if the response is not an HttpWebResponse.
        /// </summary>
        protected virtual HttpWebResponse GetWebResponse(HttpWebRequest request, bool asyncCall)
        {
            HttpWebResponse result;
            if (asyncCall)
            {
                // In the async path, errors from the task surface as an AggregateException
                // wrapping the WebException; WHttpUploadRequest catches that case explicitly.
                var responseTask = request.GetResponseAsync();
                // Waits up to HTTP_TIMEOUT (90 s) and then throws TimeoutException; the request's
                // own Timeout governs only the synchronous GetResponse path.
                if (!responseTask.Wait(HTTP_TIMEOUT))
                    throw new TimeoutException("Getting response times out!");
                result = responseTask.Result as HttpWebResponse;
            }
            else
            {
                result = request.GetResponse() as HttpWebResponse;
            }
            return result;
        }

        /// <summary>
        /// Builds the entire multipart body, file bytes included, in one MemoryStream before
        /// sending, so memory use grows with the file size. Chosen only when
        /// imWebRequest.HighMemoryHttpUpload is positive.
        /// </summary>
        private void HttpUpload_HighMemory(HttpWebRequest httpRequest, string localFilePath, string inputJsonString, ref string responseAsJson)
        {
            Log.TraceEnter();

            //To build UTF-8 string without BOM
            UTF8Encoding encoding = new UTF8Encoding(false, true);//(encoderShouldEmitUTF8Identifier = false; throwOnInvalidBytes = true)
            // Each StreamWriter below is opened with leaveOpen true, so disposing it flushes its
            // text into this stream without closing it.
            using (MemoryStream stream = new MemoryStream())
            {
                Log.Info("Writing HTTP request data to memory stream");
                // Disposal of this writer flushes the part headers before the file bytes are
                // appended; writing the file first would put the text in the wrong place.
                using (StreamWriter msg = new StreamWriter(stream, encoding, 1024, true))
                {
                    msg.Write("\r\n------------e782bfb09c444ec0af47af8ceac32fb1\r\n");
                    msg.Write("Content-Disposition: form-data; name=\"profile\"\r\n" +
                             "Content-Type: application/json; charset=utf-8\r\n" +
                             "Content-Transfer-Encoding: 8bit\r\n\r\n");
                    msg.Write(inputJsonString);
                    msg.Write("\r\n------------e782bfb09c444ec0af47af8ceac32fb1\r\n");
                    // This Write overload formats {0} with the file name only, not its directory.
                    msg.Write("Content-Disposition: form-data; name=\"myFile\"; filename=\"{0}\"\r\n" +
                             "Content-Type: application/octet-stream; charset=ISO-8859-1\r\n\r\n", Path.GetFileName(localFilePath));
                }
                using (IfIWorkFileStream file = IWorkFileStream.CreateStream(localFilePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    int bytesRead = 0;
                    byte[] buffer = new byte[BUFFER_SIZE];
                    while ((bytesRead = file.Read(buffer, 0, buffer.Length)) != 0)
                    {
                        stream.Write(buffer, 0, bytesRead);
                    }
                }
                // A fresh writer appends the closing boundary after the raw file bytes.
                using (StreamWriter msg = new StreamWriter(stream, encoding, 1024, true))
                {
                    msg.Write("\r\n------------e782bfb09c444ec0af47af8ceac32fb1--\r\n");
                }
                httpRequest.KeepAlive = true;
                // With buffering off, the body written must match ContentLength exactly.
                httpRequest.AllowWriteStreamBuffering = false;
                // The exact byte count is known here because the whole body is already in memory.
                httpRequest.ContentLength = stream.Length;

                Log.Info("Opening the stream for HTTP request object");
                var getStreamTask = httpRequest.GetRequestStreamAsync();
                if (!getStreamTask.Wait(HTTP_TIMEOUT))
                    throw new TimeoutException("Getting HTTP request stream times out!");
                using (Stream httpStream = getStreamTask.Result)
                {
                    Log.Info("Writing memory stream to HTTP request stream");
                    // WriteTo copies the whole buffer regardless of the stream's current position.
                    stream.WriteTo(httpStream);
                }
            }
            Log.Info("Retrieving JSON document from HTTP response");
            // Response reading uses the async path, with the same 90 s wait as the request stream.
            this.GetHttpWebResponse(httpRequest, ref responseAsJson, true);

            Log.TraceExit();
        }

        /// <summary>
        /// This method performs the multi-part form upload.
        /// </summary>
        /// <param name="httpRequest">The HTTP request.</param>
        /// <param name="localFilePath">Full path to the file on disk.</param>
        /// <param name="inputJsonString">Input JSON document.</param>
        /// <param name="responseAsJson">Response from the server as a JSON document.</param>
        protected virtual void HttpUpload(HttpWebRequest httpRequest, string localFilePath, string inputJsonString, ref string responseAsJson)
        {
            // Writes a two-part multipart body: the JSON under form name "profile", then the file
            // under "myFile", then a closing boundary. The boundary text must match the one the
            // caller put in ContentType.
            Log.TraceEnter();

            // Null, empty or whitespace JSON is rejected before any file or network work.
            if (String.IsNullOrWhiteSpace(inputJsonString))
                throw new ArgumentException("empty JSON", "inputJsonString");

            // Existence is checked up front so a missing file throws before any connection is
            // opened.
            var fileInfo = IWorkFileInfo.CreateInstance(localFilePath);
            if (!fileInfo.Exists)
                throw new FileNotFoundException(string.Empty, localFilePath);

            if (imWebRequest.HighMemoryHttpUpload > 0)
            {
                Log.Debug("Use high memory usage HttpUpload implementaion");
                HttpUpload_HighMemory(httpRequest, localFilePath, inputJsonString, ref responseAsJson);
            }
            else
            {
                // Only the part headers and the JSON are buffered here; the file itself is
                // streamed straight to the network below.
                using (MemoryStream stream = new MemoryStream())
                {
                    Log.Info("Prepare HTTP request data");

                    //To build UTF-8 string without BOM
                    UTF8Encoding encoding = new UTF8Encoding(false, true);//(encoderShouldEmitUTF8Identifier = false; throwOnInvalidBytes = true)

                    byte[] footer;
                    using (StreamWriter msg = new StreamWriter(stream, encoding, 1024, true))
                    {
                        string header = "\r\n------------e782bfb09c444ec0af47af8ceac32fb1\r\n";
                        msg.Write(header);
                        msg.Write("Content-Disposition: form-data; name=\"profile\"\r\n" +
                                 "Content-Type: application/json; charset=utf-8\r\n" +
                                 "Content-Transfer-Encoding: 8bit\r\n\r\n");
                        msg.Write(inputJsonString);
                        msg.Write(header);
                        msg.Write("Content-Disposition: form-data; name=\"myFile\"; filename=\"" + Path.GetFileName(localFilePath) + "\"\r\n" +
                                 "Content-Type: application/octet-stream; charset=ISO-8859-1\r\n\r\n");
                    }
                    // Encoded with the same BOM-less UTF-8 encoding as the header text, so its
                    // byte length is counted correctly.
                    footer = encoding.GetBytes("\r\n------------e782bfb09c444ec0af47af8ceac32fb1--\r\n");

                    httpRequest.KeepAlive = true;
                    httpRequest.AllowWriteStreamBuffering = false;
                    // Precomputed total, e.g. a 300-byte preamble, a 1,000,000-byte file and a
                    // 50-byte footer give 1,000,350. With buffering off, a mismatch with the bytes
                    // actually written fails the request.
                    httpRequest.ContentLength = stream.Length + fileInfo.Length + footer.Length;

                    Log.Info("Open the stream for HTTP request object");
                    var getStreamTask = httpRequest.GetRequestStreamAsync();
                    if (!getStreamTask.Wait(HTTP_TIMEOUT))
                        throw new TimeoutException("Getting HTTP request stream times out!");
                    using (Stream httpStream = getStreamTask.Result)
                    {
                        Log.Info("Write header and JSON to HTTP request stream");
                        stream.WriteTo(httpStream);
                        Log.Info("Write file stream to HTTP request stream");
                        using (IfIWorkFileStream file = IWorkFileStream.CreateStream(localFilePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                        {
                            long amountInByte = 0L;
                            int percentage = 0;
                            int bytesRead = 0;
                            byte[] buffer = new byte[BUFFER_SIZE];
                            while ((bytesRead = file.Read(buffer, 0, buffer.Length)) != 0)
                            {
                                httpStream.Write(buffer, 0, bytesRead);
                                if (Log.IsDebugEnabled)
                                {
                                    amountInByte += bytesRead;
                                    // Integer percent of file bytes sent; an empty file never
                                    // enters the loop, so this never divides by zero.
                                    int readPercentage = (int)(amountInByte * 100 / fileInfo.Length);
                                    // Logs only when the whole percent value rises, so at most
                                    // about 100 lines are written per upload.
                                    if (percentage < readPercentage)
                                    {
                                        percentage = readPercentage;
                                        Log.Debug($"Uploading {readPercentage}% ...");
                                    }
                                }
                            }
                        }
                        Log.Info("Write closing boundary to HTTP request stream");
                        // The footer goes after the file bytes and before the request stream is
                        // disposed.
                        httpStream.Write(footer, 0, footer.Length);
                    }
                }

                Log.Info("Retrieving JSON document from HTTP response");
                // Reads the reply through the async path, with the same 90 s wait as the request
                // stream.
                this.GetHttpWebResponse(httpRequest, ref responseAsJson, true);
            }
            Log.TraceExit();
        }

        /// <summary>
        /// Sends the JSON as UTF-8 bytes, with ContentLength set to the byte count rather than the
        /// character count. Null or empty input sends no body and a length of 0 without opening the
        /// request stream.
        /// </summary>
        protected virtual void RequestWrite(HttpWebRequest request, string inputJsonString)
        {
            if (!String.IsNullOrEmpty(inputJsonString))
            {
                Byte[] postBytes = System.Text.Encoding.UTF8.GetBytes(inputJsonString);
                request.ContentLength = postBytes.Length;
                using (Stream requestStream = request.GetRequestStream())
                {
                    requestStream.Write(postBytes, 0, postBytes.Length);
                }
            }
            else
                request.ContentLength = 0;
        }

        /// <summary>
        /// Convenience overload for callers that do not need the error body; it is read and then
        /// discarded.
        /// </summary>
        protected virtual void HandleWebException(WebException ex, String caller)
        {
            string responseAsJson = String.Empty;
            HandleWebException(ex, caller, ref responseAsJson);
        }

        /// <summary>
        /// Fills responseAsJson, ResponseHeaders, LastReturnCode and LastException from a
        /// WebException. With a server response, the code is its HTTP status; without one, it is 1
        /// and the text is the exception message.
        /// </summary>
        protected virtual void HandleWebException(WebException ex, String caller, ref string responseAsJson)
        {
            responseAsJson = String.Empty;
            if (ex.Response != null)
            {
                Stream responseStream = ex.Response.GetResponseStream();
                if (responseStream != null)
                {
                    using (IfIWorkStreamReader responseReader = IWorkStreamReader.CreateInstanceFromStream(responseStream))
                    {
                        responseAsJson = responseReader.ReadToEnd();
                    }
                }

                this.UpdateResponseHeaders((HttpWebResponse)ex.Response);
                this.LastReturnCode = (int)((HttpWebResponse)ex.Response).StatusCode;
                // For 429 the x-ratelimit-reset header is stored in XRateLimit when it parses as
                // an integer; if it does not parse, XRateLimit keeps its earlier value.
                if (LastReturnCode == 429)
                {
                    int xRateLimit;
                    if (Int32.TryParse(((HttpWebResponse)ex.Response).GetResponseHeader("x-ratelimit-reset"), out xRateLimit))
                        XRateLimit = xRateLimit;
                    Log.Info($"x-xateLimit-reset:{XRateLimit}, LastReturnCode:{LastReturnCode}");
                }
            }
            else
            {
                responseAsJson = ex.Message;
                this.LastReturnCode = 1;
            }
            // The published detail is the response body when one exists, otherwise the
            // WebExceptionStatus name.
            Log.PublishException(ExceptionType.Error, ex, $"{caller}\n\n{((ex.Response != null) ? responseAsJson : ex.Status.ToString())}");
            this.LastException = ex;
        }
        #endregion
        /// <summary>
        /// Replaces ResponseHeaders with the current response's headers; a null response or header
        /// collection leaves the previous set in place.
        /// </summary>
        private void UpdateResponseHeaders(HttpWebResponse response)
        {
            if (response != null && response.Headers != null)
            {
                // Cleared first so headers from an earlier response do not mix with the new ones.
                ResponseHeaders.Clear();
                foreach (var key in response.Headers.AllKeys)
                {
                    ResponseHeaders.Add(key, response.Headers[key]);
                }
            }
        }

        #region Properties
        /// <summary>
        /// Web request authentication token.
        /// </summary>
        public string AuthToken { get; set; }

        /// <summary>
        /// The authentication token expiry date and time
        /// </summary>
        public DateTime AuthTokenExpiry { get; set; }

        /// <summary>
        /// Cookie domain
        /// </summary>
        public string Domain { get; set; }

        /// <summary>
        /// Operation id - optional
        /// </summary>
        public string OpId { get; set; }


        /// <summary>
        /// The HTTP status code from the last HTTP request. 
        /// </summary>
        /// <value>The HTTP status code if the call is successful. 
        /// If there was an error, this is the HTTP status or WebExceptionStatus.</value>
        public int LastReturnCode { get; protected set; }

        /// <summary>
        /// Set only by HandleWebException on a 429 response whose x-ratelimit-reset header parses
        /// as an integer; otherwise it keeps its previous value.
        /// </summary>
        public int XRateLimit { get; protected set; }

        /// <summary>
        /// If LastReturnCode is not 0, this holds the contents of the last exception that occurred
        /// when issuing this web request.
        /// </summary>
        /// <value>Last exception.</value>
        public Exception LastException { get; protected set; }

        /// <summary>
        /// The timeout value of the HTTP/HTTPS request in millisecond.
        /// </summary>
        /// <value>An int; If the value is zero or negative, the request keeps the default time out value of 100,000 ms(100s).
        /// For values greater than 0, the request is applied the value specified.
        ///</value>
        public int Timeout { get; set; }
        #endregion
    }
}
