/// <summary>
/// Compile-time string constants for the application's full and shortened names, executable name,
/// and full and shortened company names.
/// </summary>
class WelvitorCommonNameConstants
{
    public const string APP_NAME = "Welvitor PDF Pro";

    public const string APP_STRIP_NAME = "PDF Pro";

    public const string APP_STRIP_NAME_OLD = "Pro";

    public const string APP_EXE_NAME = "WelvitorPDF";

    public const string APP_COMPANY_NAME = "Welvitor PDF Software";

    public const string APP_COMPANY_NAME_STRIP = "Welvitor";
}
