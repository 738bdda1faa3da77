using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Windows.Forms;

namespace weldaVo.Utilities
{
    //  Wrapper class of System.IO.Directory, new property/method can be added based on demand
    [ExcludeFromCodeCoverage]
    public static class IWorkDirectory
    {
        /// <summary>
        /// Tests can replace these delegates; CreateDirectory returns the wrapped result.
        /// </summary>
        public static Func<string, bool> Exists { get; set; }
                                        = path => Directory.Exists(path);
        public static Func<string, IfIWorkDirectoryInfo> CreateDirectory { get; set; }
                                        = path => IWorkDirectoryInfo.CreateInstance(Directory.CreateDirectory(path));
        /// <summary>
        /// Copies the files of a folder into another, made if missing, overwriting files of the
        /// same name; with recursive true the subfolders are copied too.
        /// </summary>
        public static Action<string, string, bool> CopyDirectory { get; set; }
                                        = (sourceDirName, destDirName, recursive) => Copy(new DirectoryInfo(sourceDirName), destDirName, recursive);

        private static void Copy(DirectoryInfo source, string destDirName, bool recursive)
        {
            Directory.CreateDirectory(destDirName);
            foreach (FileInfo file in source.GetFiles())
                file.CopyTo(Path.Combine(destDirName, file.Name), true);
            if (recursive)
            {
                foreach (DirectoryInfo dir in source.GetDirectories())
                    Copy(dir, Path.Combine(destDirName, dir.Name), true);
            }
        }
    }
}
