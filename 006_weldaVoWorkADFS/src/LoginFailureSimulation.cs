using System;
using weldaVo.iwRestServices;

namespace weldaVo.Work.ADFS
{
    /// <summary>
    /// Test aid switched on by WLoginOptions.SimulateLoginFailure: the Automation value
    /// "SimulateTokenRevoked" names a host (or "*") whose next application login answers 401.
    /// </summary>
    internal class LoginFailureSimulation
    {
        internal bool SimulateTokenRevoked(string hostUri, ref int code, ref string error)
        {
            string host = WLoginOptions.ReadString(WConstants.Registry.KEY_AUTOMATION, "SimulateTokenRevoked");
            if (string.IsNullOrEmpty(host))
                return false;

            if (host != "*" && !string.Equals(host, new Uri(hostUri).DnsSafeHost, StringComparison.OrdinalIgnoreCase))
                return false;

            code = Constants.HTTP_UNAUTHORIZED_401;
            error = "simulated token revocation";
            Logger.LogMessage("simulating revoked token for " + hostUri, nameof(SimulateTokenRevoked));
            return true;
        }
    }
}
