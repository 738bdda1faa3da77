namespace weldaVo.iwORConstants
{
	/// <summary>
	/// The kind of picker window; the values are those of IWEnumFormType, to which callers cast it.
	/// </summary>
	public enum PickerType
	{
		Browse = 1,
		Open = 2,
		SaveAs = 3
	}
}
