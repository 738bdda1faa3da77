using weldaVo.IWInterfaces;
using System;

namespace weldaVo.Work.Tools.Host
{
    /// <summary>
    /// iW Host session that can auto logon and logoff with timeout
    /// 
    /// It implements IWSessionCache so you could add it to the cache during idle time
    /// </summary>
    public class WCacheableHostSession3 : WHostSession3, IWSessionCache
    {
        /// <summary>
        /// All logon, logoff and cache calls are forwarded to this session; this class mirrors its
        /// state after each connect.
        /// </summary>
        private readonly WCacheableHostSession _innerSession;
        /// <summary>
        /// Create a reference of iw host session with parameters from disk file and autologon within timeout
        /// </summary>
        /// <param name="cookie">A valid cookie</param>
        public WCacheableHostSession3(Guid cookie) {
            // This constructor does not pass a URL to the base, so the base URL stays at its
            // default and the inner session decides where to connect.
            _innerSession = new WCacheableHostSession(cookie);
        }

        /// <summary>
        /// Create a reference of iw host session with parameters from disk file and autologon within timeout
        /// </summary>
        /// <param name="cookie">A valid cookie</param>
        /// <param name="serverUrl">weldaVo URL</param>
        public WCacheableHostSession3(Guid cookie, string serverUrl) : base(serverUrl) {
            _innerSession = new WCacheableHostSession(cookie, serverUrl);
        }

        /// <summary>
        /// Open up the weldaVo session using preexisting information, ldentity Provider, Federation etc.
        /// </summary>
        /// <returns>true if successful, false, otherwise</returns>
        protected override bool OnConnect()
        {
            // Identifiers are handed to the inner session before Connect so its logon uses the
            // same registered client and extension as this wrapper.
            _innerSession.RegisteredClientID = RegisteredClientID;
            _innerSession.RegisteredExtensionID = RegisteredExtensionID;

            var returnValue = _innerSession.Connect();

            // Session state is copied from the inner session even when Connect failed, so after a
            // failed connect these properties hold whatever the inner session left behind.
            RestBaseUri = _innerSession.RestBaseUri;
            AuthToken = _innerSession.AuthToken;
            AuthTokenExpiry = _innerSession.AuthTokenExpiry;
            CustomerRestEndPoint = _innerSession.CustomerRestEndPoint;
            UserId = _innerSession.UserId;
            UserEmail = _innerSession.UserEmail;
            PreferredLibrary = _innerSession.PreferredLibrary;

            // Runs after the copy so the inner server is built from the token and endpoints just
            // taken from the inner session; unlike the base OnConnect it runs whether or not the
            // connect succeeded.
            InitializeInnerServer();

            return returnValue;
        }

        /// <summary>
        /// Close the session
        /// </summary>
        /// <returns></returns>
        protected override bool OnDisconnect()
        {
            // The base state is cleared first, and only the inner session's result is returned.
            base.OnDisconnect();
            return _innerSession.Disconnect();
        }

        /// <summary>
        /// Start a logon
        /// </summary>
        /// <exception cref="COMException">error message</exception>
        /// <returns>iW return code</returns>
        public int Start()
        {
            return _innerSession.Start();
        }

        /// <summary>
        /// Close the session
        /// </summary>
        /// <exception cref="COMException">error message</exception>
        /// <returns>iW return code</returns>
        public int Terminate()
        {
            return _innerSession.Terminate();
        }

        /// <summary>
        /// Check if session is running and authenticated with a valid token
        /// </summary>
        /// <exception cref="COMException">error message</exception>
        /// <returns>true if it is running, false otherwise</returns>
        public int IsRunning()
        {
            return _innerSession.IsRunning();
        }
    }
}
