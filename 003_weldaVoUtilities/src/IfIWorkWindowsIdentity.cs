using System;
using System.Security.Principal;

namespace weldaVo.Utilities {
  
  /// <summary>
  /// An object that represents a Windows user
  /// </summary>
  public interface IfIWorkWindowsIdentity : IDisposable
  {
    /// <summary>
    /// The groups the user belongs to, given as identity references such as security identifiers.
    /// </summary>
    IdentityReferenceCollection Groups { get; }

    /// <summary>
    /// Returns IfIWorkSecurityIdentifier object which is wrapper to SecurityIdentifier object
    /// </summary>
    IfIWorkSecurityIdentifier User { get; }

    /// <summary>
    /// Gets a value indicating whether the current Windows user is a system user
    /// </summary>
    bool IsSystem { get; }
  }

}
