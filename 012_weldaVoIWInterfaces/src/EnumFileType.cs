/*
 * COM-visible file categories, with Unknown at 0 and NotSupported last at 7.
 */
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
	[ComVisible(true)]
	public enum EnumFileType
	{
		Unknown,
		Online,
		Offline,
		Smart,
		Coauthored,
		WorkDrive,
		Ngc,
		NotSupported
	}
}
