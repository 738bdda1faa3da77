using System.Diagnostics;

namespace weldaVo.Utilities
{
  /// <summary>
  /// Defines the exception types used in various log statements.
  /// </summary>
  public enum ExceptionType
  {
    /// <summary>
    /// No exceptions reported
    /// </summary>
    None = 0,
    /// <summary>
    /// For debug only.
    /// This level of exceptions will only be reported
    /// when desktop is built in Debug mode.
    /// </summary>
    Debug = 1,
    /// <summary>
    /// For information purposes only.
    /// No action is required.
    /// </summary>
    Information = 2,
    /// <summary>
    /// For warning messages.
    /// </summary>
    Warnings = 3,
    /// <summary>
    /// For error messages.
    /// Result is non-fatal by definition.
    /// Desktop will try to continue in this case.
    /// </summary>
    Errors = 4,
    /// <summary>
    /// For fatal messages.
    /// Result is fatal, and desktop will crash.
    /// </summary>
    Fatal = 5,
    /// <summary>
    /// Names the callers use for the levels above.
    /// </summary>
    Warning = Warnings,
    Error = Errors,
    ERROR = Errors,
    EXCEPTION_ERROR = Errors,
    Failure = Errors,
    /// <summary>
    /// Where the exception came from; logged at error level.
    /// </summary>
    ET_APPLICATION = 10,
    DATA_PROCESSING = 11,
    EXCEPTION_TYPE_EXTERNAL = 12,
    Comm = 13,
    HTTP = 14,
    IWObjects = 15,
    Local = 16,
    System = 17,
    iWay = 18
  }
}
