// Stand-in for the Windows Installer custom action results.
namespace Microsoft.Deployment.WindowsInstaller
{
    public enum ActionResult
    {
        Success,
        UserExit,
        Failure,
        SkipRemainingActions,
        NotExecuted
    }
}
