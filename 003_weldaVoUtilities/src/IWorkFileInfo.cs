/*
 * Forwards each member to a held FileInfo, built from a path by the settable static CreateInstance
 * factory. Directory and OpenRead return wrappers made by IWorkDirectoryInfo.CreateInstance and
 * IWorkFileStream.CreateInstance, so replacing those factories changes what these members give
 * back.
 */
using System.Diagnostics.CodeAnalysis;
using System.IO;

namespace weldaVo.Utilities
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
        /// <summary>
        /// Throws FileNotFoundException when the file is missing, so check Exists first.
        /// </summary>
        public long Length { get { return FileInfo.Length; } }
        /// <summary>
        /// Rereads the file's state, so Exists, Length and the times reflect changes made after
        /// this object was created.
        /// </summary>
        public void Refresh() { FileInfo.Refresh(); }
        public string DirectoryName { get { return FileInfo.DirectoryName; } }
        public string FullName { get { return FileInfo.FullName; } }
        public IfIWorkFileStream OpenRead() { return IWorkFileStream.CreateInstance(FileInfo.OpenRead()); }
        public FileAttributes Attributes { get { return FileInfo.Attributes; } }
        public string Name { get { return FileInfo.Name; } }
        public string Extension { get { return FileInfo.Extension; } }
        /// <summary>
        /// These setters write the timestamp to the file on disk at once, not just to this object.
        /// </summary>
        public System.DateTime LastAccessTime { get { return FileInfo.LastAccessTime; } set { FileInfo.LastAccessTime = value; } }
        public System.DateTime LastWriteTime { get { return FileInfo.LastWriteTime; } set { FileInfo.LastWriteTime = value; } }
        public System.DateTime CreationTime { get { return FileInfo.CreationTime; } set { FileInfo.CreationTime = value; } }
        public IfIWorkDirectoryInfo Directory { get { return IWorkDirectoryInfo.CreateInstance(FileInfo.Directory); } }
        /// <summary>
        /// Setting this adds or removes the read-only attribute on the file itself.
        /// </summary>
        public bool IsReadOnly { get { return FileInfo.IsReadOnly; } set { FileInfo.IsReadOnly = value; } }
        /// <summary>
        /// Deleting a file that no longer exists does not throw.
        /// </summary>
        public void Delete() { FileInfo.Delete(); }

        /// <summary>
        /// Tests can replace the factory to feed in fake file info.
        /// </summary>
        public static System.Func<string, IfIWorkFileInfo> CreateInstance { get; set; }
                                        = fileName => new IWorkFileInfo(new FileInfo(fileName));
    }
}
