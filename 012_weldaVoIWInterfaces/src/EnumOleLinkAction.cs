/*
 * COM-visible actions on a single link, with Unknown = 0 meaning none; each insert action has an
 * as-icon counterpart.
 */
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
	[ComVisible(true)]
	public enum EnumOleLinkAction
	{
		Unknown = 0,
		UpdateLink,
		BreakLink,
		ChangeSource,
		PreviewLink,
		LinkProperties,
		LinkTimeline,
		OpenLink,
		ViewLink,
		ConvertClassicLink,
		ImportNativeLink,
		InsertLink,
		InsertLinkAsIcon,
		InsertNativeLink,
		InsertNativeLinkAsIcon,
		GotoContent,
	}
}
