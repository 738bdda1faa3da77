using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace weldaVo.Utilities
{
    //  Wrapper class of System.DateTiem, new property/method can be added based on demand
    [ExcludeFromCodeCoverage]
    public static class IWorkDateTimeOffset
    {
        /// <summary>
        /// The clock can be replaced so tests can check expiry logic at fixed times.
        /// </summary>
        public static Func<DateTimeOffset> Now { get; set; }
                                        = () => DateTimeOffset.Now;
    }
}

namespace weldaVo.Utilities
{
    //  Wrapper class of System.DateTiem, new property/method can be added based on demand
    [ExcludeFromCodeCoverage]
    public static class IWorkDateTime
    {
        /// <summary>
        /// Tests can set this to a fixed time; the default returns local time.
        /// </summary>
        public static Func<DateTime> Now { get; set; }
                                        = () => DateTime.Now;
    }
}
