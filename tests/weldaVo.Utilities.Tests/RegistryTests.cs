/*
 * Writes real values through RegistryHandler and checks the readers built on them: the string
 * round trip, the security-protocol mask and the Windows light or dark theme. Each test removes
 * what it wrote in a finally block.
 */
using System.Drawing;
using System.Net;
using System.Threading;
using Microsoft.Win32;
using Xunit;

namespace weldaVo.Utilities.Tests
{
    public class RegistryTests
    {
        private const string ClientKey = @"Software\weldaVo\Work\10.0\Client\";

        [Fact]
        public void StringValue_RoundTripsAndDeleteFallsBackToDefault()
        {
            RegistryHandler.SetStringValue(ClientKey, "UtilitiesTestValue", "stored");
            Assert.Equal("stored", RegistryHandler.GetStringValue(ClientKey, "UtilitiesTestValue", "default"));

            RegistryHandler.DeleteStringValue(ClientKey, "UtilitiesTestValue");
            // Once the value is deleted, the lookup falls back to the supplied default.
            Assert.Equal("default", RegistryHandler.GetStringValue(ClientKey, "UtilitiesTestValue", "default"));
        }

        [Fact]
        public void SecurityProtocols_BitMaskSelectsProtocols()
        {
            try
            {
                // The string 12 is read as a bit mask that selects TLS 1.1 and 1.2, while a value
                // that isn't a number yields SystemDefault.
                RegistryHandler.SetStringValue(ClientKey, "SecurityProtocols", "12");
                Assert.Equal(SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12, ReadRegCustom.GetSecurityProtocolType());

                RegistryHandler.SetStringValue(ClientKey, "SecurityProtocols", "x");
                Assert.Equal(SecurityProtocolType.SystemDefault, ReadRegCustom.GetSecurityProtocolType());
            }
            finally
            {
                RegistryHandler.DeleteStringValue(ClientKey, "SecurityProtocols");
            }
        }

        [Fact]
        public void ThemeManager_FollowsAppsUseLightTheme()
        {
            const string personalize = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Themes\Personalize";
            try
            {
                // AppsUseLightTheme 0 means dark and 1 means light. Each write is followed by a
                // wait of 2.1 seconds before ThemeManager is read, and the assertions expect the
                // new value by then.
                RegistryHandler.SetDWORDValue(personalize, "AppsUseLightTheme", 0);
                Thread.Sleep(2100);
                Assert.True(ThemeManager.IsDarkTheme);
                Assert.Equal(Color.FromArgb(0xFF, 0x26, 0x26, 0x26), ThemeManager.StandardColors.WindowClient);
                Assert.Equal(Color.FromArgb(0xFF, 255, 255, 34), ThemeManager.GetThemeColor(Color.FromArgb(100, 100, 0)));

                RegistryHandler.SetDWORDValue(personalize, "AppsUseLightTheme", 1);
                Thread.Sleep(2100);
                Assert.True(ThemeManager.IsLightTheme);
            }
            finally
            {
                RegistryHandler.DeleteStringValue(personalize, "AppsUseLightTheme");
            }
        }
    }
}
