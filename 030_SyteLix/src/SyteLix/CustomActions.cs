/*
 * Windows Installer custom actions for a PDF application's setup; each takes the installer
 * Session, reads and writes its properties, logs to it and returns an ActionResult. Some actions
 * move the shell-extension shim into a Common Files subfolder, migrate or delete per-user registry
 * settings, find a chained bootstrapper's dependency key, detect Word's bitness or turn the chosen
 * language into preference properties. ClosePrompt builds a list of ProcessToKill entries from
 * session properties and hands it to PromptCloseApplication. That class matches the list against
 * running processes and then either shows the FilesInUse dialog and shuts the processes down, or,
 * in a UI-less run, keeps prompting until the mandatory ones have exited. GetSysLocale maps the
 * system LCID to a locale string.
 */
using System;
using System.IO;
using Microsoft.Win32;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Principal;
using Microsoft.Deployment.WindowsInstaller;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using SyteLix;

namespace SyteLix
{
    /// <summary>
    /// The [CustomAction] methods here report their outcome as ActionResult; most wrap their work
    /// in a catch-all that logs the exception and returns Failure or, in some actions, Success, so
    /// setup decides what to do from the result rather than from a thrown exception.
    /// </summary>
    public class CustomActions
    {

        //Determines the target architecture for a given binary
        public const int SCS_32BIT_BINARY = 0; // A 32-bit Windows-based application
        /// <summary>
        /// Only this value is compared against GetBinaryType's output; any other successful result
        /// is treated as 32-bit by GetOfficeBinaryType.
        /// </summary>
        public const int SCS_64BIT_BINARY = 6; // A 64-bit Windows-based application

        /// Get the BinaryType of a binary application
        /// The file, whose type to get
        /// File type of the targetPath
        /// True, if API call is successfull
        [DllImport("kernel32.dll")]
        public static extern bool GetBinaryType(string lpApplicationName,out uint lpBinaryType);

		/// <summary>
		/// A second shim name that both shim actions delete alongside shellDllFile, from the same
		/// Common Files subfolder.
		/// </summary>
		private static string oldShellDllFile = "WelvitorProShellExtensionShim.dll";
        /// <summary>
        /// With MAJOR at 14 this resolves to "Welvitor.Pro.ShellExtension.Shim.dll". The same name
        /// serves as the copy source in the install directory and as the target in Common Files.
        /// </summary>
        private static string shellDllFile = WelvitorVersion.MAJOR < 14 ? "WelvitorPro.Shell.Shim.dll" : "Welvitor.Pro.ShellExtension.Shim.dll";
        /// <summary>
        /// The leading and trailing backslashes let callers put it directly between the Common
        /// Files path and a file name; with MAJOR 14 the shim lands in
        /// &lt;CommonProgramFiles&gt;\Welvitor\.
        /// </summary>
        private static string welvitorCommonSubFolder = WelvitorVersion.MAJOR < 14 ? @"\Welvitor Pro\" : @"\Welvitor\";

        /// <summary>
        /// Used only to build a log line: the result is "with" or "without" depending on
        /// IsInRole(Administrator), and any failure getting the identity gives a fixed message
        /// instead of throwing.
        /// </summary>
        private static string isElevatedMessage()
        {
            try
            {
                using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
                {
                    WindowsPrincipal principal = new WindowsPrincipal(identity);
                    bool elevated = principal.IsInRole(WindowsBuiltInRole.Administrator);
                    return "Running " + (elevated ? "with" : "without") + " elevated permissions.";
                }
            }
            catch (Exception)
            {
                return "Could not determine if permissions are elevated.";
            }
        }

