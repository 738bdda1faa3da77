/*
 * Presents the native picker window in save mode and keeps the form type it was created with.
 * After OK, the new document's profile and the place to save it are read from the window.
 */
using weldaVo.IWInterfaces;
using weldaVo.iwForms;
using weldaVo.iwObjects;
using weldaVo.Work.Tools;

namespace weldaVo.iwFilePicker
{
	public class FilePickerSavePresenter : FilePickerPresenterBase, IWNewProfilePicker
	{
		private FilePickerSavePresenter(FilePickerWindow view, IWWeldaVoServer server, WWeldaVoServers servers, IWEnumFormType formType)
			: base(view, server, servers, iwPickerForm.PickerMode.Save)
		{
			FormType = formType;
		}

		public IWEnumFormType FormType { get; private set; }

		public static FilePickerSavePresenter CreateInstance(FilePickerWindow view, IWWeldaVoServer server, WWeldaVoServers servers, IWEnumFormType formType)
		{
			return new FilePickerSavePresenter(view, server, servers, formType);
		}

		/// <summary>
		/// The first selected object is the profile built from the typed name; null when the dialog
		/// was cancelled.
		/// </summary>
		public WPickerData.WObject NewDocument { get { return Selection?[0]; } }

		public WPickerData.WObject SaveLocation { get { return Location; } }
	}
}
