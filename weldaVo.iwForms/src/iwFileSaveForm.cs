/*
 * Picker form in save mode: after OK, NewDocument is the profile built from the typed name and
 * SaveLocation is where it goes.
 */
using weldaVo.IWInterfaces;
using weldaVo.Work.Tools;

namespace weldaVo.iwForms
{
	public class iwFileSaveForm : iwPickerForm, IWNewProfilePicker
	{
		public iwFileSaveForm(string url, object token, IWFormServerList servers) : base(url, token)
		{
			Mode = PickerMode.Save;
			ServerList = servers;
			Text = "Save As";
		}

		public WPickerData.WObject NewDocument { get { return SelectedObjects?[0]; } }

		public WPickerData.WObject SaveLocation { get { return SelectedObjects == null ? null : CurrentLocation; } }
	}
}
