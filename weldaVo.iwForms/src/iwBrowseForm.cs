/*
 * Picker form in browse mode, given its server list; the workspaces, folders or tabs chosen are
 * read back as SelectedLocations.
 */
using weldaVo.IWInterfaces;
using weldaVo.Work.Tools;

namespace weldaVo.iwForms
{
	public class iwBrowseForm : iwPickerForm, IWLocationPicker
	{
		public iwBrowseForm(string url, object token, IWFormServerList servers) : base(url, token)
		{
			Mode = PickerMode.Browse;
			ServerList = servers;
			Text = "Browse";
		}

		public WPickerData.WObjects SelectedLocations { get { return SelectedObjects; } }
	}
}
