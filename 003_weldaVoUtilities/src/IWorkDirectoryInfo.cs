/*
 * Wraps a DirectoryInfo, forwarding each member to it. Every member that returns a directory
 * (enumeration, Parent) builds its wrappers through the settable static CreateInstance factory, so
 * one replacement changes what the whole tree hands back. Files are wrapped directly with new
 * IWorkFileInfo, so replacing IWorkFileInfo.CreateInstance does not change what GetFiles returns.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;

namespace weldaVo.Utilities
{
    /// <summary>
    /// Wraps DirectoryInfo behind IfIWorkDirectoryInfo so directory enumeration and deletion can be
    /// replaced in tests.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class IWorkDirectoryInfo : IfIWorkDirectoryInfo
    {
        /// <summary>
        /// The wrapped instance; the constructor stores it without a null check, so every member
        /// then dereferences whatever was passed.
        /// </summary>
        private DirectoryInfo DirectoryInfo { get; set; }
        public IWorkDirectoryInfo(DirectoryInfo o) { DirectoryInfo = o; }
        public DirectoryInfo Object { get { return DirectoryInfo; } }
        public bool Exists { get { return DirectoryInfo.Exists; } }
        public IfIWorkDirectoryInfo[] GetDirectories(string searchPattern)
        {
            // Results are collected in a list and copied to an array, keeping the order the
            // library returned them in.
            List<IfIWorkDirectoryInfo> dirInfos = new List<IfIWorkDirectoryInfo>();
            DirectoryInfo[] arr = DirectoryInfo.GetDirectories(searchPattern);
            // When there are no matches the result is an empty array, never null.
            if (arr != null && arr.Length > 0)
            {
                foreach (DirectoryInfo i in arr)
                {
                    // Children go through the replaceable factory, so test substitutes apply to
                    // subdirectories too.
                    dirInfos.Add(CreateInstance(i));
                }
            }
            return dirInfos.ToArray();
        }
        public void Delete(bool recursive) { DirectoryInfo.Delete(recursive); }
        public void Refresh() { DirectoryInfo.Refresh(); }
        /// <summary>
        /// Both GetFiles overloads wrap through the private Wrap, which constructs IWorkFileInfo
        /// directly rather than through its factory.
        /// </summary>
        public IfIWorkFileInfo[] GetFiles() { return Wrap(DirectoryInfo.GetFiles()); }
        public IfIWorkFileInfo[] GetFiles(string searchPattern, SearchOption searchOption) { return Wrap(DirectoryInfo.GetFiles(searchPattern, searchOption)); }
        public IfIWorkDirectoryInfo[] GetDirectories() { return Wrap(DirectoryInfo.GetDirectories()); }
        /// <summary>
        /// With SearchOption.AllDirectories the whole subtree comes back as one flat array, each
        /// entry wrapped through CreateInstance.
        /// </summary>
        public IfIWorkDirectoryInfo[] GetDirectories(string searchPattern, SearchOption searchOption) { return Wrap(DirectoryInfo.GetDirectories(searchPattern, searchOption)); }
        public string FullName { get { return DirectoryInfo.FullName; } }
        public string Name { get { return DirectoryInfo.Name; } }
        public void Create() { DirectoryInfo.Create(); }
        public System.DateTime CreationTime { get { return DirectoryInfo.CreationTime; } }
        /// <summary>
        /// A root such as C:\ has no parent, so null is returned here rather than calling the
        /// factory with null.
        /// </summary>
        public IfIWorkDirectoryInfo Parent { get { return DirectoryInfo.Parent != null ? CreateInstance(DirectoryInfo.Parent) : null; } }
        public void MoveTo(string destDirName) { DirectoryInfo.MoveTo(destDirName); }
        public System.DateTime LastWriteTime { get { return DirectoryInfo.LastWriteTime; } }

        /// <summary>
        /// One wrapper per element, in the same order; an empty input array gives an empty result.
        /// </summary>
        private static IfIWorkFileInfo[] Wrap(FileInfo[] arr)
        {
            List<IfIWorkFileInfo> infos = new List<IfIWorkFileInfo>();
            foreach (FileInfo i in arr) infos.Add(new IWorkFileInfo(i));
            return infos.ToArray();
        }
        /// <summary>
        /// Uses the replaceable factory, unlike the file overload above.
        /// </summary>
        private static IfIWorkDirectoryInfo[] Wrap(DirectoryInfo[] arr)
        {
            List<IfIWorkDirectoryInfo> infos = new List<IfIWorkDirectoryInfo>();
            foreach (DirectoryInfo i in arr) infos.Add(CreateInstance(i));
            return infos.ToArray();
        }

        /// <summary>
        /// Assigning this replaces wrapper creation for every directory-returning member of this
        /// class and for IWorkDirectory.CreateDirectory.
        /// </summary>
        public static System.Func<DirectoryInfo, IfIWorkDirectoryInfo> CreateInstance { get; set; }
                                        = o => new IWorkDirectoryInfo(o);
    }
}
