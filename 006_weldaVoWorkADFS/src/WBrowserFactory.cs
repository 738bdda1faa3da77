namespace weldaVo.Work.ADFS
{
    /// <summary>
    /// Creates the login forms' browser control; WorkWebView2.CreateInstance is the seam that tests
    /// replace.
    /// </summary>
    internal static class WBrowserFactory
    {
        internal static IWorkBrowserView CreateWebView2(string callerId)
        {
            return WorkWebView2.CreateInstance(callerId);
        }

        internal static void ResetBrowserDataFolder(string callerId)
        {
            WorkWebView2.ResetBrowserDataFolder(callerId);
        }
    }
}
