// Stand-in for the answers to a Windows Installer message.
namespace Microsoft.Deployment.WindowsInstaller
{
    public enum MessageResult
    {
        None = 0,
        OK = 1,
        Cancel = 2,
        Abort = 3,
        Retry = 4,
        Ignore = 5,
        Yes = 6,
        No = 7
    }
}
