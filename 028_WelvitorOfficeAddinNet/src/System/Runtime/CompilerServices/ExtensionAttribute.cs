/*
 * Supplies the attribute type that the C# compiler marks extension methods with.
 */
namespace System.Runtime.CompilerServices
{
	public class ExtensionAttribute : Attribute
	{
	}
}
