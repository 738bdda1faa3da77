/*
 * Wraps Windows registry reads, writes and deletes so that callers mostly get a default, null or
 * an empty list instead of an exception. Overloads without a hive or root key use
 * HKEY_CURRENT_USER. Hive-based overloads open the 64-bit view unless a view is passed. Each
 * method opens the sub-key itself and disposes it before returning, so callers never hold an open
 * key. The RegistryKey-based string read, the string write and the delete log their exceptions.
 * The other guarded paths swallow them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.Win32;

namespace weldaVo.Utilities
{
    public static class RegistryHandler
    {
        /// <summary>
        /// Get string value from the given root key
        /// </summary>
        public static string GetStringValue(RegistryKey RegistryRoot, string rootKeyName, string valueName, string defaultValue)
        {
            // The default is returned when the key or value is missing or any exception is raised.
            // A non-string value comes back through ToString, so a DWORD of 5 reads as "5".
            string strValue = defaultValue;
            try
            {
                using (RegistryKey key = RegistryRoot.OpenSubKey(rootKeyName))
                {
                    if (key != null)
                    {
                        object keyValue = key.GetValue(valueName);
                        if (keyValue != null)
                        {
                            strValue = keyValue.ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("Registry read error: " + rootKeyName + "\\" + valueName, ex);
            }
            return strValue;

        }


        /// <summary>
        /// Get string value from the HKEY_CURRENT_USER
        /// </summary>
        public static string GetStringValue(string rootKeyName, string valueName, string defaultValue)
        {
            return GetStringValue(Registry.CurrentUser, rootKeyName, valueName, defaultValue);
        }


        /// <summary>
        /// Get string value from the target
        /// </summary>
        public static string GetStringValue(RegistryHive hive, string sKeyName, string sValueName, string sDefaultValue)
        {
            // Uses the 64-bit view, so on 64-bit Windows a 32-bit process reads the same key path
            // as a 64-bit one, without WOW6432Node redirection.
            return GetStringValue(hive, RegistryView.Registry64, sKeyName, sValueName, sDefaultValue);
        }

        /// <summary>
        /// Get string value from the target by view
        /// </summary>
        public static string GetStringValue(RegistryHive hive, RegistryView view, string sKeyName, string sValueName, string sDefaultValue)
        {
            string sValue = sDefaultValue;
            try
            {
                using (RegistryKey key = RegistryKey.OpenBaseKey(hive, view))
                {
                    // key is null-checked before the sub-key is opened. Exceptions in this
                    // overload are swallowed without logging, unlike the RegistryKey overload.
                    using (RegistryKey subKey = key?.OpenSubKey(sKeyName))
                    {
                        if (subKey != null)
                        {
                            object oValue = subKey.GetValue(sValueName);
                            if (oValue != null)
                                sValue = oValue.ToString();

                            subKey.Close();
                        }
                    }
                }
            }
            catch
            {
            }
            return sValue;
        }

        /// <summary>
        /// Set string value in the HKEY_CURRENT_USER
        /// </summary>
        public static void SetStringValue(string rootKeyName, string valueName, string value)
        {
            try
            {
                // CreateSubKey opens the path or creates any missing part of it, so a first write
                // needs no setup. A string argument is stored as a string value.
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(rootKeyName, RegistryKeyPermissionCheck.ReadWriteSubTree))
                {
                    if (key != null)
                    {
                        key.SetValue(valueName, value);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("Registry write error: " + rootKeyName + "\\" + valueName, ex);
            }
        }

        public static List<string> GetValueNames(RegistryHive hive, string Path)
        {
            return GetValueNames(hive, RegistryView.Registry64, Path);
        }

        public static List<string> GetValueNames(RegistryHive hive, RegistryView view, string Path)
        {
            try
            {
                using (RegistryKey key = RegistryKey.OpenBaseKey(hive, view))
                {
                    using (RegistryKey subkey = key?.OpenSubKey(Path, false))
                    {
                        if (subkey != null)
                        {
                            // Returns an empty list, never null, when the key is missing or the
                            // read throws.
                            return new List<string>(subkey.GetValueNames());
                        }
                    }
                }
            }
            catch
            {
            }

            return new List<string>();
        }

        public static List<string> GetSubKeyNames(RegistryHive hive, string path)
        {
            return GetSubKeyNames(hive, RegistryView.Registry64, path);
        }

        public static List<string> GetSubKeyNames(RegistryHive hive, RegistryView view, string path)
        {
            try
            {
                using (RegistryKey key = RegistryKey.OpenBaseKey(hive, view))
                {
                    using (RegistryKey subkey = key?.OpenSubKey(path, false))
                    {
                        // When the key is missing, subkey?.GetSubKeyNames() is null and the List
                        // constructor throws ArgumentNullException. The catch below turns that
                        // into an empty list.
                        return new List<string>(subkey?.GetSubKeyNames());
                    }
                }
            }
            catch
            {
            }

            return new List<string>();
        }

        public static int GetDWORDValue(string rootKeyName, string valueName, int nDefaultValue)
        {
            return GetDWORDValue(Registry.CurrentUser, rootKeyName, valueName, nDefaultValue);
        }

        public static int GetDWORDValue(RegistryKey hkKey, string strKeyLocation, string strKeyValueName, int nDefaultValue)
        {
            // OpenSubKey runs outside the try, so its exceptions reach the caller. A null hkKey or
            // a missing key yields nDefaultValue.
            using (RegistryKey rkOpenKey = hkKey?.OpenSubKey(strKeyLocation))
            {
                Object oValue = null;
                try
                {
                    oValue = rkOpenKey?.GetValue(strKeyValueName);
                }
                catch
                {
                }
                // The unboxing cast requires a DWORD, which is stored as an int. Any other kind of
                // value throws here, outside the try.
                return (oValue != null) ? ((int)oValue) : nDefaultValue;
            }
        }

        public static uint? GetDWORDValueEx(RegistryKey rootKey, string keyLocation, string propertyName)
        {
            RegistryKey rkOpenKey = null;
            try
            {
                // Any exception from opening or reading returns null instead of propagating. This
                // includes a value that is not a DWORD, which fails the cast below.
                rkOpenKey = rootKey.OpenSubKey(keyLocation);
                if (null == rkOpenKey)
                {
                    return null;
                }

                object oValue = rkOpenKey.GetValue(propertyName);
                if (null == oValue)
                {
                    return null;
                }

                // Reinterprets the signed DWORD bits. A stored 0xFFFFFFFF is read as -1 and
                // returned as 4294967295.
                return (uint)((int)oValue);
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                // rkOpenKey is closed on every path, including the early null returns and the
                // catch.
                if (null != rkOpenKey)
                {
                    rkOpenKey.Close();
                }
            }
        }

        public static void SetDWORDValue(string strKeyLocation, string strKeyValueName, int intValue)
        {
            SetDWORDValue(Registry.CurrentUser, strKeyLocation, strKeyValueName, intValue);
        }

        public static void SetDWORDValue(RegistryKey hkKey, string strKeyLocation, string strKeyValueName, int intValue)
        {
            // CreateSubKey sits outside the try, so failures to open or create the key reach the
            // caller. Only SetValue errors are swallowed.
            using (RegistryKey rkOpenKey = hkKey?.CreateSubKey(strKeyLocation))
            {
                try
                {
                    rkOpenKey?.SetValue(strKeyValueName, intValue, RegistryValueKind.DWord);

                    return;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Delete string value from the HKEY_CURRENT_USER
        /// </summary>
        public static void DeleteStringValue(string rootKeyName, string valueName)
        {
            try
            {
                // The assert fires only in debug builds. The check below keeps release builds from
                // passing an empty key path or a null name to the registry.
                Debug.Assert((!string.IsNullOrEmpty(rootKeyName) && null != valueName), "Input is wrong");

                if (!string.IsNullOrEmpty(rootKeyName) &&
                    null != valueName)
                {
                    // Opened writable because DeleteValue needs write access.
                    using (RegistryKey key = Registry.CurrentUser.OpenSubKey(rootKeyName, RegistryKeyPermissionCheck.ReadWriteSubTree))
                    {
                        if (key != null)
                        {
                            // With throwOnMissingValue set to false, an absent value is not an
                            // error and nothing happens.
                            key.DeleteValue(valueName, false);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("Registry delete error: " + rootKeyName + "\\" + valueName, ex);
            }
        }

    };
}
