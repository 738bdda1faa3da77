namespace Welvitor.OfficeAddin.Net.Common
{
    /// <summary>
    /// Severity of a log line; lower values are more severe.
    /// </summary>
    public enum Level
    {
        Critical = 0,
        Error = 1,
        Exception = 2,
        Warning = 3,
        Info = 4,
        Verbose = 5,
        Debug = 6,
        CRITICAL = Critical,
        ERROR = Error,
        INFO = Info
    }
}
