// Stand-in for the exception a Windows Installer message raises when the user cancels.
using System;

namespace Microsoft.Deployment.WindowsInstaller
{
    public class InstallCanceledException : Exception
    {
        public InstallCanceledException() : base("The installation was canceled by the user.")
        {
        }
    }
}
