/*
 * Declares the Win32 entry points and flags used to ask the shell for known-folder paths and to
 * read the user's UI language.
 */
using System;
using System.Runtime.InteropServices;

namespace weldaVo.Utilities
{
    /// <summary>
    /// The Win32 calls this library makes.
    /// </summary>
    internal static class NativeMethods
    {
        /// <summary>
        /// The values match the Win32 KNOWN_FOLDER_FLAG bits; combine them and pass the result as
        /// dwFlags.
        /// </summary>
        [Flags]
        internal enum KnownFolderFlags : uint
        {
            SimpleIDList = 0x00000100,
            NotParentRelative = 0x00000200,
            DefaultPath = 0x00000400,
            Init = 0x00000800,
            NoAlias = 0x00001000,
            DontUnexpand = 0x00002000,
            DontVerify = 0x00004000,
            Create = 0x00008000,
            NoAppcontainerRedirection = 0x00010000,
            AliasOnly = 0x80000000
        }

        /// <summary>
        /// Returns an HRESULT, zero on success. The path comes back in ppszPath as a COM-allocated
        /// string, which the caller frees with Marshal.FreeCoTaskMem.
        /// </summary>
        [DllImport("shell32.dll")]
        internal static extern int SHGetKnownFolderPath([MarshalAs(UnmanagedType.LPStruct)] Guid rfid, uint dwFlags, IntPtr hToken, out IntPtr ppszPath);

        [DllImport("kernel32.dll")]
        internal static extern ushort GetUserDefaultUILanguage();
    }
}
