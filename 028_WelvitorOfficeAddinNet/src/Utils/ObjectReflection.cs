/*
 * Looks up members by name at runtime, for objects whose members are not known at compile time.
 */
using System;
using System.Reflection;

namespace Welvitor.OfficeAddin.Net.Utils
{
    /// <summary>
    /// Late-bound property reads and method calls on Office objects; null when the object has no such member.
    /// </summary>
    public static class ObjectReflection
    {
        public static object GetPropertyValue(object target, string propertyName)
        {
            if (target == null)
                return null;
            try
            {
                // Only a missing member yields null. Exceptions thrown by the getter itself still
                // propagate.
                return target.GetType().InvokeMember(propertyName, BindingFlags.GetProperty | BindingFlags.Public | BindingFlags.Instance, null, target, null);
            }
            catch (MissingMemberException)
            {
                return null;
            }
        }

        public static object InvokeMethod(object target, string methodName, object[] arguments, Type[] argumentTypes)
        {
            // Tries an exact-signature lookup first. If none matches, it falls back to late
            // binding with the arguments alone, which reaches members exposed only through
            // IDispatch. Unlike GetPropertyValue, a null target throws.
            MethodInfo method = target.GetType().GetMethod(methodName, argumentTypes);
            if (method == null)
                return target.GetType().InvokeMember(methodName, BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance, null, target, arguments);
            return method.Invoke(target, arguments);
        }
    }
}
