/*
 * Reads install paths from fixed keys under HKEY_LOCAL_MACHINE, builds a folder path under the
 * user's local application data, and turns a per-user registry number into TLS/SSL protocol flags.
 * Both path properties follow one pattern. A null field triggers a registry lookup, and a string
 * value that is found is kept. A value set through the setter replaces the lookup until the field
 * is set back to null.
 */
using weldaVo.Utilities;
using Microsoft.Win32;
using System.Net;

namespace weldaVo.Utilities
{
    public class ReadRegCustom
    {
        /// <summary>
        /// Stays null until a registry read finds a string value or the setter assigns one. While
        /// it is null, each get reads the registry again.
        /// </summary>
        private string _installPath = null;
        private string _goDrivePath = null;

        /// <summary>
        /// Gets or sets the 'Common' InstallRoot Path
        /// </summary>
        public virtual string InstallRootPath
        {
            get
            {
                // A missing key, a missing value or a non-string value leaves the field null,
                // because the as cast yields null for something like a DWORD. Every later get then
                // repeats the lookup until one succeeds.
                if (null == _installPath)
                {
                    string cmnPath = @"Software\weldaVo\Work\10.0\Common\InstallRoot\";
                    using (RegistryKey key = Registry.LocalMachine.OpenSubKey(cmnPath, false))
                    {
                        if (null != key)
                        {
                            object pathObj = key.GetValue("Path", null);
                            if (null != pathObj)
                            {
                                _installPath = pathObj as string;
                            }
                        }
                    }
                }

                return _installPath;
            }

            set
            {
                _installPath = value;
            }
        }

        /// <summary>
        /// Gets or sets GoDrive application Path value
        /// </summary>
        public string GoDrivePath
        {
            get
            {
                // Uses the same lazy lookup as InstallRootPath, but under the Common\Work key. A
                // failed lookup is retried on each get.
                if (null == _goDrivePath)
                {
                    string cmnPath = @"Software\weldaVo\Work\10.0\Common\Work\";
                    using (RegistryKey key = Registry.LocalMachine.OpenSubKey(cmnPath, false))
                    {
                        if (null != key)
                        {
                            object pathObj = key.GetValue("Path", null);
                            if (null != pathObj)
                            {
                                _goDrivePath = pathObj as string;
                            }
                        }
                    }
                }

                return _goDrivePath;
            }

            set
            {
                _goDrivePath = value;
            }
        }

        /// <summary>
        /// The folder the Chromium binaries of e-mail management live in, under the user's local
        /// application data.
        /// </summary>
        public string EMMChromiumDirectory
        {
            get
            {
                // Recomputed on every get; nothing is cached.
                return System.IO.Path.Combine(IWorkEnvironment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData),
                                              WConstants.Misc.DEFAULT_CHROMIUM_DIRECTORY, WConstants.Misc.EMM_CHROMIUM_SUBDIRECTORY);
            }
        }

        public static SecurityProtocolType GetSecurityProtocolType()
        {
            // SystemDefault is zero. With no setting, the result stays SystemDefault, and the OR
            // steps below add only the flags the number selects.
            SecurityProtocolType securityType = SecurityProtocolType.SystemDefault;

            // Check for the custom configuration
            int value;
            // A missing value falls back to "0", which fails the greater-than-zero test and keeps
            // SystemDefault. A negative number is treated the same way.
            if (RegistryHandler.GetStringValue(Registry.CurrentUser, @"Software\weldaVo\Work\10.0\Client\", "SecurityProtocols", "0").ToInteger(out value) &&
                value > 0)
            {
                securityType = SecurityProtocolType.SystemDefault;
                // Each step tests the lowest bit and then halves the number. For 12: 12 gives 0
                // (no Ssl3), 6 gives 0 (no Tls), 3 gives 1 (Tls11), 1 gives 1 (Tls12), so the
                // result is Tls11|Tls12. Bits above the fourth are ignored.
                if ((value % 2) == 1)
                {
                    securityType |= SecurityProtocolType.Ssl3;
                }

                value = value / 2;
                if ((value % 2) == 1)
                {
                    securityType |= SecurityProtocolType.Tls;
                }

                value = value / 2;
                if ((value % 2) == 1)
                {
                    securityType |= SecurityProtocolType.Tls11;
                }

                value = value / 2;
                if ((value % 2) == 1)
                {
                    securityType |= SecurityProtocolType.Tls12;
                }
            }

            return securityType;
        }
    }
}
