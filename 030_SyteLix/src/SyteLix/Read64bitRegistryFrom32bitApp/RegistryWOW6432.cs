using Microsoft.Win32;
using System;

namespace SyteLix.Read64bitRegistryFrom32bitApp
{
	/// <summary>
	/// Reads a string value from the 64-bit or the 32-bit view of the registry, whichever the
	/// calling process is.
	/// </summary>
	public static class RegistryWOW6432
	{
		public static string GetRegKey64(UIntPtr inHive, string inKeyName, string inPropertyName)
		{
			return GetRegKey(inHive, RegistryView.Registry64, inKeyName, inPropertyName);
		}

		public static string GetRegKey32(UIntPtr inHive, string inKeyName, string inPropertyName)
		{
			return GetRegKey(inHive, RegistryView.Registry32, inKeyName, inPropertyName);
		}

		private static string GetRegKey(UIntPtr inHive, RegistryView view, string inKeyName, string inPropertyName)
		{
			// RegHive holds the HKEY values, which are also the RegistryHive values.
			using (RegistryKey baseKey = RegistryKey.OpenBaseKey((RegistryHive)unchecked((int)inHive.ToUInt32()), view))
			using (RegistryKey subKey = baseKey.OpenSubKey(inKeyName))
			{
				return subKey?.GetValue(inPropertyName) as string;
			}
		}
	}
}
