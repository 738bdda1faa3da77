using System;

namespace weldaVo.iwObjects
{
    public static class WServerReachableFactory
    {
        /// <summary>
        /// Replaceable, so a host can hand in its own reachability source.
        /// </summary>
        public static Func<IWServerReachableWrapper> Create { get; set; } = () => new WServerReachableWrapper();

        public static IWServerReachableWrapper CreateWrapper() => Create();
    }
}
