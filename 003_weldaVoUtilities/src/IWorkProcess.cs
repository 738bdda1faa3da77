/*
 * Wraps System.Diagnostics.Process behind the IfIWorkProcess interface: one instance holds one
 * Process and forwards each member to it, while the static delegate properties look up or start
 * processes and pass the result through CreateInstance. GetCurrentProcess, GetProcessById,
 * GetProcessByName, Start and StartStringString all call the CreateInstance property at run time,
 * so replacing that delegate changes what every one of them returns. Dispose releases the held
 * Process, so callers own each wrapper they receive.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;

namespace weldaVo.Utilities
{
    [ExcludeFromCodeCoverage]
    public class IWorkProcess : IfIWorkProcess
    {
        private Process Process { get; set; }
        public IWorkProcess(Process o) { Process = o; }
        public Process Object { get { return Process; } }
        /// <summary>
        /// Builds a new module wrapper on every read and has no catch, unlike
        /// TryGetProcessFileName.
        /// </summary>
        public IfIWorkProcessModule MainModule { get { return IWorkProcessModule.CreateInstance(Process.MainModule); } }
        public int Id { get { return Process.Id; } }
        public string ProcessName { get { return Process.ProcessName; } }
        public IntPtr MainWindowHandle { get { return Process.MainWindowHandle; } }
        public void Kill() { Process.Kill(); }
        public string MainWindowTitle { get { return Process.MainWindowTitle; } }
        public void Refresh() { Process.Refresh(); }
        public bool HasExited { get { return Process.HasExited; } }
        public IntPtr Handle { get { return Process.Handle; } }
        public int SessionId { get { return Process.SessionId; } }
        public void WaitForExit() { Process.WaitForExit(); }
        public int HandleCount { get { return Process.HandleCount; } }
        public DateTime StartTime { get { return Process.StartTime; } }
        /// <summary>
        /// The executable's path, or null when the process' modules cannot be read (another
        /// bitness, no access, already exited).
        /// </summary>
        public string TryGetProcessFileName()
        {
            try { return Process.MainModule?.FileName; }
            catch (Exception) { return null; }
        }
        public void Dispose() { Process.Dispose(); }

        /// <summary>
        /// A null Process maps to a null wrapper rather than a wrapper around nothing;
        /// Process.Start returns null when no new process is started, so Start and
        /// StartStringString can return null.
        /// </summary>
        public static System.Func<Process, IfIWorkProcess> CreateInstance { get; set; }
                                        = o => { if (o != null) return new IWorkProcess(o); else return null; };
        public static System.Func<IfIWorkProcess> GetCurrentProcess { get; set; }
                                        = () => CreateInstance(Process.GetCurrentProcess());
        public static System.Func<int, IfIWorkProcess> GetProcessById { get; set; }
                                        = id => CreateInstance(Process.GetProcessById(id));
        public static System.Func<string, IfIWorkProcess[]> GetProcessByName { get; set; }
                                        = name => {
                                            Process[] arr = Process.GetProcessesByName(name);
                                            // No matching process yields null rather than an empty
                                            // array, so callers must check for null before
                                            // iterating; two matches give an array of two
                                            // wrappers.
                                            if (arr == null || arr.Length == 0) return null;
                                            List<IfIWorkProcess> procs = new List<IfIWorkProcess>();
                                            foreach (Process p in arr) procs.Add(CreateInstance(p));
                                            return procs.ToArray();
                                        };
        public static System.Func<string, IfIWorkProcess> Start { get; set; }
                                        = path => CreateInstance(Process.Start(path));
        public static System.Func<string, string, IfIWorkProcess> StartStringString { get; set; }
                                        = (fileName, arguments) => CreateInstance(Process.Start(fileName, arguments));
    }
}
