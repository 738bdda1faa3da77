/*
 * COM-visible mapping of an application file extension to its database, description and DMS
 * extension, with flags for auto-detection, Hipaa and indexing.
 */
using System;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
	[ComVisible(true)]
	[Guid("CDC14BE9-F1B1-4703-8759-2AF6C620B7DF")]
	public interface IWAppType
	{
		string App_Extension { get; set; }
		bool Auto_Detect { get; set; }
		string Database { get; set; }
		string Description { get; set; }
		string DMS_Extension { get; set; }
		bool Hipaa { get; set; }
		string ID { get; set; }
		bool Indexable { get; set; }
	}
}
