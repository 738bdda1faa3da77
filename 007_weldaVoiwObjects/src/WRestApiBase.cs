/*
 * Builds REST calls from the session's customer endpoint plus an operation path, sends them
 * through an HTTP request object and turns the JSON reply into a typed result. Every call creates
 * its request through CreateRequest, which copies the auth token, expiry and domain from Session.
 * After the request runs, OnPostExecute records the status code and, on success, copies the
 * request's token back into Session so the next request carries it. Get, Write, Upload and their
 * Patch, Post, Put and Delete wrappers all follow this path. A failing code or unreadable JSON
 * gives null or the bare code, with details left in LastReturnCode and LastRequestError.
 */
namespace weldaVo.iwObjects
{
    using System;
    using System.Net;
    using weldaVo.IWInterfaces;
    using weldaVo.Utilities;

    public abstract class WRestApiBase
    {
        /// <summary>
        /// Query starts as an empty object, so subclasses can pass it to Get without a null check
        /// and callers can add parameters before calling.
        /// </summary>
        public WRestApiBase()
        {
            this.Query = new WHttpRequestQuery();
        }

        #region Operation

        /// <summary>
        /// Must be set before any request unless Server is set, because CreateRequest replaces it
        /// from Server on every call. GetCustomerEndpoint also requires it to implement
        /// IWHttpSessionEx.
        /// </summary>
        public IWInterfaces.IWHttpSession Session { get; set; }

        public WHttpRequestQuery Query { get; protected set; }

        public IWInterfaces.IWWeldaVoServer Server { get; set; }

        /// <summary>
        /// Written by OnPostExecute after every request, whether it succeeded or not.
        /// </summary>
        public int LastReturnCode { get; set; }

        /// <summary>
        /// Empty after a request with a 200–202 code, and the raw response body after any other
        /// code.
        /// </summary>
        public string LastRequestError { get; set; }

        /// <summary>
        /// Returns null in two cases: the status code is outside 200–202, or the body does not
        /// deserialize to T. In the second case the exception is logged, not thrown.
        /// </summary>
        protected T Get<T>(string op, WHttpRequestQuery query = null)
            where T : class
        {
            T resultOfJson = null;

            WHttpGetRequest getRequest = this.CreateRequest<WHttpGetRequest>();
            // A null query becomes a null format argument, which string.Format renders as nothing,
            // so the URI ends at op.
            string uri = this.FormRequestUri(op, query != null ? query.ToString() : null);

            string retData = null;
            getRequest.Execute(uri, ref retData);
            // Runs before the status check so LastReturnCode, LastRequestError and the session
            // token are updated whatever the outcome.
            this.OnPostExecute(getRequest, retData);

            if (this.IsReturnCodeOK(getRequest.LastReturnCode))
            {
                try
                {
                    resultOfJson = WJsonConvert.FromJsonString<T>(retData);
                }
                catch (Exception ex)
                {
                    Log.PublishException(ExceptionType.EXCEPTION_TYPE_EXTERNAL, ex, ex.Message);
                }
            }

            return resultOfJson;
        }

        /// <summary>
        /// Joins endpoint and op with one slash and appends query right after op with nothing in
        /// between. With endpoint "E/" and op "libraries/L/documents/D/versions" the result is
        /// "E/libraries/L/documents/D/versions" followed by the query text.
        /// </summary>
        protected virtual string FormRequestUri(string op, string query = null)
        {
            return string.Format("{0}/{1}{2}", this.GetCustomerEndpoint(), op, query);
        }

        private string GetCustomerEndpoint()
        {
            IWInterfaces.IWHttpSessionEx session = this.Session as IWInterfaces.IWHttpSessionEx;
            if (session == null)
            {
                throw new InvalidCastException("Session does not support IWHttpSessionEx");
            }

            // Trimming trailing slashes keeps FormRequestUri from producing a double slash; for
            // example "E//" becomes "E".
            return session.CustomerRestEndPoint.TrimEnd('/');
        }

