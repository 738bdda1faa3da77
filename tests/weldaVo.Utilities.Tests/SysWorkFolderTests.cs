/*
 * Checks how SysWorkFolder derives its root, Configs and Recent folders from the redirected
 * special folders and the imRecentPath registry value. The constructor runs TestFolders.Init so
 * that ApplicationData points into the temp tree. It then calls Reset, so each test starts from
 * SysWorkFolder's reset state.
 */
using System;
using System.IO;
using Xunit;

namespace weldaVo.Utilities.Tests
{
    public class SysWorkFolderTests
    {
        private const string ClientKey = @"Software\weldaVo\Work\10.0\Client\";

        public SysWorkFolderTests()
        {
            TestFolders.Init();
            SysWorkFolder.Reset();
        }

        [Fact]
        public void Folders_LieUnderTheUsersApplicationData()
        {
            // Without imRecentPath, the document root defaults to Recent under the root.
            RegistryHandler.DeleteStringValue(ClientKey, "imRecentPath");
            string sep = Path.DirectorySeparatorChar.ToString();

            string root = SysWorkFolder.Root;

            Assert.StartsWith(IWorkEnvironment.GetFolderPath(Environment.SpecialFolder.ApplicationData), root);
            // Each folder property checked here ends with a directory separator.
            Assert.Equal(Path.Combine(root, "Configs") + sep, SysWorkFolder.ConfigureFolder);
            Assert.Equal(Path.Combine(root, "Recent") + sep, SysWorkFolder.DocumentRoot);
        }

        [Fact]
        public void GetResolvedFolder_ExpandsAVariableAtTheStart()
        {
            // HOME must be set in the environment. The variable at the start is expanded, and the
            // result gains a trailing separator.
            string expected = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "WorkRecent") + Path.DirectorySeparatorChar;

            Assert.Equal(expected, SysWorkFolder.GetResolvedFolder("%HOME%/WorkRecent"));
            // A relative path that starts with no special folder name is kept as given.
            Assert.Equal("wv-relative/Recent/", SysWorkFolder.GetResolvedFolder("wv-relative/Recent"));
        }

        [Fact]
        public void DocumentRoot_ResolvesTheRegistrySettingAndCreatesIt()
        {
            string name = "wv-docs-" + Guid.NewGuid().ToString("N");
            string expected = Path.Combine(Path.GetTempPath(), name) + Path.DirectorySeparatorChar;
            try
            {
                // Setting the value stores it under imRecentPath. Because %temp% resolves to the
                // temp path, the setting and GetResolvedFolder give the same folder.
                SysWorkFolder.DocumentRegSetting = "%temp%/" + name;

                Assert.Equal(expected, SysWorkFolder.GetResolvedFolder("%temp%/" + name));
                Assert.Equal(expected, SysWorkFolder.DocumentRoot);
                // Reading DocumentRoot also creates the folder.
                Assert.True(Directory.Exists(expected));

                // An empty value deletes the setting, also when it is no longer there.
                SysWorkFolder.DocumentRegSetting = null;
                SysWorkFolder.DocumentRegSetting = "";
                // After the clear, the registry lookup returns the null default, so the value is
                // gone.
                Assert.Null(RegistryHandler.GetStringValue(ClientKey, "imRecentPath", null));
            }
            finally
            {
                RegistryHandler.DeleteStringValue(ClientKey, "imRecentPath");
                if (Directory.Exists(expected))
                    Directory.Delete(expected, true);
            }
        }
    }
}
