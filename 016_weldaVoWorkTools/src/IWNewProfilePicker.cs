namespace weldaVo.Work.Tools
{
	public interface IWNewProfilePicker : IWPicker
	{
		/// <summary>
		/// The profile the user gave the new document (name, extension, library, the save location's id).
		/// </summary>
		WPickerData.WObject NewDocument { get; }

		WPickerData.WObject SaveLocation { get; }
	}
}
