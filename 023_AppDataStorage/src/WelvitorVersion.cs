/// <summary>
/// Fixed version numbers for the build, as integers and as matching strings.
/// </summary>
class WelvitorVersion
{
    public const int MAJOR = 13, MINOR = 13, PATCH = 2, BUILD = 242;
     
    public const string MAJOR_STRING = "13",
    MINOR_STRING = "13",
    PATCH_STRING = "2",
    BUILD_STRING = "242",
    STRING = "13.13.2.242";
} 
