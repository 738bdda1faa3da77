/*
 * Wraps a Microsoft.Win32 RegistryKey behind IfIWorkRegistryKey and forwards reads, writes and
 * deletions to it. Methods that open or create subkeys wrap the resulting key through the static
 * CreateInstance factory and return null instead of a wrapper when the registry gives no key. Each
 * returned wrapper holds its own RegistryKey, so every opened subkey needs its own Dispose or
 * Close, not only the root.
 */
using System;
using Microsoft.Win32;
using System.Diagnostics.CodeAnalysis;
using System.Security.AccessControl;

namespace weldaVo.Utilities
{
    [ExcludeFromCodeCoverage]
    public class IWorkRegistryKey : IfIWorkRegistryKey, IDisposable
    {
        public IWorkRegistryKey(RegistryKey key) { Key = key; }
        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }
        private void Dispose(bool disposing) { if (disposing) Key.Dispose(); }
        public RegistryKey Key { get; set;}
        /// <summary>
        /// Opens read-only; SetValue or deletions through the returned key need the writable
        /// overload instead.
        /// </summary>
        public IfIWorkRegistryKey OpenSubKey(string name) { return OpenSubKey(name, false); }
        public IfIWorkRegistryKey OpenSubKey(string name, bool writable)
        {
            // RegistryKey.OpenSubKey returns null for a missing subkey, and that null is passed
            // through rather than wrapped.
            RegistryKey k = Key.OpenSubKey(name, writable);
            if (k != null) return IWorkRegistryKey.CreateInstance(k);
            else return null;
        }
        public IfIWorkRegistryKey OpenSubKey(string name, RegistryKeyPermissionCheck permissionCheck, RegistryRights rights)
        {
            RegistryKey k = Key.OpenSubKey(name, permissionCheck, rights);
            if (k != null) return IWorkRegistryKey.CreateInstance(k);
            else return null;
        }
        public string[] GetValueNames() { return Key.GetValueNames(); }
        public object GetValue(string name) { return Key.GetValue(name); }
        public object GetValue(string name, object defaultValue) { return Key.GetValue(name, defaultValue); }
        public IfIWorkRegistryKey CreateSubKey(string subkey) 
        {
            // CreateSubKey opens the subkey for writing when it already exists, so calling it
            // twice with the same name is not an error.
            RegistryKey k = Key.CreateSubKey(subkey);
            if (k != null) return IWorkRegistryKey.CreateInstance(k);
            else return null;
        }
        public IfIWorkRegistryKey CreateSubKey(string subkey, RegistryKeyPermissionCheck permissionCheck)
        {
            RegistryKey k = Key.CreateSubKey(subkey, permissionCheck);
            if (k != null) return IWorkRegistryKey.CreateInstance(k);
            else return null;
        }
        public void SetValue(string name, Object value) { Key.SetValue(name, value); }
        public void SetValue(string name, Object value, RegistryValueKind valueKind) { Key.SetValue(name, value, valueKind); }
        /// <summary>
        /// Throws on a missing subkey by default; DeleteSubKey also fails when the subkey has
        /// children of its own, which DeleteSubKeyTree removes.
        /// </summary>
        public void DeleteSubKey(string subkey) { DeleteSubKey(subkey, true); }
        public void DeleteSubKey(string subkey, bool throwOnMissingSubKey) 
                                        { Key.DeleteSubKey(subkey, throwOnMissingSubKey); }
        public void DeleteSubKeyTree(string subkey) { DeleteSubKeyTree(subkey, true); }
        public void DeleteSubKeyTree(string subkey, bool throwOnMissingSubKey)
                                        { Key.DeleteSubKeyTree(subkey, throwOnMissingSubKey); }
        public void DeleteValue(string name) { DeleteValue(name, true); }
        public void DeleteValue(string name, bool throwOnMissingValue) 
                                        { Key.DeleteValue(name, throwOnMissingValue); }
        public string[] GetSubKeyNames() { return Key.GetSubKeyNames(); }
        public void Close() { Key.Close(); }
        public static Func<RegistryKey, IfIWorkRegistryKey> CreateInstance { get; set; }
                                        = (key) => new IWorkRegistryKey(key);
        /// <summary>
        /// Lets callers choose the 32-bit or 64-bit registry view explicitly, independent of this
        /// process' own bitness.
        /// </summary>
        public static Func<RegistryHive, RegistryView, IfIWorkRegistryKey> OpenBaseKey { get; set; }
                                        = (hive, view) => CreateInstance(RegistryKey.OpenBaseKey(hive, view));
    }
}
