using weldaVo.Work.Tools;

namespace weldaVo.iwForms
{
	/// <summary>
	/// Lists the original document's versions and asks for the new version's comment.
	/// </summary>
	public class iwNewVersionForm : iwPickerForm, IWNewVersionPicker3
	{
		public iwNewVersionForm(string url, object token) : base(url, token)
		{
			Mode = PickerMode.NewVersion;
			Text = "New Version";
		}

		/// <summary>
		/// The picker session (token, user and customer of the caller's session) is kept as it came.
		/// </summary>
		public iwNewVersionForm(string url, object token, object pickerSession) : this(url, token)
		{
			PickerSession = pickerSession;
		}

		public object PickerSession { get; private set; }

		public WPickerData.WObject NewVersion { get { return SelectedObjects?[0]; } }

		public WPickerData.WObject OriginalDocument { get { return SelectedObjects?[1]; } }
	}
}
