/*
 * Presents the native picker window in open mode and keeps the form type it was created with. The
 * private constructor leaves creation to CreateInstance.
 */
using weldaVo.IWInterfaces;
using weldaVo.iwForms;
using weldaVo.iwObjects;
using weldaVo.Work.Tools;

namespace weldaVo.iwFilePicker
{
	public class FilePickerOpenPresenter : FilePickerPresenterBase, IWFilePicker
	{
		private FilePickerOpenPresenter(FilePickerWindow view, IWWeldaVoServer server, WWeldaVoServers servers, IWEnumFormType formType)
			: base(view, server, servers, iwPickerForm.PickerMode.Open)
		{
			FormType = formType;
		}

		public IWEnumFormType FormType { get; private set; }

		public static FilePickerOpenPresenter CreateInstance(FilePickerWindow view, IWWeldaVoServer server, WWeldaVoServers servers, IWEnumFormType formType)
		{
			return new FilePickerOpenPresenter(view, server, servers, formType);
		}

		/// <summary>
		/// The documents or e-mails chosen in open mode; null unless the window closed with OK.
		/// </summary>
		public WPickerData.WObjects SelectedDocuments { get { return Selection; } }
	}
}
