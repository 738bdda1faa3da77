/*
 * Wraps FileVersionInfo behind IfIWorkFileVersionInfo so that file version lookups can be faked in
 * tests.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace weldaVo.Utilities
{
    [ExcludeFromCodeCoverage]
    public class IWorkFileVersionInfo : IfIWorkFileVersionInfo
    {
        private FileVersionInfo FileVersionInfo { get; set; }
        public IWorkFileVersionInfo(FileVersionInfo o) { FileVersionInfo = o; }
        public string FileVersion { get { return FileVersionInfo.FileVersion; } }

        /// <summary>
        /// A null FileVersionInfo gives null, not a wrapper, so callers must check the result.
        /// </summary>
        public static Func<FileVersionInfo, IfIWorkFileVersionInfo> CreateInstance { get; set; }
                                        = o => o != null ? new IWorkFileVersionInfo(o) : null;
    }
}
