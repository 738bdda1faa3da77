using System;
using weldaVo.Utilities;

namespace weldaVo.Work.ADFS
{
    /// <summary>
    /// Sign-in options from HKCU Software\weldaVo\Work\10.0\ADFS (and its Automation subkey), read on
    /// each access.
    /// </summary>
    internal static class WLoginOptions
    {
        internal static int ReadValue(string keyName, string valueName, int defaultValue)
        {
            try
            {
                using (var key = IWorkRegistry.CurrentUser().OpenSubKey(keyName))
                {
                    object v = key?.GetValue(valueName, defaultValue);
                    return v == null ? defaultValue : Convert.ToInt32(v);
                }
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        internal static string ReadString(string keyName, string valueName)
        {
            try
            {
                using (var key = IWorkRegistry.CurrentUser().OpenSubKey(keyName))
                {
                    return key?.GetValue(valueName, null) as string;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>In-memory cache of pre-login and application-login responses (WRestCache).</summary>
        internal static bool RestCache
        {
            get { return ReadValue(WConstants.Registry.KEY_ADFS, "RestCache", 1) != 0; }
        }

        /// <summary>Lets LoginFailureSimulation fake a revoked token (Automation key).</summary>
        internal static bool SimulateLoginFailure
        {
            get { return ReadValue(WConstants.Registry.KEY_AUTOMATION, "SimulateLoginFailure", 0) != 0; }
        }

        /// <summary>Single sign-on with the OS primary account in the browser.</summary>
        internal static bool CapAllowed
        {
            get { return ReadValue(WConstants.Registry.KEY_ADFS, "AllowSingleSignOnUsingOSPrimaryAccount", 0) != 0; }
        }

        /// <summary>Keep refresh tokens in the Windows credential store between processes.</summary>
        internal static bool TokenCaching
        {
            get { return ReadValue(WConstants.Registry.KEY_ADFS, WConstants.Registry.VALUE_TOKEN_CACHING, 1) != 0; }
        }

        internal static bool TokenMachinePersist
        {
            get { return ReadValue(WConstants.Registry.KEY_ADFS, WConstants.Registry.VALUE_TOKEN_MACHINE_PERSIST, 0) != 0; }
        }

        internal static string UserEmail
        {
            get { return ReadString(WConstants.Registry.KEY_ADFS, WConstants.Registry.VALUE_USEREMAIL); }
        }

        /// <summary>
        /// PreferredLoginType under RegisteredServers\&lt;host&gt;, a CommonLoginTypes name or number;
        /// Undefined when none is set.
        /// </summary>
        internal static CommonLoginTypes GetPreferredLoginType(string host)
        {
            string value = ReadString(WConstants.Registry.KEY_REGISTERED_SERVERS + "\\" + host, WConstants.Registry.VALUE_PREFERRED_LOGINTYPE);
            if (string.IsNullOrEmpty(value))
            {
                int n = ReadValue(WConstants.Registry.KEY_REGISTERED_SERVERS + "\\" + host, WConstants.Registry.VALUE_PREFERRED_LOGINTYPE, 0);
                return (CommonLoginTypes)n;
            }
            return Enum.TryParse(value, true, out CommonLoginTypes t) ? t : CommonLoginTypes.Undefined;
        }
    }
}
