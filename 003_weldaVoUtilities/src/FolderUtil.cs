/*
 * Resolves Windows known-folder paths through SHGetKnownFolderPath, picking the folder id from a
 * GUID table indexed by a KnownFolder value, and builds a per-user temp path from USERPROFILE.
 */
using System;
using System.Runtime.InteropServices;

namespace weldaVo.Utilities
{
    public static class FolderUtil
    {
        /// <summary>
        /// GetPath indexes this array with the integer value of KnownFolder, so entries must stay
        /// in enum order; the setter lets the whole table be replaced.
        /// </summary>
        public static string[] KnownFolderGuids { get; set; } = new string[] {
            "{56784854-C6CB-462B-8169-88E350ACB882}",
            "{B4BFCC3A-DB2C-424C-B029-7FE99A87C641}",
            "{FDD39AD0-238F-46AF-ADB4-6C85480369C7}",
            "{374DE290-123F-4565-9164-39C4925E467B}",
            "{1777F761-68AD-4D8A-87BD-30B759FA33DD}",
            "{BFB9D5E0-C6A9-404C-B2B2-AE6DB6AF4968}",
            "{4BD8D571-6D19-48D3-BE97-422220080E43}",
            "{33E28130-4E1E-4676-835A-98395C3BC3BB}",
            "{4C5C32FF-BB9D-43B0-B5B4-2D72E54EAAA4}",
            "{7D1D3A04-DEBB-4115-95CF-2F29DA2920DA}",
            "{18989B1D-99B5-455B-841C-AB7C74E4DDFC}"
        };

        public static string GetPath(KnownFolder knownFolder, bool defaultUser = false)
        {
            // DontVerify asks the shell not to check that the folder exists.
            return GetPath(knownFolder, NativeMethods.KnownFolderFlags.DontVerify, defaultUser);
        }

        private static string GetPath(KnownFolder knownFolder, NativeMethods.KnownFolderFlags flags, bool defaultUser)
        {
            try
            {
                // A token of -1 requests the default user's path instead of the current user's; a
                // non-negative HRESULT means success.
                int result = NativeMethods.SHGetKnownFolderPath(new Guid(KnownFolderGuids[(int)knownFolder]), (uint)flags, new IntPtr(defaultUser ? -1 : 0), out IntPtr outPath);
                if (result >= 0)
                {
                    string folderPath = Marshal.PtrToStringUni(outPath);
                    // The shell allocates the string, so it is freed with FreeCoTaskMem after
                    // being copied.
                    Marshal.FreeCoTaskMem(outPath);
                    return folderPath;
                }
                else
                {
                    Log.Error($"Unable to retrieve the known folder path: {result}. It may not be available on this system.");
                }
            }
            catch(Exception e)
            {
                Log.PublishException(ExceptionType.Warnings, e, $"GetPath{knownFolder}");
            }
            // Failures, including an enum value outside the table, are logged and give an empty
            // string.
            return string.Empty;
        }

        public static string GetUserTempPath()
        {
            // Built from USERPROFILE rather than from the TEMP variable.
            return Environment.ExpandEnvironmentVariables(@"%USERPROFILE%\AppData\Local\Temp");           
        }
    }
}
