/*
 * COM-visible link origins: Unknown is 0, followed by Native, weldaVoWork, weldaVoDrive and
 * Worksite as 1 to 4.
 */
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
	[ComVisible(true)]
	public enum EnumOleLinkType
	{
		Unknown = 0,
		Native,
		weldaVoWork,
        weldaVoDrive,
        Worksite,
	}
}
