/*
 * Asks the Windows shell, through SHGetFileInfo, for the icon it shows for a path, and returns
 * that icon as a managed Icon. SHGFI_USEFILEATTRIBUTES makes the shell judge by the name with
 * normal file attributes instead of reading the file. The shell's handle is cloned into an Icon
 * and then destroyed, so only the returned Icon is the caller's.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace ToPDF.Extentions
{
    /// <summary>
    /// The shell's icon for a file, by its name and extension; the file need not exist.
    /// </summary>
    public static class IconReader
    {
        public enum IconSize
        {
            Large = 0,
            Small = 1
        }

        private const uint SHGFI_ICON = 0x000000100;
        private const uint SHGFI_LARGEICON = 0x000000000;
        private const uint SHGFI_SMALLICON = 0x000000001;
        private const uint SHGFI_USEFILEATTRIBUTES = 0x000000010;
        private const uint SHGFI_LINKOVERLAY = 0x000008000;
        private const uint FILE_ATTRIBUTE_NORMAL = 0x00000080;

        /// <summary>
        /// The Unicode layout with fixed 260- and 80-character buffers matches the native
        /// structure, so Marshal.SizeOf gives the size the shell expects.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct SHFILEINFO
        {
            public IntPtr hIcon;
            public int iIcon;
            public uint dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        }

        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbFileInfo, uint uFlags);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool DestroyIcon(IntPtr hIcon);

        public static Icon GetFileIcon(string name, IconSize size, bool linkOverlay)
        {
            uint flags = SHGFI_ICON | SHGFI_USEFILEATTRIBUTES;
            if (linkOverlay) flags |= SHGFI_LINKOVERLAY;
            // The large-icon flag is zero, so large is also what the shell returns when neither
            // size bit is set; small sets bit 0x1.
            flags |= size == IconSize.Small ? SHGFI_SMALLICON : SHGFI_LARGEICON;

            var info = new SHFILEINFO();
            // The shell fills info.hIcon. The attributes argument is used only because
            // SHGFI_USEFILEATTRIBUTES is set.
            SHGetFileInfo(name, FILE_ATTRIBUTE_NORMAL, ref info, (uint)Marshal.SizeOf(info), flags);

            // The copy owns its own handle, so the shell's one is freed here.
            var icon = (Icon)Icon.FromHandle(info.hIcon).Clone();
            DestroyIcon(info.hIcon);
            return icon;
        }
    }
}
