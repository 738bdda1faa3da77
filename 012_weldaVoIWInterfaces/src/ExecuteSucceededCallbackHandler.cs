using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
	// visible to false since it is taking "out" parameter
	[ComVisible(false)]
	public delegate void ExecuteSucceededCallbackHandler(object sender, WCommandCallbackEventArgs e);
}
