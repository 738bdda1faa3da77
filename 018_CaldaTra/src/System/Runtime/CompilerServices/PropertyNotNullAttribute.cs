/*
 * Declares two internal attributes: a nullable annotation that stores flag bytes and applies once
 * per target without inheritance, and an empty marker attribute.
 */
namespace System.Runtime.CompilerServices
{
    using System;

    [AttributeUsage(
        AttributeTargets.Class |
        AttributeTargets.Property |
        AttributeTargets.Field |
        AttributeTargets.Event |
        AttributeTargets.Parameter |
        AttributeTargets.ReturnValue |
        AttributeTargets.GenericParameter,
        AllowMultiple = false,
        Inherited = false)]
    internal sealed partial class NullableAttribute : Attribute
    {
        /// <summary>
        /// Attribute used to annotate types as nullable when targeting .NET.
        /// </summary>
        public NullableAttribute(byte b)
        {
            // Wraps the single byte in a one-element array, so NullableFlags has the same shape as
            // with the array constructor.
            NullableFlags = new[] {b};
        }

        public NullableAttribute(byte[] flags)
        {
            // Stores the caller's array reference as is.
            NullableFlags = flags;
        }
    }
}

namespace Microsoft.CodeAnalysis
{
    using System;

    internal sealed class EmbeddedAttribute : Attribute
    {
        public EmbeddedAttribute()
        {
        }
    }
}
