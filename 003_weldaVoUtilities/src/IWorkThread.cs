using System.Diagnostics.CodeAnalysis;
using System;
using System.Threading;

namespace weldaVo.Utilities
{
    [ExcludeFromCodeCoverage]
    public static class IWorkThread
    {
        /// <summary>
        /// Settable so tests can swap in a no-wait delegate; default blocks the calling thread.
        /// </summary>
        public static Action<int> Sleep { get; set; } = (int millisecondsTimeout) => Thread.Sleep(millisecondsTimeout);
    }
}
