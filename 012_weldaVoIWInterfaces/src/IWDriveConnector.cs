/*
 * Reports whether the Drive client is installed or running, with its process id, plus its local
 * REST address and token.
 */
using System;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    [ComVisible(true)]
    public interface IWDriveConnector
    {
        bool IsDriveInstalled { get; }
        bool IsDriveRunning(out int driveRunningProcId);
        string LocalRestUrl { get; }
        string LocalApiToken { get; }
    }
}
