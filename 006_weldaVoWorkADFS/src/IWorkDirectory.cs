using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Windows.Forms;

namespace weldaVo.Work.ADFS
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
    }
}
