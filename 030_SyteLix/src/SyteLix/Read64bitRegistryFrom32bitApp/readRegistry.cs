/*
 * Declares predefined hive handles and access-right flags for raw registry calls, including WOW64
 * flags that select the 64-bit or 32-bit registry view.
 */
using Microsoft.Win32;
using System;

namespace SyteLix.Read64bitRegistryFrom32bitApp
{
	public static class RegHive
	{
		public static UIntPtr HKEY_LOCAL_MACHINE = new UIntPtr(0x80000002u);
		public static UIntPtr HKEY_CURRENT_USER = new UIntPtr(0x80000001u);
	}

	/// <summary>Registry access rights.</summary>
	public enum RegSAM
	{
		QueryValue = 0x0001,
		SetValue = 0x0002,
		CreateSubKey = 0x0004,
		EnumerateSubKeys = 0x0008,
		Notify = 0x0010,
		CreateLink = 0x0020,
		WOW64_32Key = 0x0200,
		WOW64_64Key = 0x0100,
		/// <summary>
		/// Both view flags combined.
		/// </summary>
		WOW64_Res = 0x0300,
		Read = 0x00020019,
		Write = 0x00020006,
		Execute = 0x00020019,
		AllAccess = 0x000f003f,
	}
}
