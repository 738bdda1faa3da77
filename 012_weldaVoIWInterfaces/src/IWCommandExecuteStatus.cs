/*
 * COM-visible outcome of running a command, starting from iwUnknown at 0 and ending in succeeded,
 * failed or canceled.
 */
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
	[ComVisible(true)]
	public enum IWCommandExecuteStatus
	{
		iwUnknown = 0,
		iwAccepted,
		iwMissingContent,
		iwNotConnected,
		iwNotSupportedEnvironment,
		iwProcessing,
		iwSucceeded,
		iwFailed,
		iwCanceled,
	}
}