        /// <summary>
        /// T must derive from WHttpRequest, because the as-cast below otherwise yields null and the
        /// token assignments fail.
        /// </summary>
        protected T CreateRequest<T>() where T : class
        {
            // for server, always make new session so it reflects refreshed token
            if (this.Server != null)
            {
                // The refresh runs before the new session is built, so the Token and TokenExpiry
                // read below are the refreshed values. Any Session a caller set is replaced here.
                Server.ForceRefreshToken();
                this.Session = new WHttpSession(this.Server.Url)
                                   {
                                       AuthToken = this.Server.Token.ToString(),
                                       AuthTokenExpiry = this.Server.TokenExpiry,
                                       UserId = this.Server.LoginUserID,
                                       RestBaseUri = this.Server.RestUrl,
                                       CustomerRestEndPoint =
                                           this.Server.CustomerRestEndPoint,
                                       PreferredLibrary =
                                           this.Server.LoginUser.
                                           preferred_database
                                   };
            }
            
            // Reached only when Server is null and no caller has assigned a session.
            if (this.Session == null)
            {
                throw new NullReferenceException("Session");
            }

            var request = IWorkActivator.CreateInstance(typeof(T)) as WHttpRequest;
            // The request carries its own copy of token and expiry, and OnPostExecute later reads
            // whatever the request holds after execution.
            request.AuthToken = Session.AuthToken;
            request.AuthTokenExpiry = Session.AuthTokenExpiry;
            request.Domain = Session.Domain;
            return request as T;
        }

        /// <summary>
        /// Only 200, 201 and 202 count as success. A 204, for example, is treated as failure: Get
        /// returns null and LastRequestError receives the body.
        /// </summary>
        protected bool IsReturnCodeOK(int retCode)
        {
            return retCode >= 200 && 
                retCode <= 202;
        }

        /// <summary>
        /// Sends input as the request body without reading the reply into an object, and returns
        /// the status code for the caller to check.
        /// </summary>
        protected int Write(string op, string input, WHttpWriteRequest req)
        {
            string uri = this.FormRequestUri(op);

            // Starts empty, while Get starts with null; either way Execute fills it by reference.
            string retData = string.Empty;
            req.Execute(uri, input, ref retData);
            this.OnPostExecute(req, retData);
            return req.LastReturnCode;
        }

        /// <summary>
        /// Same steps as the untyped Write, but on a 200–202 code it deserializes the reply into T.
        /// It returns null on any other code or when the JSON cannot be read, and logs the parse
        /// exception.
        /// </summary>
        protected T Write<T>(string op, string input, WHttpWriteRequest req)
            where T : class
        {
            T resultOfJson = null;

            string uri = this.FormRequestUri(op);

            string retData = string.Empty;
            req.Execute(uri, input, ref retData);
            this.OnPostExecute(req, retData);

            if (this.IsReturnCodeOK(req.LastReturnCode))
            {
                try
                {
                    resultOfJson = WJsonConvert.FromJsonString<T>(retData);
                }
                catch (Exception ex)
                {
                    Log.PublishException(ExceptionType.EXCEPTION_TYPE_EXTERNAL, ex, ex.Message);
                }
            }

            return resultOfJson;
        }

        /// <summary>
        /// Serializes input to JSON and then takes the string Write path, so only the status code
        /// comes back.
        /// </summary>
        protected int Write<T>(string op, T input, WHttpWriteRequest req)
            where T : class
        {
            return this.Write(op, WJsonConvert.ToJsonString(input), req);
        }

        /// <summary>
        /// Serializes Tin to JSON for the body and deserializes the reply into Tret, giving null on
        /// failure.
        /// </summary>
        protected Tret Write<Tin, Tret>(string op, Tin input, WHttpWriteRequest req)
            where Tin : class
            where Tret : class
        {
            return this.Write<Tret>(op, WJsonConvert.ToJsonString(input), req);
        }

        /// <summary>
        /// Each wrapper gets a fresh request from CreateRequest, so a server-backed object
        /// refreshes its token once per call.
        /// </summary>
        protected int Patch<T>(string op, T input)
            where T : class
        {
            return this.Write(op, input, this.CreateRequest<WHttpPatchRequest>());
        }

