using weldaVo.iwObjects;

namespace weldaVo.iwCommands
{
	public static class Utilities
	{
		/// <summary>
		/// The native file picker is used where the server allows it and the user has turned it on.
		/// </summary>
		public static bool GetToUseNativeFilePicker()
		{
			return WOptionsSettings.NativeFilePicker.Enabled && WOptionsSettings.NativeFilePicker.TurnedOn;
		}
	}
}
