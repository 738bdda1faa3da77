/*
 * Maps its own SpecialFolder values to Windows known-folder GUIDs and asks SHGetKnownFolderPath
 * for the current user's path, copying the shell-allocated string and then freeing it.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace weldaVo.Utilities
{
    public static class WEnvironment
    {
        /// <summary>
        /// Adapted from: http://msdn.microsoft.com/en-us/library/system.environment.specialfolder%28v=VS.110%29.aspx
        /// </summary>
        public enum SpecialFolder
        {
            PROGRAM_DATA = 0,
            APPDATA,
            LOCALAPPDATA,
            DOWNLOADS
        }

        private static class KnownFolder
        {
            /// <summary>
            /// Fixed known-folder ids, one per SpecialFolder member, chosen by GetFolderGUID.
            /// </summary>
            public static readonly Guid ProgramData = Guid.Parse("62AB5D82-FDC1-4DC3-A9DD-070D1D495D97");
            public static readonly Guid RoamingAppData = Guid.Parse("3EB685DB-65F9-4CF6-A03A-E3EF65729F3D");
            public static readonly Guid LocalAppData = Guid.Parse("F1B32785-6FBA-4FCF-9D55-7B8E7F157091");
            public static readonly Guid Downloads = Guid.Parse("374DE290-123F-4565-9164-39C4925E467B");
        }

        public static string GetFolderPath(SpecialFolder folder)
        {
            IntPtr lpPath = IntPtr.Zero;

            // Flags 0 and a zero token request the current user's folder with default behaviour;
            // only the returned pointer is used afterwards.
            NativeMethods.SHGetKnownFolderPath(
                GetFolderGUID(folder), 0, 
                IntPtr.Zero, out lpPath);

            // A zero pointer yields null from PtrToStringUni, and Startup checks for that null
            // before falling back to a path under the user profile.
            var utfPath = Marshal.PtrToStringUni(lpPath);
            Marshal.FreeCoTaskMem(lpPath);
            return utfPath;
        }

        private static Guid GetFolderGUID(SpecialFolder folder)
        {
            switch (folder)
            {
                case SpecialFolder.PROGRAM_DATA:
                    return KnownFolder.ProgramData;
                case SpecialFolder.APPDATA:
                    return KnownFolder.RoamingAppData;
                case SpecialFolder.LOCALAPPDATA:
                    return KnownFolder.LocalAppData;
                case SpecialFolder.DOWNLOADS:
                    return KnownFolder.Downloads;
                default:
                    // A value outside the four members, reachable only by casting, throws
                    // NotSupportedException before any native call.
                    throw new NotSupportedException();
            }
        }
    }
}
