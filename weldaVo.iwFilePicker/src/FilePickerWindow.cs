using weldaVo.iwForms;

namespace weldaVo.iwFilePicker
{
	/// <summary>
	/// The native picker's window: the picker form, given its server and mode by a presenter.
	/// </summary>
	public class FilePickerWindow : iwPickerForm
	{
		public static FilePickerWindow CreateInstance()
		{
			return new FilePickerWindow();
		}
	}
}
