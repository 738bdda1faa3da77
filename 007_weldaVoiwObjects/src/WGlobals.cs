using weldaVo.IWInterfaces;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// Process-wide objects shared by the object model.
    /// </summary>
    public static class WGlobals
    {
        private static IWClientEnvironment _clientEnvironment;

        public static WServerMgr ServerManager => WServerMgr.Instance;

        public static IWSegmentAnalytics SegmentAnalytics => WSegmentAnalytics.Instance;

        public static IWSegmentAnalytics ProdSegmentAnalytics => WProdSegmentAnalytics.Instance;

        public static IWClientEnvironment ClientEnvironment => _clientEnvironment ??= new WClientEnvironment();

        /// <summary>
        /// The host application that loaded the object model; it is told of uploads when it
        /// implements IWPlugInHostCallback.
        /// </summary>
        public static object PlugInHost { get; set; }
    }
}
