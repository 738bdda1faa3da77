using System;
using weldaVo.Work.Tools.Host.Requesters;

namespace weldaVo.Work.Tools.Host
{
    /// <summary>
    /// What every session shares: the token and its expiry, the server URL, the last error, and
    /// sign-out through the session's logoff requester.
    /// </summary>
    public abstract class WHostSessionBase
    {
        protected string _authToken;
        protected DateTime _authTokenExpiry;
        protected string _url;
        protected int _lastErrorCode;
        protected string _lastError;

        protected abstract bool OnConnect();

        protected abstract IWLogoffRequester CreateLogoffRequester();

        protected abstract ApiRequester CreateApiRequester();

        /// <summary>
        /// A token the server no longer knows (401) counts as signed out.
        /// </summary>
        protected virtual bool OnDisconnect()
        {
            if (string.IsNullOrEmpty(_authToken))
                return true;

            var logoff = CreateLogoffRequester();
            int code = logoff.Execute();
            if (code != 200 && code != 401)
            {
                _lastErrorCode = code;
                _lastError = logoff.LastError;
                return false;
            }

            _authToken = null;
            _authTokenExpiry = DateTime.MinValue;
            return true;
        }

        protected virtual bool IsConnected()
        {
            return !string.IsNullOrEmpty(_authToken)
                && (_authTokenExpiry == DateTime.MinValue || _authTokenExpiry > DateTime.Now);
        }

        protected virtual bool OnSnapConnect()
        {
            return IsConnected() || OnConnect();
        }

        protected virtual string GetServerUrl()
        {
            return _url;
        }

        protected bool IsServerReachable
        {
            get { return !string.IsNullOrEmpty(_url) && CreateApiRequester().Execute() == 200; }
        }
    }
}
