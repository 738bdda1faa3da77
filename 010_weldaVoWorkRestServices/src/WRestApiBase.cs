using System;
using System.Net;
using weldaVo.IWInterfaces;
using weldaVo.Utilities;

namespace weldaVo.Work.RestServices
{
    /// <summary>
    /// Base of the REST endpoint classes: builds the request URI from the connector's (or session's)
    /// customer endpoint, sends the call with the session token and keeps the outcome of the last call.
    /// </summary>
    public abstract class WRestApiBase
    {
        protected WRestApiBase()
        {
            this.Query = new WHttpRequestQuery();
        }

        #region Properties

        public IWHttpSession Session { get; set; }

        /// <summary>
        /// When set, it supplies the endpoint and the token and takes the place of Session.
        /// </summary>
        public IWRestConnector Connector { get; set; }

        public WHttpRequestQuery Query { get; protected set; }

        public int LastReturnCode { get; set; }

        public string LastRequestError { get; set; }

        /// <summary>
        /// Raw body of the last response, successful or not.
        /// </summary>
        public string ResponseAsJson { get; protected set; }

        public Exception LastException { get; protected set; }

        /// <summary>
        /// Seconds until the server accepts calls again, read from x-ratelimit-reset of a 429 reply.
        /// </summary>
        public int XRateLimit { get; protected set; }

        /// <summary>
        /// The operation is relative to the server host rather than to the customer endpoint.
        /// </summary>
        protected bool DoNotUseCustomerEndPoint { get; set; }

        #endregion

        #region Operation

        /// <summary>
        /// Returns null when the status is not OK or when the body cannot be deserialized;
        /// deserialization errors are logged, not thrown.
        /// </summary>
        protected T Get<T>(string op, WHttpRequestQuery query = null)
            where T : class
        {
            WHttpGetRequest getRequest = this.CreateRequest<WHttpGetRequest>();
            string uri = this.FormRequestUri(op, query != null ? query.ToString() : null);

            string retData = null;
            getRequest.Execute(uri, ref retData);
            this.OnPostExecute(getRequest, retData);

            return this.FromResponse<T>(getRequest, retData);
        }

        protected virtual string FormRequestUri(string op, string query = null)
        {
            return string.Format("{0}/{1}{2}", this.GetEndpoint(), op, query);
        }

        private string GetEndpoint()
        {
            string endpoint;
            if (this.Connector != null)
            {
                endpoint = this.DoNotUseCustomerEndPoint ? this.Connector.RestHostUrl : this.Connector.CustomerRestEndPoint;
            }
            else if (this.DoNotUseCustomerEndPoint)
            {
                endpoint = this.Session?.Url;
            }
            else
            {
                IWHttpSessionEx session = this.Session as IWHttpSessionEx;
                if (session == null)
                {
                    throw new InvalidCastException("Session does not support IWHttpSessionEx");
                }
                endpoint = session.CustomerRestEndPoint;
            }

            // The trailing slash is trimmed so the "/" added by FormRequestUri does not produce a
            // double slash.
            return (endpoint ?? string.Empty).TrimEnd('/');
        }

        protected T CreateRequest<T>() where T : class
        {
            // T must derive from WHttpRequest, otherwise the cast yields null and setting
            // AuthToken throws.
            var request = IWorkActivator.CreateInstance(typeof(T)) as WHttpRequest;
            this.ApplySession(request);
            return request as T;
        }

        /// <summary>
        /// Puts the token and cookie domain of the connector, else of Session, on the request.
        /// </summary>
        protected virtual void ApplySession(WHttpRequest request)
        {
            if (this.Connector != null)
            {
                request.AuthToken = this.Connector.Token?.ToString();
                request.AuthTokenExpiry = this.Connector.TokenExpires;
                request.Domain = string.IsNullOrEmpty(this.Connector.Domain) ? new Uri(this.Connector.ServerUrl).Host : this.Connector.Domain;
            }
            else
            {
                if (this.Session == null)
                {
                    throw new NullReferenceException("Session");
                }
                request.AuthToken = Session.AuthToken;
                request.AuthTokenExpiry = Session.AuthTokenExpiry;
                request.Domain = Session.Domain;
            }
        }