        /// <summary>
        /// Builds the candidate list in a fixed order: the Office apps (only when OFFICEADDINS is
        /// "1"), the application's own executable as mandatory, the hang-detection tool as
        /// mandatory and silent, then the extra entries from session properties. It then wraps the
        /// list with the session and the bootstrapper flag.
        /// </summary>
        private static PromptCloseApplication setupPromptCloseAllInstalledApps(Session session)
        {
            string appFolder = session["APPLICATIONFOLDER"];
            string productName = session["ProductName"];
            // The two comma lists are paired by index: "a,b" with "A,B" gives a→A and b→B. An
            // empty property still splits into one empty entry, so two empty properties pass the
            // length check below and add one entry with empty names.
            string[] closeProcesses = session["AdditionalCloseProcess"].Split(',');
            string[] closeProcessesNames = session["AdditionalCloseProcessName"].Split(',');
            string isBootstrapperSetup = session["IS_BOOTSTRAPPER_SETUP"];
            // Convert.ToInt32 throws on a non-numeric value, and the catch in ClosePrompt turns
            // that into Failure.
            int uiLevel = Convert.ToInt32(session["UILevel"]);

            // Mismatched counts stop the setup before any process is listed; for example "a,b"
            // against "A" is logged here.
            if (closeProcesses.Length != closeProcessesNames.Length)
            {
                session.Log("CA ClosePrompt: Please check that property 'AdditionalCloseProcess' and 'AdditionalCloseProcessName' exist and have same number of items.");
                return null;
            }
            
            List<ProcessToKill> procsToKill = new List<ProcessToKill>();
            string officeaddins = session["OFFICEADDINS"];
            if (officeaddins == "1")
            {
                // Words  (all versions)
                procsToKill.Add(new ProcessToKill() { ProcessName = "WINWORD", DisplayName = "Microsoft Word" });

                // Outlook (all versions)
                procsToKill.Add(new ProcessToKill() { ProcessName = "OUTLOOK", DisplayName = "Microsoft Outlook" });

                // Excel(all versions)
                procsToKill.Add(new ProcessToKill() { ProcessName = "EXCEL", DisplayName = "Microsoft Excel" });

                // PowerPoint (all versions)
                procsToKill.Add(new ProcessToKill() { ProcessName = "POWERPNT", DisplayName = "Microsoft PowerPoint" });
            }

            // Welvitor itself
            procsToKill.Add(new ProcessToKill() { ProcessName = WelvitorCommonNameConstants.APP_EXE_NAME, DisplayName = productName,
                                                  MustClose = true });

            // Hang detection tool
            procsToKill.Add(new ProcessToKill() { ProcessName = "BugSplatHD64", DisplayName = "Hang detection module - BugSplatHD",
                                                  SilentClose = true, MustClose = true });

            // Extra entries are always optional and shown in the dialog, because SilentClose and
            // MustClose keep their false defaults.
            for (int j = 0; j < closeProcesses.Length; j++)
            {
                procsToKill.Add(new ProcessToKill() { ProcessName = closeProcesses[j], DisplayName = closeProcessesNames[j] });
            }

            // Count() is LINQ over the string's characters, so any non-empty IS_BOOTSTRAPPER_SETUP
            // counts. Together with UILevel 2 (no UI) this marks a bootstrapper-chained run, and
            // that later forces the dialog path even though the installer's own UI level is none.
            bool isBootstrapChainedInstall = isBootstrapperSetup != null && isBootstrapperSetup.Count() > 0 && uiLevel == 2;
            return new PromptCloseApplication(session, isBootstrapChainedInstall, procsToKill);
        }

        /// <summary>
        /// The old shim is deleted first and its result ignored, so the returned result reflects
        /// only the current shim name.
        /// </summary>
        [CustomAction]
        public static ActionResult RemoveShellExtensionFromCommonFiles(Session session)
        {
            session.Log("CA RemoveShellExtensionFromCommonFiles: Begin");
            session.Log(isElevatedMessage());

            RemoveExistingShim(session, oldShellDllFile);

            return RemoveExistingShim(session, shellDllFile);

        }

        /// <summary>
        /// Removals come first because File.Copy in CopyNewShim does not overwrite and would fail
        /// if the target already existed. Their results are ignored, and only the copy decides the
        /// outcome.
        /// </summary>
        [CustomAction]
        public static ActionResult MoveShellExtensionToCommonFiles(Session session)
        {
            session.Log("CA MoveShellExtensionToCommonFiles: Begin");
            session.Log(isElevatedMessage());

            RemoveExistingShim(session, oldShellDllFile);
            RemoveExistingShim(session, shellDllFile);
            return CopyNewShim(session);
        }

        /// <summary>
        /// Deletes one shim through LockedFileDeleter, then removes the shared subfolder with a
        /// non-recursive Directory.Delete, which throws if anything else is still in it. That or
        /// any other exception is logged and becomes Failure. When the first of two back-to-back
        /// calls empties and removes the folder, the second one skips the directory step.
        /// </summary>
        private static ActionResult RemoveExistingShim(Session session, string shimFilename)
        {
            try
            {
                //#determine Common Apps Programs folders path
                string cAPath = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles);

                string shellDirectory = cAPath + welvitorCommonSubFolder;
                string shimPath = shellDirectory + shimFilename;
                session.Log("Removing the old shim from: " + shimPath);

                var deleter = new LockedFileDeleter(session);
                deleter.DeleteFile(shimPath);

                // The Exists check keeps a folder that is already gone from throwing, for example
                // on the second of two consecutive removals.
                if(System.IO.Directory.Exists(shellDirectory))
                {
                    session.Log("Deleting the directory: " + shellDirectory);
                    Directory.Delete(shellDirectory);
                }

                return ActionResult.Success;
            }
            catch (Exception ex)
            {
                session.Log("Exception removing old shell shim: " + ex.Message);
                return ActionResult.Failure;
            }

        }

