/*
 * Picker contract that exposes its selected documents as one WPickerData.WObjects collection.
 */
namespace weldaVo.Work.Tools
{
	public interface IWFilePicker : IWPicker
	{
		WPickerData.WObjects SelectedDocuments { get; }
	}
}
