using System.Diagnostics;
using System.IO;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// Facts about a running process.
    /// </summary>
    public class ProcessInfo
    {
        private static ProcessInfo _current;

        public static ProcessInfo CurrentProcessInfo => _current ??= new ProcessInfo(Process.GetCurrentProcess());

        public ProcessInfo(Process process)
        {
            string path = null;
            try
            {
                path = process.MainModule?.FileName;
            }
            catch
            {
                // no access to the module of the process
            }

            ExeName = !string.IsNullOrEmpty(path) ? Path.GetFileNameWithoutExtension(path) : process.ProcessName;
        }

        /// <summary>
        /// File name of the program without its extension, e.g. "outlook".
        /// </summary>
        public string ExeName { get; }
    }
}