        /// <summary>
        /// Only 200, 201 and 202 count as success; 204 and any 3xx code are treated as failures.
        /// </summary>
        protected bool IsReturnCodeOK(int retCode)
        {
            return retCode >= 200 &&
                retCode <= 202;
        }

        private T FromResponse<T>(WHttpRequest request, string retData) where T : class
        {
            T resultOfJson = null;
            if (this.IsReturnCodeOK(request.LastReturnCode))
            {
                try
                {
                    resultOfJson = WRestJsonConvert.FromJsonString<T>(retData);
                }
                catch (Exception ex)
                {
                    Log.PublishException(ExceptionType.EXCEPTION_TYPE_EXTERNAL, ex, ex.Message);
                }
            }
            return resultOfJson;
        }

        /// <summary>
        /// Returns the raw status code and ignores the body, apart from storing it as the error
        /// text on failure.
        /// </summary>
        protected int Write(string op, string input, WHttpWriteRequest req)
        {
            string uri = this.FormRequestUri(op);

            string retData = string.Empty;
            req.Execute(uri, input, ref retData);
            this.OnPostExecute(req, retData);
            return req.LastReturnCode;
        }

        protected T Write<T>(string op, string input, WHttpWriteRequest req)
            where T : class
        {
            string uri = this.FormRequestUri(op);

            string retData = string.Empty;
            req.Execute(uri, input, ref retData);
            this.OnPostExecute(req, retData);

            return this.FromResponse<T>(req, retData);
        }

        protected int Write<T>(string op, T input, WHttpWriteRequest req)
            where T : class
        {
            return this.Write(op, WRestJsonConvert.ToJsonString(input), req);
        }

        protected Tret Write<Tin, Tret>(string op, Tin input, WHttpWriteRequest req)
            where Tin : class
            where Tret : class
        {
            return this.Write<Tret>(op, WRestJsonConvert.ToJsonString(input), req);
        }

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
        /// Treq must produce a WHttpUploadRequest; any other type is rejected before the file is
        /// read or sent.
        /// </summary>
        protected Tret Upload<Treq, Tin, Tret>(string op, string uploadFilePath, Tin input)
            where Treq : class
            where Tin : class
            where Tret : class
        {
            WHttpUploadRequest req = this.CreateRequest<Treq>() as WHttpUploadRequest;
            if (req == null)
            {
                throw new ArgumentOutOfRangeException(string.Format("{0} is not derived from WHttpUploadRequest", typeof(Treq).ToString()));
            }

            string uri = this.FormRequestUri(op);

            string retData = string.Empty;
            req.Upload(uri, uploadFilePath, WRestJsonConvert.ToJsonString(input), ref retData);
            this.OnPostExecute(req, retData);

            return this.FromResponse<Tret>(req, retData);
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
        /// Sends no body; the input is null.
        /// </summary>
        protected int Delete(string op)
        {
            return this.Write(op, null, this.CreateRequest<WHttpDeleteRequest>());
        }

        /// <summary>
        /// Records the outcome of every call: status code, body, exception and rate-limit reset.
        /// </summary>
        protected virtual void OnPostExecute(WHttpRequest request, string responseAsJson)
        {
            this.ResponseAsJson = responseAsJson;
            this.LastException = request.LastException;
            this.XRateLimit = request.XRateLimit;
            if (this.IsReturnCodeOK(this.LastReturnCode = request.LastReturnCode))
            {
                // Only a successful call copies the request's token back into Session, so a failed
                // call leaves the previous token in place.
                if (this.Session != null)
                {
                    Session.AuthToken = request.AuthToken;
                    Session.AuthTokenExpiry = request.AuthTokenExpiry;
                }
                this.LastRequestError = string.Empty;
            }
            else
            {
                this.LastRequestError = responseAsJson;
            }
        }

        #endregion
    }
}
