/*
 * Presents the native picker window in browse mode, where workspaces, folders or tabs are chosen
 * as locations. The private constructor leaves creation to CreateInstance.
 */
using weldaVo.IWInterfaces;
using weldaVo.iwForms;
using weldaVo.iwObjects;
using weldaVo.Work.Tools;

namespace weldaVo.iwFilePicker
{
	public class FilePickerBrowsePresenter : FilePickerPresenterBase, IWLocationPicker
	{
		private FilePickerBrowsePresenter(FilePickerWindow view, IWWeldaVoServer server, WWeldaVoServers servers)
			: base(view, server, servers, iwPickerForm.PickerMode.Browse)
		{
		}

		public static FilePickerBrowsePresenter CreateInstance(FilePickerWindow view, IWWeldaVoServer server, WWeldaVoServers servers)
		{
			return new FilePickerBrowsePresenter(view, server, servers);
		}

		/// <summary>
		/// Null unless the window closed with OK.
		/// </summary>
		public WPickerData.WObjects SelectedLocations { get { return Selection; } }
	}
}
