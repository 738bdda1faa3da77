/*
 * Finds the COM type name of an Office object. A library wrapper is unwrapped first, then the
 * object's IDispatch is asked for its type information. Objects that are not COM fall back to
 * reflection over their type chain.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Welvitor.OfficeAddin.Net.Wrappers.ComUtils
{
    public static class ComHelper
    {
        /// <summary>
        /// Only the first two IDispatch slots are declared. Their order must match the native
        /// interface, because calls bind by vtable position.
        /// </summary>
        [ComImport, Guid("00020400-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        private interface IDispatch
        {
            int GetTypeInfoCount();

            [return: MarshalAs(UnmanagedType.Interface)]
            ITypeInfo GetTypeInfo(int index, int lcid);
        }

        /// <summary>
        /// The name of an Office object's default interface (e.g. "_Document", "_Inspector").
        /// </summary>
        public static string GetTypeName(object comObject)
        {
            if (comObject == null)
                return string.Empty;
            var wrapper = comObject as NetOffice.ICOMObject;
            // The ReferenceEquals test stops the recursion when a wrapper returns itself as its
            // underlying object.
            if (wrapper != null && wrapper.UnderlyingObject != null && !ReferenceEquals(wrapper.UnderlyingObject, comObject))
                return GetTypeName(wrapper.UnderlyingObject);
            if (Marshal.IsComObject(comObject))
            {
                var dispatch = comObject as IDispatch;
                if (dispatch == null)
                    return string.Empty;
                ITypeInfo typeInfo = dispatch.GetTypeInfo(0, 0);
                string name, doc, helpFile;
                int helpContext;
                // Member id -1 asks for the documentation of the type itself, so name receives the
                // interface name.
                typeInfo.GetDocumentation(-1, out name, out doc, out helpContext, out helpFile);
                Marshal.ReleaseComObject(typeInfo);
                return name;
            }
            for (Type type = comObject.GetType(); type != null; type = type.BaseType)
            {
                if (type.Name.StartsWith("_"))
                    return type.Name;
            }
            return comObject.GetType().Name;
        }
    }
}
