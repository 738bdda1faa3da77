/*
 * Ends a server session by sending a GET for the logout operation through the requester of the
 * session it was given.
 */
using System;
using weldaVo.IWInterfaces;
using weldaVo.Utilities;
using weldaVo.Work.Tools.Host.Requesters;

namespace weldaVo.Work.Tools.Host {
    public class WLogoffRequester : WRequesterBase, IWLogoffRequester {
        private const string OP_LOGOUT = "session/logout";

        public WLogoffRequester(IWHttpSession session) : base(session) {
        }

        public string LastError { get; private set; }

        public int Execute() {
            Log.TraceEnter();

            var errCode = 200;

            // A missing or expired token counts as already logged off: 200 is returned and no
            // request is sent.
            if (IsNullOrExpiredToken()) {
                Log.TraceExit($"return: {errCode} (null or expired auth token)");
                return errCode;
            }

            var jsonResponse = string.Empty;
            errCode = Requester.GetRequest(OP_LOGOUT, ref jsonResponse);
            if (200 != errCode) {
                // On failure the response body becomes LastError; on success LastError keeps any
                // earlier value.
                LastError = jsonResponse;
            }

            Log.TraceExit($"return: {errCode} (logoff)");
            return errCode;
        }

        public static Func<IWHttpSession, IWLogoffRequester> CreateInstance = (session) => {
            return new WLogoffRequester(session);
        };
    }
}
