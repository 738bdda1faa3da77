/*
 * Declares a registry key abstraction in which opening or creating a subkey returns another
 * instance of the same interface, so a caller walks a key path one node at a time and each
 * returned node is an IDisposable of its own. Key exposes the underlying RegistryKey and can be
 * replaced. The overloads follow RegistryKey's own signatures, with an extra argument for
 * writability, permission checks, value kind or throwing on a missing name.
 */
using System;
using System.Security.AccessControl;
using Microsoft.Win32;

namespace weldaVo.Utilities {

  /// <summary>
  /// A node in the Windows registry
  /// </summary>
  public interface IfIWorkRegistryKey : IDisposable
  {
    /// <summary>
    /// Wrapper to C# RegistryKey object
    /// </summary>
    RegistryKey Key { get; set; }

    IfIWorkRegistryKey OpenSubKey(string name);
    IfIWorkRegistryKey OpenSubKey(string name, bool writable);
    IfIWorkRegistryKey OpenSubKey(string name, RegistryKeyPermissionCheck permissionCheck, RegistryRights rights);

    string[] GetValueNames();

    object GetValue(string name);
    object GetValue(string name, object defaultValue);

    IfIWorkRegistryKey CreateSubKey(string subkey);
    IfIWorkRegistryKey CreateSubKey(string subkey, RegistryKeyPermissionCheck permissionCheck);

    void SetValue(string name, object value);
    void SetValue(string name, object value, RegistryValueKind valueKind);

    void DeleteSubKey(string subkey);
    void DeleteSubKey(string subkey, bool throwOnMissingSubKey);

    void DeleteSubKeyTree(string subkey);
    void DeleteSubKeyTree(string subkey, bool throwOnMissingSubKey);

    void DeleteValue(string name);
    void DeleteValue(string name, bool throwOnMissingValue);

    string[] GetSubKeyNames();

    void Close();
  }

}
