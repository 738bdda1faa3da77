/*
 * A COM-visible, enumerable collection of name/value properties. Entries are looked up by name or
 * by profile attribute ID, and AddItem returns the entry it creates.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
	[ComVisible(true)]
	[Guid("A53287EC-4A28-405F-A73B-7DD3FAB64E7A")]
	public interface IWAdditionalProperties : System.Collections.IEnumerable
	{
		int Count { get; }
		IWAdditionalProperty ItemByName(string name);
		IWAdditionalProperty AddItem(string name, string value);
		void RemoveByName(string name);
		void Clear();
		IWAdditionalProperty ItemByAttributeID(WSProfileAttributeID attrID);
	}
}