        protected int Post<T>(string op, T input)
            where T : class
        {
            return this.Write(op, input, this.CreateRequest<WHttpPostRequest>());
        }

        protected Tret Post<Tin, Tret>(string op, Tin input)
            where Tin : class
            where Tret : class
        {
            return this.Write<Tin, Tret>(op, input, this.CreateRequest<WHttpPostRequest>());
        }

        /// <summary>
        /// Treq chooses the request type and must derive from WHttpUploadRequest; if it does not,
        /// the call throws ArgumentOutOfRangeException before anything is sent. The serialized
        /// input travels together with the file, and the reply is read into Tret, with null on
        /// failure.
        /// </summary>
        protected Tret Upload<Treq, Tin, Tret>(string op, string uploadFilePath, Tin input)
            where Treq : class
            where Tin : class
            where Tret : class
        {
            Tret resultOfJson = null;

            WHttpUploadRequest req = this.CreateRequest<Treq>() as WHttpUploadRequest;
            if (req == null)
            {
                throw new ArgumentOutOfRangeException(string.Format("{0} is not derived from WHttpUploadRequest", typeof(Treq).ToString()));
            }

            string uri = this.FormRequestUri(op);

            string retData = string.Empty;
            req.Upload(uri, uploadFilePath, WJsonConvert.ToJsonString(input), ref retData);
            this.OnPostExecute(req, retData);

            if (this.IsReturnCodeOK(req.LastReturnCode))
            {
                try
                {
                    resultOfJson = WJsonConvert.FromJsonString<Tret>(retData);
                }
                catch (Exception ex)
                {
                    Log.PublishException(ExceptionType.EXCEPTION_TYPE_EXTERNAL, ex, ex.Message);
                }
            }

            return resultOfJson;
        }

        protected int Put<T>(string op, T input)
            where T : class
        {
            return this.Write(op, input, this.CreateRequest<WHttpPutRequest>());
        }

        protected Tret Put<Tin, Tret>(string op, Tin input)
            where Tin : class
            where Tret : class
        {
            return this.Write<Tin, Tret>(op, input, this.CreateRequest<WHttpPutRequest>());
        }

        /// <summary>
        /// Sends a null body through the untyped Write path and returns only the status code.
        /// </summary>
        protected int Delete(string op)
        {
            return this.Write(op, null, this.CreateRequest<WHttpDeleteRequest>());
        }

        /// <summary>
        /// The assignment inside the condition stores every code in LastReturnCode before the range
        /// test.
        /// </summary>
        protected virtual void OnPostExecute(WHttpRequest request, string responseAsJson)
        {
            if (this.IsReturnCodeOK(this.LastReturnCode = request.LastReturnCode))
            {
                // Session is non-null here because CreateRequest ran first. Copying the token back
                // keeps a token renewed during the request for later calls.
                Session.AuthToken = request.AuthToken;
                Session.AuthTokenExpiry = request.AuthTokenExpiry;
                this.LastRequestError = string.Empty;
            }
            else
            {
                this.LastRequestError = responseAsJson;
            }
        }

        #endregion

        /// <summary>
        /// Downloads only when a token is given; a null or empty token returns false without any
        /// request. Success also requires the file to exist afterwards. Any exception from the
        /// download is logged and leads to false.
        /// </summary>
        public static bool DownloadFile(string token, string address, string fileName)
        {
            Log.TraceEnter();

            bool success = false;

            using (var Clt = new WebClient())
            {
                try
                {
                    if (!string.IsNullOrEmpty(token))
                    {
                        Clt.Headers.Add(
                            "X-Auth-Token",
                            token);
                        // Takes the operating system's proxy settings for the download.
                        Clt.Proxy = WebRequest.GetSystemWebProxy();
                        Clt.DownloadFile(address, fileName);

                        if (IWorkFile.Exists.Invoke(fileName))
                        {
                            success = true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.PublishException(ExceptionType.EXCEPTION_TYPE_EXTERNAL, ex, string.Format("download from {0}", address));
                }
            }

            Log.TraceExit(success.ToString());

            return success;
        }
    }
}
