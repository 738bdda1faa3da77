/// <summary>
/// Compile-time version constants, as numbers and as strings; MAJOR selects the versioned registry
/// path that holds the first-run date.
/// </summary>
internal class WelvitorVersion {
  public
  const int MAJOR = 13;
  public
  const int MINOR = 13;
  public
  const int PATCH = 2;
  public
  const int BUILD = 242;
  public
  const string MAJOR_STRING = "13";
  public
  const string MINOR_STRING = "13";
  public
  const string PATCH_STRING = "2";
  public
  const string BUILD_STRING = "242";
  public
  const string STRING = "13.13.2.242";
}
