/*
 * A COM-visible caption record holding the label for an id in a database, plus a numeric locale.
 */
using System;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
	[ComVisible(true)]
	[Guid("2B2A0528-BF08-4F3D-A759-DAC32B2550CD")]
	public interface IWCaptionInfo
	{
		string database { get; set; }
		string id { get; set; }
		string label { get; set; }
		int    locale { get; set; }
	}
}
