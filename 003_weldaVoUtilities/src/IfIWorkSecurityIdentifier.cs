using System.Security.Principal;

namespace weldaVo.Utilities {
  
  /// <summary>
  /// An object that uniquely identifies each security identifier, which is used as a unique identifier for a trustee
  /// </summary>
  public interface IfIWorkSecurityIdentifier
  {
    /// <summary>
    /// Wrapper to Win32 C# SecurityIdentifier object
    /// </summary>
    SecurityIdentifier Identifier { get; }

    /// <summary>
    /// The identifier in string form, usable as a stable key for comparing users.
    /// </summary>
    string Value { get; }
  }

}
