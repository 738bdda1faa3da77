/// <summary>
/// Holds the version as compile-time constants, both numeric parts and matching strings, with
/// STRING joining all four parts with dots.
/// </summary>
internal class WelvitorVersion
{
	public const int MAJOR = 12;
	public const int MINOR = 16;
	public const int PATCH = 3;
	public const int BUILD = 574;
	public const string MAJOR_STRING = "12";
	public const string MINOR_STRING = "16";
	public const string PATCH_STRING = "3";
	public const string BUILD_STRING = "574";
	public const string STRING = "12.16.3.574";
}
