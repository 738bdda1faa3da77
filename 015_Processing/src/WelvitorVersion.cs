/// <summary>
/// Holds the program's version as compile-time constants, both as integers and as strings; STRING
/// joins the four parts with dots.
/// </summary>
class WelvitorVersion {
public const int MAJOR  = 13 ;
public const int MINOR  = 70 ;
public const int PATCH  = 8 ;
public const int BUILD  = 82 ;
public const string MAJOR_STRING  =  "13" ;
public const string MINOR_STRING  =  "70" ;
public const string PATCH_STRING  =  "8" ;
public const string BUILD_STRING  =  "82" ; 
public const string STRING =  "13.70.8.82" ; 
}
