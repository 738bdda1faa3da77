/*
 * Holds a database's identifier together with its type, as two settable properties with no logic
 * of their own.
 */
using System;
using weldaVo.IWInterfaces;
using weldaVo.Utilities;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace weldaVo.iwObjects
{
	[ExcludeFromCodeCoverage]
	[ClassInterface(ClassInterfaceType.None),
	Guid("2FD150F7-86A0-400D-81AB-1B1AC8865384"),
	ComVisible(true), ProgId("weldaVo.iwObjects.WDatabase")]
	public class WDatabase : IWDatabase
	{
		public String ID { get; set; }
		public IEnumDBType Type { get; set; }
	}
}
