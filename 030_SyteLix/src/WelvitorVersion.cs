/// <summary>
/// Build-time version constants; the numeric and string forms must be edited together, since code
/// compares MAJOR numerically while STRING is used as text.
/// </summary>
class WelvitorVersion
{
  /// The major version number of the cpp
  public const int MAJOR = 14;
  /// The minor version number of the cpp
  public const int MINOR = 43;
  /// The patch version number of the cpp
  public const int PATCH = 5;
  /// The build number of the current cpp revision 
  public const int BUILD = 0;

  /// The major version number of the cpp as a string
  public const string MAJOR_STRING = "14";
  /// The minor version number of the cpp as a string
  public const string MINOR_STRING = "43";
  /// The patch version number of the cpp as a string
  public const string PATCH_STRING = "5";
  /// The build number of the current cpp revision as a string
  public const string BUILD_STRING = "0";

  /// The cpp string in major.minor.patch.build form
  public const string STRING = "14.43.5.0";
}
