/*
 * Mirrors part of System.Diagnostics.Process, with Object returning the Process itself and
 * MainModule returned as the wrapped IfIWorkProcessModule. The interface is IDisposable, so
 * dispose an instance once the caller has finished with it.
 */
using System;
using System.Diagnostics;

namespace weldaVo.Utilities
{
    public interface IfIWorkProcess : IDisposable
    {
        Process Object
        {
            get;
        }

        IfIWorkProcessModule MainModule
        {
            get;
        }

        int Id
        {
            get;
        }

        IntPtr MainWindowHandle
        {
            get;
        }

        string MainWindowTitle
        {
            get;
        }

        /// <summary>
        /// On the Process behind Object, cached values such as MainWindowHandle and MainWindowTitle
        /// are read again only after Refresh.
        /// </summary>
        void Refresh();

        String ProcessName
        {
            get;
        }

        bool HasExited
        {
            get;
        }

        void Kill();

        IntPtr Handle
        {
            get;
        }

        int SessionId
        {
            get;
        }

        void WaitForExit();

        int HandleCount
        {
            get;
        }

        DateTime StartTime
        {
            get;
        }

        string TryGetProcessFileName();
    }
}
