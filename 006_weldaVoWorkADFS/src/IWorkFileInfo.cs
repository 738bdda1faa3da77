using System.Diagnostics.CodeAnalysis;
using System.IO;

namespace weldaVo.Work.ADFS
{
    /// <summary>
    /// Wraps FileInfo; its Exists and Length are the library's cached values from when the object
    /// was created.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class IWorkFileInfo : IfIWorkFileInfo
    {
        private FileInfo FileInfo { get; set; }
        public IWorkFileInfo(FileInfo o) { FileInfo = o; }
        public FileInfo Object { get { return FileInfo; } }
        public bool Exists { get { return FileInfo.Exists; } }
        public long Length { get { return FileInfo.Length; } }

        /// <summary>
        /// Tests can replace the factory to feed in fake file info.
        /// </summary>
        public static System.Func<string, IfIWorkFileInfo> CreateInstance { get; set; }
                                        = fileName => new IWorkFileInfo(new FileInfo(fileName));
    }
}
