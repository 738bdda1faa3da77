/*
 * New-version picker that also exposes the original document as a WPickerData.WObject.
 */
namespace weldaVo.Work.Tools
{
	public interface IWNewVersionPicker3 : IWNewVersionPicker
	{
		WPickerData.WObject OriginalDocument { get; }
	}
}
