/*
 * Wraps one ProcessModule behind IfIWorkProcessModule, forwarding its file name and wrapping its
 * version information through IWorkFileVersionInfo.CreateInstance on each read.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics;
using System.Windows.Forms;

namespace weldaVo.Utilities
{
    [ExcludeFromCodeCoverage]
    public class IWorkProcessModule : IfIWorkProcessModule
    {
        private ProcessModule ProcessModule { get; set; }
        public IWorkProcessModule(ProcessModule o) { ProcessModule = o; }
        public ProcessModule Object { get { return ProcessModule; } }
        public string FileName { get { return ProcessModule.FileName; } }
        public IfIWorkFileVersionInfo FileVersionInfo { get { return IWorkFileVersionInfo.CreateInstance(ProcessModule.FileVersionInfo); } }

        /// <summary>
        /// Wraps whatever module it receives with no null check, so a null argument gives a wrapper
        /// rather than null.
        /// </summary>
        public static System.Func<ProcessModule, IfIWorkProcessModule> CreateInstance { get; set; }
                                        = o => new IWorkProcessModule(o);
    }
}
