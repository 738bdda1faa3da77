using System;
using weldaVo.IWInterfaces;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// Base of the agents that talk to the server through one connector. PostRequest keeps the
    /// outcome of the agent's last request.
    /// </summary>
    public abstract class WRestOnlineAgentBase : IWRestAgentStatus
    {
        protected WRestOnlineAgentBase(IWRestConnector c)
        {
            RestConnector = c ?? throw new ArgumentNullException(nameof(c));
        }

        public IWRestConnector RestConnector { get; protected set; }

        public int LastReturnCode { get; protected set; }

        public string LastRequestError { get; protected set; }

        public Exception LastRequestException { get; protected set; }

        public string LastResponse { get; protected set; }

        public string ResponseAsJson { get; set; }

        public int XRateLimit { get; protected set; }

        /// <summary>
        /// Same rule as the requests: 200, 201 and 202 are success.
        /// </summary>
        public bool Succeeded => LastReturnCode >= 200 && LastReturnCode <= 202;

        protected void PostRequest(WRestApiBase request)
        {
            LastReturnCode = request.LastReturnCode;
            LastRequestError = request.LastRequestError;
            LastRequestException = request.LastException;
            LastResponse = request.ResponseAsJson;
            XRateLimit = request.XRateLimit;
        }
    }
}
