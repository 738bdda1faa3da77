/*
 * Holds one name and value pair, the element type that the additional-properties collection
 * creates and returns.
 */
using System;
using weldaVo.IWInterfaces;
using System.Runtime.InteropServices;
using System.Reflection;

namespace weldaVo.iwObjects
{
	/// <summary>
	/// Summary description for WAdditionalProperty.
	/// </summary>
	[Serializable, ClassInterface(ClassInterfaceType.None), 
	Guid("FEF05B78-B919-47D4-8984-65CE336DA0F5"), 
	DefaultMember("Name"),
	ComVisible(true), ProgId("weldaVo.iwObjects.WAdditionalProperty")]
	public class WAdditionalProperty : IWAdditionalProperty
	{
		public String Name { get; set; }
		public String Value { get; set; }
	}
}
