/*
 * Picker form in open mode, where several documents or e-mails can be chosen and read back as
 * SelectedDocuments.
 */
using weldaVo.IWInterfaces;
using weldaVo.Work.Tools;

namespace weldaVo.iwForms
{
	public class iwFileOpenForm : iwPickerForm, IWFilePicker
	{
		public iwFileOpenForm(string url, object token, IWFormServerList servers) : base(url, token)
		{
			Mode = PickerMode.Open;
			ServerList = servers;
			Text = "Open";
		}

		public WPickerData.WObjects SelectedDocuments { get { return SelectedObjects; } }
	}
}
