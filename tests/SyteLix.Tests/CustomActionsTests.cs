/*
 * Tests the installer custom actions on a non-Windows machine. Most tests call an action directly
 * with a Session built from name=value strings and check the properties, registry keys, files and
 * log lines it leaves behind. One test instead runs the InstallerHost executable under mono and
 * reads the properties it prints. Each test that writes registry keys or temp files removes them
 * in a finally block, so a failed assertion leaves nothing behind for the next run.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Microsoft.Deployment.WindowsInstaller;
using Microsoft.Win32;
using SyteLix.Read64bitRegistryFrom32bitApp;
using Xunit;

namespace SyteLix.Tests
{
    public class CustomActionsTests
    {
        private static Session NewSession(params string[] properties)
        {
            var values = new Dictionary<string, string>();
            foreach (string property in properties)
            {
                // Splitting at the first '=' only keeps any later '=' in the value, as
                // CustomActionData=INSTALLDIRECTORY=… needs. Each entry must contain '='.
                string[] pair = property.Split(new[] { '=' }, 2);
                values[pair[0]] = pair[1];
            }
            // A name given twice keeps its last value.
            return new Session(values);
        }

        [Fact]
        public void DefineAgreement_ThroughTheHost_SplitsAtTheLicenseMarker()
        {
            string host = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "InstallerHost.exe");
            // The host gets the action name and one property whose text holds the [License_URL]
            // marker twice.
            var startInfo = new ProcessStartInfo("mono", $"\"{host}\" DefineAgreement \"AGREEMENT_MSG_BEGIN=Read [License_URL] then accept [License_URL] dropped\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            using (var process = Process.Start(startInfo))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();

                Assert.Equal(0, process.ExitCode);
                // The text before the first marker becomes MSG_BEGIN and the text between the two
                // markers becomes MSG_END, so the words after the second marker appear in neither
                // line. Carriage returns are stripped so the check holds with either line ending.
                Assert.Contains("Property AGREEMENT_MSG_BEGIN = Read \n", output.Replace("\r", ""));
                Assert.Contains("Property AGREEMENT_MSG_END =  then accept \n", output.Replace("\r", ""));
            }
        }

        [Fact]
        public void LanguagePreferences_ForGerman_AndEmptyLanguageFails()
        {
            var session = NewSession("APPLICATION_LANGUAGE=de-DE");

            Assert.Equal(ActionResult.Success, CustomActions.SetLanguageSpecificPreferences(session));
            Assert.Equal(ActionResult.Success, CustomActions.SetSpellCheckLanguage(session));

            // These are the values expected for de-DE. The same actions given an empty language
            // must fail.
            Assert.Equal("/i 0", session["PREFS_OCR_DEFAULT_UNITS"]);
            Assert.Equal("/i 1", session["PREFS_OCR_LANGUAGE"]);
            Assert.Equal("/t Tatsächliche Größe", session["PREFS_GENEAL_DEFAULT_ZOOM"]);
            Assert.Equal("/t de_DE", session["SPELLCHECK_LANGUAGE"]);

            var empty = NewSession("APPLICATION_LANGUAGE=");
            Assert.Equal(ActionResult.Failure, CustomActions.SetLanguageSpecificPreferences(empty));
            Assert.Equal(ActionResult.Failure, CustomActions.SetSpellCheckLanguage(empty));
        }

        [Theory]
        [InlineData("#97#", @"Software\Welvitor\PDF Pro\97")]
        [InlineData("#9#", @"Software\Welvitor\Pro\9")]
        public void MigrateMisspelledRegistryField_MovesValuesToTheRightName(string version, string versionKey)
        {
            string annots = versionKey + @"\Settings\Preferences\MarkupAnnots";
            try
            {
                // Both values are written under the misspelled subkey. After the action they must
                // be under HighlightAnnots with their kinds kept, the DWord 50 reading back as an
                // int, and the misspelled subkey must be gone.
                using (var source = Registry.CurrentUser.CreateSubKey(annots + @"\HihglightAnnots"))
                {
                    source.SetValue("Color", "yellow");
                    source.SetValue("Opacity", 50, RegistryValueKind.DWord);
                }

                Assert.Equal(ActionResult.Success, CustomActions.MigrateMisspelledRegistryField(NewSession("APPLICATION_VERSION=" + version)));

                using (var markup = Registry.CurrentUser.OpenSubKey(annots))
                using (var destination = markup.OpenSubKey("HighlightAnnots"))
                {
                    Assert.Null(markup.OpenSubKey("HihglightAnnots"));
                    Assert.Equal("yellow", destination.GetValue("Color"));
                    Assert.Equal(50, destination.GetValue("Opacity"));
                }
            }
            finally
            {
                // With false, DeleteSubKeyTree ignores a missing key, so cleanup works whether or
                // not the action ran.
                Registry.CurrentUser.DeleteSubKeyTree(versionKey, false);
            }
        }

        [Fact]
        public void RemoveCURegKeysAtUninstall_DeletesTheKeys_AndSucceedsWhenMissing()
        {
            string versionKey = @"Software\Welvitor\PDF Pro\96";
            try
            {
                Registry.CurrentUser.CreateSubKey(versionKey + @"\Settings\CloudStorage\Drive").SetValue("Account", "a");
                var session = NewSession("MAJOR_VERSION=96");

                // Only the CloudStorage branch may go, and Settings must stay. The second call,
                // with those keys already gone, must still succeed.
                Assert.Equal(ActionResult.Success, CustomActions.RemoveCURegKeysAtUninstall(session));
                Assert.Null(Registry.CurrentUser.OpenSubKey(versionKey + @"\Settings\CloudStorage"));
                Assert.NotNull(Registry.CurrentUser.OpenSubKey(versionKey + @"\Settings"));

                Assert.Equal(ActionResult.Success, CustomActions.RemoveCURegKeysAtUninstall(session));
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(versionKey, false);
            }
        }

        [Fact]
        public void ClosePrompt_FilesInUse_EndsTheRunningProcess()
        {
            // A copy of sleep under a name of its own, so that no other process matches.
            string dir = Path.Combine(Path.GetTempPath(), "closeprompt-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string tool = Path.Combine(dir, "wvclosetest");
            File.Copy("/bin/sleep", tool);
            Process.Start("chmod", $"+x \"{tool}\"").WaitForExit();
            // The copy sleeps 60 seconds, so it is still running when ClosePrompt looks for it by
            // name.
            using (var process = Process.Start(tool, "60"))
            {
                try
                {
                    // The additional process properties name the copied tool. The log lines
                    // checked below show that ClosePrompt reports it as in use and kills it
                    // because it has no window.
                    var session = NewSession("UILevel=5", "ProductName=Pro", "AdditionalCloseProcess=wvclosetest",
                        "AdditionalCloseProcessName=Close Test", "OFFICEADDINS=0");

                    var result = CustomActions.ClosePrompt(session);

                    // The session log becomes the failure message, so a failed run shows what the
                    // action did.
                    Assert.True(result == ActionResult.Success, string.Join("\n", session.LogLines));

                    // The copy was told to sleep 60 seconds, so exiting within 5 shows that the
                    // action ended it.
                    Assert.True(process.WaitForExit(5000));
                    Assert.Contains(session.LogLines, l => l.StartsWith("Message FilesInUse: wvclosetest, Close Test"));
                    Assert.Contains("CA ClosePrompt: Killing windowless process: wvclosetest", session.LogLines);
                }
                finally
                {
                    // If the action did not end the process, it is killed here before its folder
                    // is removed.
                    if (!process.HasExited)
                        process.Kill();
                    Directory.Delete(dir, true);
                }
            }
        }

        [Fact]
        public void WindowsOnlyActions_GiveTheirResultOnThisMachine()
        {
            string appPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\Winword.exe";
            string dependents = @"SOFTWARE\Classes\Installer\Dependencies\{UPGRADE-TEST}\Dependents";
            try
            {
                // The App Paths default value points at /bin/sh, a file that exists here, so the
                // path lookup succeeds.
                Registry.LocalMachine.CreateSubKey(appPath).SetValue("", "/bin/sh");
                // A single empty subkey under Dependents is all FindBurnInstaller needs to return
                // its name as BurnInstallerGUID.
                Registry.LocalMachine.CreateSubKey(dependents + @"\{bundle-test}").Dispose();

                // Word's path is found; GetBinaryType is a Windows call that fails here and is logged.
                var office = NewSession();
                Assert.Equal(ActionResult.Success, CustomActions.GetOfficeBinaryType(office));
                Assert.Contains("CA GetOfficeBinaryType: path to Office: /bin/sh", office.LogLines);
                Assert.Contains(office.LogLines, l => l.StartsWith("CA GetOfficeBinaryType: Exception:"));
                // After the logged exception the binary-type property stays empty and the action
                // still reports success.
                Assert.Equal("", office["WORDEXE"]);

                var burn = NewSession("WIX_UPGRADE_DETECTED={UPGRADE-TEST}");
                Assert.Equal(ActionResult.Success, CustomActions.FindBurnInstaller(burn));
                Assert.Equal("{bundle-test}", burn["BurnInstallerGUID"]);
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(appPath, false);
                Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Classes\Installer\Dependencies\{UPGRADE-TEST}", false);
            }
        }

        [Fact]
        public void ShellExtension_MovedToCommonFiles_ThenRemoved()
        {
            // The trailing slash lets the test join folder and file name by plain concatenation,
            // as the next line does.
            string installDir = Path.Combine(Path.GetTempPath(), "shellext-" + Guid.NewGuid().ToString("N")) + "/";
            Directory.CreateDirectory(installDir);
            File.WriteAllText(installDir + "Welvitor.Pro.ShellExtension.Shim.dll", "shim");
            // Common Files is empty under Mono, so the folder is the code's "\Welvitor\" itself.
            string shim = Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles) + @"\Welvitor\Welvitor.Pro.ShellExtension.Shim.dll";
            try
            {
                var move = NewSession("CustomActionData=INSTALLDIRECTORY=" + installDir);
                Assert.Equal(ActionResult.Success, CustomActions.MoveShellExtensionToCommonFiles(move));
                Assert.Equal("shim", File.ReadAllText(shim));

                var remove = NewSession();
                Assert.Equal(ActionResult.Success, CustomActions.RemoveShellExtensionFromCommonFiles(remove));
                Assert.False(File.Exists(shim));
                // Removal takes away the emptied folder as well as the file.
                Assert.False(Directory.Exists(Path.GetDirectoryName(shim)));
                Assert.Contains("Trying to delete file: " + shim, remove.LogLines);
            }
            finally
            {
                Directory.Delete(installDir, true);
            }
        }

        [Fact]
        public void RegistryWOW6432_ReadsBothViews()
        {
            string key = @"SOFTWARE\WelvitorRegistryTest";
            try
            {
                // One value under HKLM is read through both the 64-bit and the 32-bit reader,
                // which must return the same text here. A missing subkey gives null.
                Registry.LocalMachine.CreateSubKey(key).SetValue("Path", "C:\\x");

                Assert.Equal("C:\\x", RegistryWOW6432.GetRegKey64(RegHive.HKEY_LOCAL_MACHINE, key, "Path"));
                Assert.Equal("C:\\x", RegistryWOW6432.GetRegKey32(RegHive.HKEY_LOCAL_MACHINE, key, "Path"));
                Assert.Null(RegistryWOW6432.GetRegKey64(RegHive.HKEY_LOCAL_MACHINE, key + @"\Missing", "Path"));
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(key, false);
            }
        }
    }
}
