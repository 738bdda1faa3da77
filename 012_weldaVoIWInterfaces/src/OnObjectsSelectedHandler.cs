/*
 * Delegate receiving selected objects via WCommandSelectionEventArgs; not exposed to COM.
 */
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
	[ComVisible(false)]
	public delegate void OnObjectsSelectedHandler(object sender, WCommandSelectionEventArgs e);
}
