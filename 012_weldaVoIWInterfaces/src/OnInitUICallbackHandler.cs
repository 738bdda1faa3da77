/*
 * Delegate for UI initialisation callbacks; it is kept hidden from COM.
 */
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
	[ComVisible(false)]
	public delegate void OnInitUICallbackHandler(object sender, WCommandCallbackEventArgs e);
}
