/*
 * Gives the partial NullableAttribute a public NullableFlags byte array.
 */
namespace System.Runtime.CompilerServices
{
    internal sealed partial class NullableAttribute
    {
        public readonly byte[] NullableFlags;
    }
}