        /// <summary>
        /// The source directory comes from CustomActionData rather than a normal property, so the
        /// action must run with INSTALLDIRECTORY passed in its data. The value is concatenated
        /// directly, so it must end with a separator: "C:\App\" plus the name works, "C:\App" does
        /// not.
        /// </summary>
        private static ActionResult CopyNewShim(Session session)
        {
            try
            {
                session.Log("Move the installed shim to Common Files.");
                //#determine Common Apps Programs folders path
                string cAPath = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles);

                string shellDirectory = cAPath + welvitorCommonSubFolder;
                session.Log("Creating folder: " + shellDirectory);

                // CreateDirectory succeeds when the folder already exists; it is needed because
                // RemoveExistingShim may just have deleted it.
                System.IO.Directory.CreateDirectory(shellDirectory);

                string sourceFilename = session.CustomActionData["INSTALLDIRECTORY"] + shellDllFile;
                string targetFilename = shellDirectory + shellDllFile;

                session.Log("Moving " + sourceFilename + " to " + targetFilename);
                // Despite the log wording, the source file stays in place. File.Copy without
                // overwrite throws if the target exists, and the catch reports that as Failure.
                File.Copy(sourceFilename, targetFilename);

                return ActionResult.Success;
            }
            catch (Exception ex)
            {
                session.Log("CA MoveShellExtensionToCommonFiles: Exception:" + ex.Message);
                return ActionResult.Failure;
            }
        }

        /// <summary>
        /// Splits the AGREEMENT_MSG_BEGIN text at the "[License_URL]" marker into two properties:
        /// "Read [License_URL] now" gives BEGIN "Read " and END " now". Without a marker, BEGIN is
        /// written back unchanged and END keeps its old value; any text after a second marker is
        /// dropped.
        /// </summary>
        [CustomAction]
        public static ActionResult DefineAgreement(Session session)
        {
            // Split with a string separator takes an array of strings, hence the one-element
            // array.
            var agreementMessageSeparator = new[] { "[License_URL]" };
            var agreementMessage = session["AGREEMENT_MSG_BEGIN"];
            string[] agreementMessageParts = agreementMessage.Split(agreementMessageSeparator, StringSplitOptions.None);
            // Slot 0 always exists, since Split returns at least one piece, even for an empty
            // string; a marker at the very start gives an empty BEGIN.
            session["AGREEMENT_MSG_BEGIN"] = agreementMessageParts[0];
            if (agreementMessageParts.Length > 1)
            {
                session.Log("agreementMessageParts[1]: " + agreementMessageParts[1]);
                session["AGREEMENT_MSG_END"] = agreementMessageParts[1];
            }
            return ActionResult.Success;
        }


        /// <summary>
        /// Entry point for closing processes: it returns whatever OverseeProcessesNeedClosing
        /// decides, and any exception from the setup or from the prompting loops becomes Failure.
        /// </summary>
        [CustomAction]
        public static ActionResult ClosePrompt(Session session)
        {
            session.Log("CA ClosePrompt: Begin");

            try 
            {
                var promptCloseApplication = setupPromptCloseAllInstalledApps(session);

                var result = promptCloseApplication.OverseeProcessesNeedClosing();

                session.Log("CA ClosePrompt: End");

                return result;
            }
            catch (Exception e)
            {
                session.Log("CA ClosePrompt: Exception:" + e.Message);
                return ActionResult.Failure;
            }
        }

        /// <summary>
        /// Looks up the HKLM dependency key for the WIX_UPGRADE_DETECTED value and stores the first
        /// dependent's subkey name in BurnInstallerGUID. When WIX_UPGRADE_DETECTED is null or
        /// empty, the property keeps its incoming value and the result is Success.
        /// </summary>
        [CustomAction]
        public static ActionResult FindBurnInstaller(Session session)
        {
            session.Log("CA FindBurnInstaller: Begin");

            try
            {
				string WixUpgradeDetected = session["WIX_UPGRADE_DETECTED"];     
				session.Log("CA FindBurnInstaller: Wix_Upgrade_Detected" + WixUpgradeDetected);
				string burnInstallerGUID = session["BurnInstallerGUID"];
				session.Log("CA FindBurnInstaller: BurnInstallerGUID:" + burnInstallerGUID);           

                if ((WixUpgradeDetected != "") && (WixUpgradeDetected != null))
                {
                           session.Log("CA FindBurnInstaller: Wix_Upgrade_Detected");

                           RegistryKey localKey = Registry.LocalMachine;
                        // Any failure opening or reading the key is logged and still gives
                        // Success, leaving BurnInstallerGUID unchanged.
                        try
                        {
                            RegistryKey rk = localKey.OpenSubKey(@"SOFTWARE\Classes\Installer\Dependencies\" + WixUpgradeDetected + @"\Dependents");
                            var subkeyNames = rk.GetSubKeyNames();

                            if (subkeyNames.Length == 0)
                                session.Log("CA RemoveBurnInstaller: GUID=0");
                            else
                            {
                                // With several dependents, only the first name that GetSubKeyNames
                                // returns is kept; the number found is logged.
                                session["BurnInstallerGUID"] = subkeyNames[0];
                                if (subkeyNames.Length == 1)
                                    session.Log("CA RemoveBurnInstaller: GUID=1");
                                else
                                    session.Log("CA RemoveBurnInstaller: GUID=" + subkeyNames.Length);
                            }

                        }
                        catch (Exception e)
                        {
                            session.Log("CA FindBurnInstaller: Can't find registry key - Exception:" + e.ToString()); 
                            return ActionResult.Success;  
                        }
                }      
                                
                return ActionResult.Success;
            }
            catch (Exception e)
            {
                session.Log("CA FindBurnInstaller: Exception:" + e.ToString());
                return ActionResult.Failure;
            }
        }

        /// <summary>
        /// Removes only the CloudStorage subtree for the current MAJOR_VERSION. A missing key is
        /// ignored and yields Success.
        /// </summary>
        [CustomAction]
        public static ActionResult RemoveCURegKeysAtUninstall(Session session)
        {
            session.Log("CA RemoveCURegKeysAtUninstall: Begin");
            var appVersion = session["MAJOR_VERSION"];
            // MAJOR_VERSION is used as given, so "14" gives HKCU\Software\Welvitor\PDF
            // Pro\14\Settings\CloudStorage; this action always uses the "PDF Pro" branch, whatever
            // the version.
            var softwareRegKey = @"Software\Welvitor\PDF Pro\" + appVersion + @"\Settings\CloudStorage";
            session.Log(softwareRegKey);   

            try
            {
                // CurrentUser is the hive of the account running the custom action.
                Registry.CurrentUser.DeleteSubKeyTree(softwareRegKey, false);
                session.Log("CA RemoveCURegKeysAtUninstall: Remove HKCU\\" + softwareRegKey);
            }
            catch (Exception e)
            {
                session.Log("CA RemoveCURegKeysAtUninstall: Exception:" + e.Message);
                return ActionResult.Failure;
            }
            
            return ActionResult.Success;
        }

        /// <summary>
        /// Renames the misspelled "HihglightAnnots" subkey to "HighlightAnnots" under HKCU by
        /// copying its values and deleting the source. Running it again changes nothing new: once
        /// the destination exists, a later run only removes any leftover source key.
        /// </summary>
        [CustomAction]
        public static ActionResult MigrateMisspelledRegistryField(Session session)
        {
            session.Log("CA MigrateMisspelledRegistryField: Begin");
            // Trimming '#' makes "#14" and "14" both parse to 14. Anything that is not a plain
            // integer, such as "14.43", fails int.Parse and skips the migration with Success.
            var appVersion = session["APPLICATION_VERSION"].Trim('#');
            int majorVersion;
            try
            {
                majorVersion = int.Parse(appVersion);
            }
            catch(Exception e)
            {
                session.Log(e.Message);
                session.Log("CA MigrateMisspelledRegistryField: Couldn't parse major version number, migration will be skipped." + e.Message);
                return ActionResult.Success;
            }

            var oldSoftwareRegKey = @"Software\Welvitor\Pro\";
            var newSoftwareRegKey = @"Software\Welvitor\PDF Pro\";
            // Versions 13 and below stored settings under "Pro"; later versions use "PDF Pro". For
            // example, 13 maps to Software\Welvitor\Pro\13\...
            var majorVersionAbsoluteKey = majorVersion <= 13 ? oldSoftwareRegKey : newSoftwareRegKey;
            // For 14 this gives Software\Welvitor\PDF Pro\14\Settings\Preferences\MarkupAnnots;
            // the trimmed string, not the parsed number, goes into the path.
            var markupAnnotRegistryPath = majorVersionAbsoluteKey + appVersion + @"\Settings\Preferences\MarkupAnnots";
            var registrySourceNodeName = "HihglightAnnots";
            var registryDestinationNodeName = "HighlightAnnots";

            try
            {
                // The key is opened writable because subkeys are created and deleted under it; a
                // null result means the path is absent, and that counts as nothing to migrate.
                using (RegistryKey rkMarkupAnnots = Registry.CurrentUser.OpenSubKey(markupAnnotRegistryPath, true))
                {
                    if (rkMarkupAnnots == null)
                    {
                        session.Log("CA MigrateMisspelledRegistryField: Couldn't acquire rkMarkupAnnots, migration will be skipped.");
                        return ActionResult.Success;
                    }
                    var allMarkupAnnotsNodes = rkMarkupAnnots.GetSubKeyNames();
                    // GetSubKeyNames lists only direct children, and Contains compares exact,
                    // case-sensitive strings.
                    var isAlreadyMoved = allMarkupAnnotsNodes.Contains(registryDestinationNodeName);
                    // If both keys exist, the destination wins and the source is dropped without
                    // copying, so values already under HighlightAnnots are never overwritten.
                    if (isAlreadyMoved)
                    {
                        //We move the key/values only one time.
                        if(allMarkupAnnotsNodes.Contains(registrySourceNodeName))
                        {
                            rkMarkupAnnots.DeleteSubKey(registrySourceNodeName);
                        }
                        session.Log("CA MigrateMisspelledRegistryField: Keys are already moved.");
                        return ActionResult.Success;
                    }
                    using (RegistryKey rkSourceKey = rkMarkupAnnots.OpenSubKey(registrySourceNodeName))
                    {
                        if (rkSourceKey == null)
                        {
                            session.Log("CA MigrateMisspelledRegistryField: Keys not found, default values will be used");
                            return ActionResult.Success;
                        }
                        using (RegistryKey rkDestinationKey = rkMarkupAnnots.CreateSubKey(registryDestinationNodeName))
                        {
                            session.Log("CA MigrateMisspelledRegistryField: Moving registry values HihglightAnnots to HighlightAnnots");
                            // Each value is copied with its original RegistryValueKind, so a DWORD
                            // stays a DWORD and a string stays a string. Only the source key's
                            // values are copied, not its child keys.
                            foreach (string settingName in rkSourceKey.GetValueNames())
                            {
                                RegistryValueKind kind = rkSourceKey.GetValueKind(settingName);
                                object value = rkSourceKey.GetValue(settingName);
                                rkDestinationKey.SetValue(settingName, value, kind);
                            }
                            // DeleteSubKey is non-recursive and throws if the source has child
                            // keys; the catch turns that into Failure.
                            rkMarkupAnnots.DeleteSubKey(registrySourceNodeName);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                session.Log("CA MigrateMisspelledRegistryField: Exception:" + e.Message);
                return ActionResult.Failure;
            }
            return ActionResult.Success;
        }

        /// <summary>
        /// Finds Word's executable through the App Paths default value, trying the 64-bit registry
        /// view first and then the 32-bit one. It sets WORDEXE and one of WORDEXE_X64 or
        /// WORDEXE_X86 from GetBinaryType. It returns Success on every path, including exceptions,
        /// so when Word is absent the properties are simply left unset.
        /// </summary>
        [CustomAction]
        public static ActionResult GetOfficeBinaryType(Session session)
        {
            session.Log("CA GetOfficeBinaryType: Begin");
            try
            {
                string path = Read64bitRegistryFrom32bitApp.RegistryWOW6432.GetRegKey64(Read64bitRegistryFrom32bitApp.RegHive.HKEY_LOCAL_MACHINE, @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\Winword.exe", "");
                // The fallback runs when the 64-bit value is empty or names a file that does not
                // exist. The 32-bit value is not checked for existence, so a path to a missing
                // file reaches GetBinaryType, which returns false, and is logged as an API
                // failure.
                if (string.IsNullOrEmpty(path) || (System.IO.File.Exists(path) == false))
                {
                    path = Read64bitRegistryFrom32bitApp.RegistryWOW6432.GetRegKey32(Read64bitRegistryFrom32bitApp.RegHive.HKEY_LOCAL_MACHINE, @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\Winword.exe", "");
                }

                if (!string.IsNullOrEmpty(path))
                {
                   session.Log("CA GetOfficeBinaryType: path to Office: " + path);
                   uint BinaryType = uint.MaxValue;
                   if (GetBinaryType(path, out BinaryType))
                   {
                        session["WORDEXE"] = @"1";
                        // Any successful type other than 6 counts as x86, including values that
                        // match neither constant above.
                        if (BinaryType == SCS_64BIT_BINARY)
                        {
                            session["WORDEXE_X64"] = @"1";
                            session.Log("CA GetOfficeBinaryType: x64");
                        }
                        else
                        {
                            session["WORDEXE_X86"] = @"1";
                            session.Log("CA GetOfficeBinaryType: x86");
                        }
                   }
                   else
                   {
                       session.Log("CA GetOfficeBinaryType: API function GetBinaryType failed");
                   }
                }
                else
                {
                   session.Log("CA GetOfficeBinaryType: Cannot find office path");
                }

                return ActionResult.Success;
            }
            catch (Exception e)
            {
                session.Log("CA GetOfficeBinaryType: Exception:" + e.ToString());
                return ActionResult.Success;
            }
        }

        /// <summary>
        /// Turns APPLICATION_LANGUAGE into SPELLCHECK_LANGUAGE with a "/t" prefix: "select" gives
        /// just "/t", and "de-DE" gives "/t de_DE", the same underscore form that GetSysLocale
        /// returns. An empty or missing language sets nothing and returns Failure.
        /// </summary>
        [CustomAction]
        public static ActionResult SetSpellCheckLanguage(Session session)
        {
            var languageSelected = session["APPLICATION_LANGUAGE"];
            session.Log("CA SetSpellCheckLanguage: /t Application language is: " + languageSelected);

            // get the preference property
            if (!string.IsNullOrEmpty(languageSelected))
            {
                //Check if default option for spellcheck language selection in set to "select" from dropdown list and set value accordingly
                if (languageSelected == "select")
                {
                    session["SPELLCHECK_LANGUAGE"] = "/t";
                    return ActionResult.Success;
                }
                else
                {
                    // Only hyphens become underscores; case and all other characters pass through
                    // unchanged.
                    session["SPELLCHECK_LANGUAGE"] = "/t " + languageSelected.Replace('-', '_');
                    return ActionResult.Success;
                }
            }

            return ActionResult.Failure;
        }

        /// <summary>
        /// Sets three preference properties by language. Each listed culture gets fixed values, and
        /// any other non-empty value takes the default branch, so "ja-JP" receives the same values
        /// as en-US. An empty language sets nothing and returns Failure.
        /// </summary>
        [CustomAction]
        public static ActionResult SetLanguageSpecificPreferences(Session session)
        {
            var languageSelected = session["APPLICATION_LANGUAGE"];
            session.Log("CA SetLanguageSpecificPreferences: /t Application language is: " + languageSelected);

            // Set different values for Property depending on 'Application Language' selected
            if (!string.IsNullOrEmpty(languageSelected))
            {
                // Matching is exact and case-sensitive, so "de-de" falls to the default branch.
                switch (languageSelected)
                {
                    case "de-DE":
                        {
                            //Set the default unit for OCR
                            session["PREFS_OCR_DEFAULT_UNITS"] = "/i 0";
                            //Set the default OCR language
                            session["PREFS_OCR_LANGUAGE"] = "/i 1";
                            //Set the default zoom %
                            session["PREFS_GENEAL_DEFAULT_ZOOM"] = "/t Tatsächliche Größe";
                            break;
                        }
                    case "es-ES":
                        {
                            session["PREFS_OCR_DEFAULT_UNITS"] = "/i 0";
                            session["PREFS_OCR_LANGUAGE"] = "/i 3";
                            session["PREFS_GENEAL_DEFAULT_ZOOM"] = "/t Tamaño real";
                            break;
                        }
                    case "fr-FR":
                        {
                            session["PREFS_OCR_DEFAULT_UNITS"] = "/i 0";
                            session["PREFS_OCR_LANGUAGE"] = "/i 2";
                            session["PREFS_GENEAL_DEFAULT_ZOOM"] = "/t Taille réelle";
                            break;
                        }
                    case "it-IT":
                        {
                            session["PREFS_OCR_DEFAULT_UNITS"] = "/i 0";
                            session["PREFS_OCR_LANGUAGE"] = "/i 4";
                            session["PREFS_GENEAL_DEFAULT_ZOOM"] = "/t Dimensioni effettive";
                            break;
                        }
                    case "nl-NL":
                        {
                            session["PREFS_OCR_DEFAULT_UNITS"] = "/i 0";
                            session["PREFS_OCR_LANGUAGE"] = "/i 9";
                            session["PREFS_GENEAL_DEFAULT_ZOOM"] = "/t Ware grootte";
                            break;
                        }
                    default:
                        {
                            // Default language is en-US
                            session["PREFS_OCR_DEFAULT_UNITS"] = "/i 3";
                            session["PREFS_OCR_LANGUAGE"] = "/i 0";
                            session["PREFS_GENEAL_DEFAULT_ZOOM"] = "/t Actual Size";
                            break;
                        }
                }
                return ActionResult.Success;
            }

            return ActionResult.Failure;
        }
	}

        /// <summary>
        /// One candidate process. ProcessName is compared exactly, and case-sensitively, with
        /// Process.ProcessName, which has no extension. DisplayName is the text the user sees, and
        /// Process is filled in by each gathering pass.
        /// </summary>
        public class ProcessToKill
        {
            public string ProcessName;
            public string DisplayName;
            /// <summary>
            /// SilentClose entries are left out of the FilesInUse list but are still shut down with
            /// the others.
            /// </summary>
            public bool SilentClose = false;
            /// <summary>
            /// A MustClose entry that cannot be closed fails the whole shutdown; it is also the
            /// only kind the UI-less path waits for.
            /// </summary>
            public bool MustClose = false;
            /// <summary>
            /// Overwritten by every GatherRunningProcessesToClose pass that finds the name. Entries
            /// not found keep whatever an earlier pass stored, but are not returned.
            /// </summary>
            public Process Process;

        }

    /// <summary>
    /// Holds the candidate list and decides how matching processes get closed. A UI-less run
    /// without a bootstrapper waits, through Retry/Cancel prompts, for the mandatory processes to
    /// exit. Otherwise the FilesInUse dialog is shown and the processes are then asked to close or
    /// are killed. Entries are shared objects whose Process field is refreshed on each scan.
    /// </summary>
    public class PromptCloseApplication
    {

        private List<ProcessToKill> _processesToKill;
        private Session _lSession;
        /// <summary>
        /// True for a bootstrapper-chained run with UILevel 2; it forces the dialog path in
        /// OverseeProcessesNeedClosing.
        /// </summary>
        bool isBootstrapperRun = false;

        public PromptCloseApplication(Session session, bool bootstrapperRun, List<ProcessToKill> processesToKill)
        {
            _lSession = session;
            isBootstrapperRun = bootstrapperRun;
            _processesToKill = processesToKill;
        }
        

        private MessageResult PromptInfoBoxAboutClosingProgram(string name)
        {
            Record record = new Record()
            {
                FormatString = "The following application needs to be closed for setup to continue:\n" + name
            };
            // Error combined with the RetryCancel buttons gives a two-button box; callers treat
            // any answer other than Retry as giving up.
            return _lSession.Message(InstallMessage.Error | (InstallMessage)MessageButtons.RetryCancel, record);
        }

        private MessageResult PromptInfoBoxAboutClosingMultiplePrograms(IEnumerable<string> names)
        {
            Record record = new Record()
            {
                FormatString = "The following application(s) need to be closed for setup to continue:" + "\n" + string.Join("\n", names)
            };
            return _lSession.Message(InstallMessage.Error | (InstallMessage)MessageButtons.RetryCancel, record);
        }

        /// <summary>
        /// Closes one process. A windowed process gets CloseMainWindow and is then waited on in
        /// 3-second slices, with a Retry/Cancel prompt after each slice that ends with it still
        /// running. A windowless process is killed and given one 3-second wait. The result is
        /// Failure on Cancel or if the killed process is still there.
        /// </summary>
        private ActionResult RequestGracefulShutdown(ProcessToKill p)
        {
            _lSession.Log("CA ClosePrompt: Requesting process to gracefully shut down: " + p.ProcessName);
            int close_timeout = 3000; // milliseconds

            // A zero timeout only tests for exit, so a process that quit since the scan counts as
            // closed.
            if (p.Process.WaitForExit(0))
            {
                _lSession.Log("CA ClosePrompt: Process has already exitted : " + p.ProcessName);
                return ActionResult.Success;
            }

            try
            {
                if (p.Process.MainWindowHandle != IntPtr.Zero)
                {
                    p.Process.CloseMainWindow();

                    // Each Retry waits another 3000 ms before asking again, so the user can keep
                    // waiting as long as needed; Cancel or any other answer ends in Failure.
                    while (p.Process.WaitForExit(close_timeout) == false)
                    {
                        var result = PromptInfoBoxAboutClosingProgram(p.DisplayName);
                        _lSession.Log("CA ClosePrompt: Shutdown reminder result : " + result.ToString());
                        if (result != MessageResult.Retry)
                        {
                            _lSession.Log("CA ClosePrompt: User requested to ignore: " + p.ProcessName);
                            return ActionResult.Failure;
                        }
                    }
                }
                else
                {
                    _lSession.Log("CA ClosePrompt: Killing windowless process: " + p.ProcessName);
                    p.Process.Kill();
                    if (p.Process.WaitForExit(close_timeout) == false)
                    {
                        _lSession.Log("CA ClosePrompt: Process did not die: " + p.ProcessName);
                        return ActionResult.Failure;
                    }
                }
            }
            catch (InvalidOperationException e)
            {
                // These calls throw InvalidOperationException once the process has exited, so this
                // case is logged and counted as Success.
                _lSession.Log("CA ClosePrompt: Process is already closing (exception: " + e + ")");
            }
            return ActionResult.Success;
        }

        /// <summary>
        /// Checks every running process against the candidate list and returns each matched entry
        /// once, in the order processes are enumerated rather than in list order. When several
        /// processes share a name, only the first one met is stored, so only that instance is
        /// closed later.
        /// </summary>
        private List<ProcessToKill> GatherRunningProcessesToClose()
        {
            List<ProcessToKill> procsToClose = new List<ProcessToKill>();
            Process[] procs = Process.GetProcesses();
            foreach (var p in procs)
            {
                // Mono reads the name only now: a process that exited since the list was taken is passed over.
                string processName;
                try { processName = p.ProcessName; } catch (InvalidOperationException) { continue; }
                foreach (var name in _processesToKill)
                {
                    if (processName == name.ProcessName)
                    {
                        // ProcessToKill has no Equals override, so Contains compares references
                        // and the check is per entry; two entries with the same ProcessName could
                        // both match.
                        if (!procsToClose.Contains(name))
                        {
                            name.Process = p;
                            procsToClose.Add(name);
                        }
                    }
                }
            }
            return procsToClose;
        }

        /// <summary>
        /// Returns null for an empty input, which the caller reads as nothing to show. Otherwise
        /// field 0 is left null and each process fills a pair of fields from index 1: two processes
        /// give [1]=name1, [2]=display1, [3]=name2, [4]=display2.
        /// </summary>
        private Record CreateFilesInUseRecord(IEnumerable<ProcessToKill> activeProcsToClose)
        {
            if (activeProcsToClose.Count() == 0)
                return null;

            Record record = new Record(activeProcsToClose.Count() * 2 + 1);
            record[0] = null;
            int i = 1;

            foreach (var p in activeProcsToClose)
            {
                _lSession.Log("CA ClosePrompt: Application(s) to close: " + p.ProcessName + " - " + p.DisplayName);
                record[i] = p.ProcessName;
                record[i + 1] = p.DisplayName;
                i += 2;
            }

            return record;
        }

        /// <summary>
        /// Rescans on every pass, so Retry reflects the processes the user has closed in the
        /// meantime. If only silent entries remain, the dialog is skipped and they are shut down
        /// directly. OK or None starts shutting down all scanned entries, Retry rescans, and any
        /// other answer or a cancel exception gives Failure.
        /// </summary>
        private ActionResult ShowFilesInUseDialog()
        {
            _lSession.Log("CA ClosePrompt: show FilesInUse dlg");
            try
            {
                var result = MessageResult.Retry;
                while (result == MessageResult.Retry)
                {
                    var procsToClose = GatherRunningProcessesToClose();

                    // Silent entries are filtered only out of the displayed record; procsToClose
                    // keeps them, so they are shut down too.
                    var record = CreateFilesInUseRecord(procsToClose.Where(proc => proc.SilentClose == false));
                    if (record == null)
                    {
                        return ShutDownProcesses(procsToClose);
                    }

                    result = _lSession.Message(InstallMessage.FilesInUse, record);
                    _lSession.Log("CA ClosePrompt: FilesInUse dlg (Ignore, Retry, OK) return: " + result.ToString());

                    if (result == MessageResult.OK || result == MessageResult.None)
                    {
                        return ShutDownProcesses(procsToClose);
                    }
                }
            }
            catch (InstallCanceledException e)
            {
                _lSession.Log("CA ClosePrompt: Installation canceled - Exception: " + e.Message);
            }
            return ActionResult.Failure;
        }

        /// <summary>
        /// Never closes anything itself: it only rescans and prompts until every MustClose process
        /// has exited. Optional processes are ignored, so a running Word on its own lets the
        /// install continue.
        /// </summary>
        public ActionResult HandleUILessProcessClosing(List<ProcessToKill> runningProcessesToClose)
        {
            _lSession.Log("CA ClosePrompt: Silent installation detected without Bootstrapper.");

            // Maintain a list of the mandatory shutdown apps only
            var mustCloseRunningApps = runningProcessesToClose.Where(item => item.MustClose).ToList();

            // If there are no mandatory apps running, we can continue
            if (mustCloseRunningApps.Count == 0)
            {
                _lSession.Log("CA ClosePrompt: Silent installation but no apps running that are mandatory to close. Skipping.");
                return ActionResult.Success;
            }

            // There are running apps, and UI is NOT available
            var result = MessageResult.Retry;
            while (result == MessageResult.Retry)
            {
                // Check running apps again, to make sure we have an upated list
                var procsToWatch = GatherRunningProcessesToClose().Where(item => item.MustClose).ToList();

                if (procsToWatch.Count == 0)
                {
                    // All apps to close are done closing
                    return ActionResult.Success;
                }

                // There are still apps that need to be closed, prompt again until Cancel is pressed
                var processesStillRunning = procsToWatch.Select(item => item.ProcessName).ToList();
                result = PromptInfoBoxAboutClosingMultiplePrograms(processesStillRunning);
            }

            // User chose to cancel. Display error message and stop.
            _lSession.Log("CA ClosePrompt: Silent installation but some apps are running that need to be closed. Aborting.");
            return ActionResult.Failure;

        }

        /// <summary>
        /// Works through the list in order and stops at the first MustClose failure, leaving later
        /// entries untouched; failures on optional entries are logged and skipped. An exception
        /// from any entry, mandatory or not, returns Failure at once.
        /// </summary>
        private ActionResult ShutDownProcesses(List<ProcessToKill> processes)
        {
            _lSession.Log("CA ClosePrompt: Shutting down processes");
            foreach (var p in processes)
            {
                try
                {
                    if (RequestGracefulShutdown(p) != ActionResult.Success)
                    {
                        _lSession.Log("CA ClosePrompt: Failed to gracefully shut down: " + p.ProcessName);
                        // Return failure only if required, otherwise ignore the non-gracefully closed process
                        if (p.MustClose)
                        {
                            return ActionResult.Failure;
                        }
                        else
                        {
                            _lSession.Log("CA ClosePrompt: Shutdown of this app is not mandatory, ignoring.");
                        }
                    }
                }
                catch (Exception e)
                {
                    _lSession.Log("CA ClosePrompt: Exception:" + e.ToString());
                    return ActionResult.Failure;
                }
            }
            return ActionResult.Success;
        }

        /// <summary>
        /// Takes one snapshot first, and with nothing running returns Success without reading
        /// UILevel. Otherwise uiLessRun is true when no bootstrapper is involved and UILevel is not
        /// 5 (full UI). UILevel 5 gives the dialog, UILevel 3 or 2 on their own give the silent
        /// path, and a bootstrapper run with UILevel 2 gives the dialog.
        /// </summary>
        public ActionResult OverseeProcessesNeedClosing()
        {
            _lSession.Log("CA ClosePrompt: OverseeProcessesNeedClosing started");
            var runningProcessesToClose = GatherRunningProcessesToClose();
            runningProcessesToClose.ForEach(p => _lSession.Log("CA ClosePrompt: Found running process: " + p.ProcessName));

            if (runningProcessesToClose.Count > 0)
            {
                var uiLevel = Convert.ToInt32(_lSession["UILevel"]);
                bool uiLessRun = !isBootstrapperRun && uiLevel != 5;
                if (uiLessRun)
                    return HandleUILessProcessClosing(runningProcessesToClose);
                else
                    return ShowFilesInUseDialog();
            }
            else
            {
                return ActionResult.Success;
            }
        }
    }

    /// <summary>
    /// Maps the system default LCID to an underscore-style locale string; any identifier not listed
    /// falls back to "en_US", and two different identifiers both map to "es_ES".
    /// </summary>
    public class GetSysLocale
    {
        [DllImport("kernel32.dll")]
        public static extern int GetSystemDefaultLCID();
        
        public static String getSystemLocale()
        {
            int i = GetSystemDefaultLCID();
            // The empty start value is always replaced, since the default branch also assigns.
            string myLocale = "";

            switch (i)
            {
                case 1033:
                    {
                        myLocale = "en_US";
                        break;
                    }
                case 1031:
                    {
                        myLocale = "de_DE";
                        break;
                    }
                case 1034:
                    {
                        myLocale = "es_ES";
                        break;
                    }
                case 3082:
                    {
                        myLocale = "es_ES";
                        break;
                    }
                case 1036:
                    {
                        myLocale = "fr_FR";
                        break;
                    }
                case 1043:
                    {
                        myLocale = "nl_NL";
                        break;
                    }
                case 1040:
                    {
                        myLocale = "it_IT";
                        break;
                    }
                case 1030:
                    {
                        myLocale = "da_DK";
                        break;
                    }
                case 1044:
                    {
                        myLocale = "nb_NO";
                        break;
                    }
                case 1046:
                    {
                        myLocale = "pt_BR";
                        break;
                    }
                case 1049:
                    {
                        myLocale = "ru_RU";
                        break;
                    }
                case 1053:
                    {
                        myLocale = "sv_SE";
                        break;
                    }
                case 1051:
                    {
                        myLocale = "sk_SK";
                        break;
                    }
                default:
                    {
                        // default english
                        myLocale = "en_US";
                        break;
                    }
            }

            return myLocale;
        }
    }
}
