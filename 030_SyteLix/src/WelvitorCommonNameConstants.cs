/// <summary>
/// Product and company names shared across setup code; APP_EXE_NAME is matched against
/// Process.ProcessName, which has no ".exe" extension.
/// </summary>
class WelvitorCommonNameConstants
{
  /// The name of the cpp
  public const string APP_NAME = "Welvitor PDF Pro";
  /// The stripped name of the cpp used for makeing folder names and other places where it needs to be one token with no spaces
  public const string APP_STRIP_NAME = "PDF Pro";
  /// The (obsolete) stripped name of the cpp
  public const string APP_STRIP_NAME_OLD = "Pro";
  /// <summary>
  /// Must equal the process name without extension, or the close prompt will never find the running
  /// editor.
  /// </summary>
  public const string APP_EXE_NAME = "WelvitorPDF";

  /// The name of the company that makes the cpp
  public const string APP_COMPANY_NAME = "Welvitor PDF Software";
  /// The stripped name of the company that makes the cpp used for making folder names and other places where it needs to be one token with no spaces
  public const string APP_COMPANY_NAME_STRIP = "Welvitor";
}
