using System;
using System.Collections;

namespace weldaVo.IWInterfaces
{
	/// <summary>
	/// Save form settings; extends the browse settings with save filters.
	/// </summary>
	public interface IWBaseSaveFormProperties : IWBaseFormProperties
	{
        string Comments			{ get; set; }
		ArrayList SaveTypeFilters	{ get; set; }
		/// <summary>
		/// Index into SaveTypeFilters.
		/// </summary>
		int TypeFilterIndex		{ get; set; }

        // This attribute will be called in the pre-save dialog to create a NRTDM document with all the properites filled in.
        // weldaVo.SaveUtil will call ValidateProfile() which will fill in the dynamic profile with the properties.
        IWDocument PreSaveDocProfile { get; set; }

        // This attribute will be 1st set by the host application. But during pre-save custom dialog,  
        // this attribute can be modified by the custom dialog implementation for weldaVo.SaveUtil to show 
        // the destination form.
        String FolderType { get; set; }
    }
}
