using System;
using System.Windows.Forms;

namespace weldaVo.Work.Tools
{
	/// <summary>
	/// A picker window of the SDK: it opens at StartingLocation (a location id such as "LIB!123", or
	/// one of the StartingLocationNode names) and asks for a new token through PickerAuthRequired
	/// when the server refuses the one it has.
	/// </summary>
	public interface IWPicker
	{
		string StartingLocation { get; set; }

		event EventHandler<WPickerAuthEventArgs> PickerAuthRequired;

		DialogResult ShowModal();
	}
}
