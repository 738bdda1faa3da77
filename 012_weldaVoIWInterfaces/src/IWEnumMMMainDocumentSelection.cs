using System;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    //============================================================================
    /// <summary>
    /// Enum Merge Target.
    /// </summary>
    //============================================================================
    [ComVisible(true)]
	public enum IWEnumMMMainDocumentSelection
	{

		/// <summary>
		/// Unknown Option
		/// </summary>
		iwMMMainUnknown		        = 0,
		/// <summary>
		/// Opened Office document.
		/// </summary>
		iwMMActiveDocument          = 1,
		/// <summary>
		/// Portable document.
		/// </summary>
		iwMMPortableDocument        = 2,
		/// <summary>
		/// Document in a workspace.
		/// </summary>
		iwMMWorkSiteDocument	    = 3
	}
};
