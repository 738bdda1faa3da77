namespace weldaVo.Work.Tools
{
	public interface IWNewVersionPicker : IWPicker
	{
		string OriginalDocumentID { get; set; }

		/// <summary>
		/// The profile of the new version: the original document's profile with the next version
		/// number and the comment the user gave.
		/// </summary>
		WPickerData.WObject NewVersion { get; }
	}
}
