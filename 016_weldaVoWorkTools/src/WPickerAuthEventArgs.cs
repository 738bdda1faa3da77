using System;

namespace weldaVo.Work.Tools
{
	/// <summary>
	/// The handler sets AuthToken to a fresh token; left null, the picker gives up.
	/// </summary>
	public class WPickerAuthEventArgs : EventArgs
	{
		public string AuthToken { get; set; }
	}
}
