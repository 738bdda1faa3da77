// Stand-in for the message box buttons of a Windows Installer message.
namespace Microsoft.Deployment.WindowsInstaller
{
    public enum MessageButtons
    {
        OK = 0,
        OKCancel = 1,
        AbortRetryIgnore = 2,
        YesNoCancel = 3,
        YesNo = 4,
        RetryCancel = 5
    }
}
