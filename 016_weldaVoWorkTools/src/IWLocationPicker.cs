/*
 * Picker contract that exposes its selected locations as one WPickerData.WObjects collection.
 */
namespace weldaVo.Work.Tools
{
	public interface IWLocationPicker : IWPicker
	{
		WPickerData.WObjects SelectedLocations { get; }
	}
}
