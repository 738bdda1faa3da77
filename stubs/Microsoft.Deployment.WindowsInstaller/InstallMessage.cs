// Stand-in for the Windows Installer message types (the msi.h INSTALLMESSAGE values), to which
// message box buttons are OR-ed.
using System;

namespace Microsoft.Deployment.WindowsInstaller
{
    [Flags]
    public enum InstallMessage
    {
        FatalExit = 0x00000000,
        Error = 0x01000000,
        Warning = 0x02000000,
        User = 0x03000000,
        Info = 0x04000000,
        FilesInUse = 0x05000000,
        ResolveSource = 0x06000000,
        OutOfDiskSpace = 0x07000000,
        ActionStart = 0x08000000,
        ActionData = 0x09000000,
        Progress = 0x0A000000,
        CommonData = 0x0B000000
    }
}
