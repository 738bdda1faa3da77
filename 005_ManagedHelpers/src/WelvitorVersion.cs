/// <summary>
/// Holds the version as four integer parts and matching strings; STRING joins them with dots, so
/// all must change together.
/// </summary>
class WelvitorVersion
{
    public const int MAJOR = 14;

    public const int MINOR = 43;

    public const int PATCH = 7;

    public const int BUILD = 0;

    public const string MAJOR_STRING = "14";

    public const string MINOR_STRING = "43";

    public const string PATCH_STRING = "7";

    public const string BUILD_STRING = "0";

    public const string STRING = "14.43.7.0";
}
