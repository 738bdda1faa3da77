using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    // visible to false since it is taking "object" type
	[ComVisible(false)]
	public delegate void ExecuteFailedCallbackHandler(object sender, WCommandExceptionCallbackEventArgs e);
}
