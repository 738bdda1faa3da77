using System;
using System.Diagnostics.CodeAnalysis;

namespace weldaVo.Utilities
{
    //  Wrapper class of System.GC, new property/method can be added based on demand
    [ExcludeFromCodeCoverage]
    public static class IWorkGC
    {
        /// <summary>
        /// Tests can replace this to observe finalizer suppression.
        /// </summary>
        public static Action<object> SuppressFinalize { get; set; }
                                        = obj => GC.SuppressFinalize(obj);
    }
}
