/*
 * Wraps a PerformanceCounter and exposes only its current raw value.
 */
using System.Diagnostics;

namespace weldaVo.Utilities
{
    public interface IfIWorkPerformanceCounter
    {
        PerformanceCounter Object
        {
            get;
        }

        long RawValue
        {
            get;
        }
    }
}
