/*
 * Hands out the three standard registry roots as IfIWorkRegistryKey wrappers through settable
 * static delegates; each call goes through IWorkRegistryKey.CreateInstance and builds a new
 * wrapper, so replacing that factory also changes what these roots return.
 */
using System;
using Microsoft.Win32;
using System.Diagnostics.CodeAnalysis;

namespace weldaVo.Utilities
{
    [ExcludeFromCodeCoverage]
    public static class IWorkRegistry
    {
        public static System.Func<IfIWorkRegistryKey> CurrentUser { get; set; }
                                        = () => IWorkRegistryKey.CreateInstance(Microsoft.Win32.Registry.CurrentUser);
        public static System.Func<IfIWorkRegistryKey> LocalMachine { get; set; }
                                        = () => IWorkRegistryKey.CreateInstance(Microsoft.Win32.Registry.LocalMachine);
        public static System.Func<IfIWorkRegistryKey> ClassesRoot { get; set; }
                                        = () => IWorkRegistryKey.CreateInstance(Microsoft.Win32.Registry.ClassesRoot);
    }
}
