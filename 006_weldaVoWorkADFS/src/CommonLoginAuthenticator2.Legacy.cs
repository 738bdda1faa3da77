using System;

namespace weldaVo.Work.ADFS
{
    /// <summary>
    /// The first broker interface (ICommonLoginAuthenticator, used by the tools host) on the same
    /// broker: its extra settings and the expiry of the returned token.
    /// </summary>
    public sealed partial class CommonLoginAuthenticator2 : ICommonLoginAuthenticator
    {
        public string AppID { private get; set; }

        /// <summary>Seconds a sign-in window may wait for the user.</summary>
        public long TimeOut { get; set; }

        /// <summary>Local time at which the last returned application token expires.</summary>
        public DateTime TokenExpiry { get; private set; }

        long ICommonLoginAuthenticator.RestApiVersion { get; set; }

        long ICommonLoginAuthenticator.ClientProcId
        {
            get { return ClientProcId; }
            set { ClientProcId = value; }
        }
    }
}
