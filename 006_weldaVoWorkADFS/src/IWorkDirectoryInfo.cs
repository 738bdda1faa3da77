using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;

namespace weldaVo.Work.ADFS
{
    /// <summary>
    /// Wraps DirectoryInfo behind IfIWorkDirectoryInfo so directory enumeration and deletion can be
    /// replaced in tests.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class IWorkDirectoryInfo : IfIWorkDirectoryInfo
    {
        private DirectoryInfo DirectoryInfo { get; set; }
        public IWorkDirectoryInfo(DirectoryInfo o) { DirectoryInfo = o; }
        public DirectoryInfo Object { get { return DirectoryInfo; } }
        public bool Exists { get { return DirectoryInfo.Exists; } }
        public IfIWorkDirectoryInfo[] GetDirectories(string searchPattern)
        {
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

        public static System.Func<DirectoryInfo, IfIWorkDirectoryInfo> CreateInstance { get; set; }
                                        = o => new IWorkDirectoryInfo(o);
    }
}
