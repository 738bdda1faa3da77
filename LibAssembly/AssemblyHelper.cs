/*
 * Reads product details from the attributes of the entry assembly. When no product attribute is
 * set, Product falls back to the assembly's name. Every property reads the assembly again on each
 * access, and none of them caches a value.
 */
using System;
using System.Drawing;
using System.Reflection;

namespace LibAssembly
{
    /// <summary>
    /// Product details of the running program, read from the entry assembly's attributes.
    /// </summary>
    public static class AssemblyHelper
    {
        private static Assembly Entry => Assembly.GetEntryAssembly();

        public static string Product => Entry.GetCustomAttribute<AssemblyProductAttribute>()?.Product ?? Entry.GetName().Name;

        /// <summary>
        /// Each access extracts a new Icon from the entry assembly's file.
        /// </summary>
        public static Icon Icon => Icon.ExtractAssociatedIcon(Entry.Location);

        public static Version Version => Entry.GetName().Version;

        public static string Copyright => Entry.GetCustomAttribute<AssemblyCopyrightAttribute>()?.Copyright;

        public static string Company => Entry.GetCustomAttribute<AssemblyCompanyAttribute>()?.Company;
    }
}
