using System;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
	/// <summary>
	/// Dialog type
	/// </summary>
	[ComVisible(true)]
	public enum IWEnumFormType
	{
		///<summary>
		///Unknown
		///</summary>
		iwUnknown					= 0,
		///<summary>
		///Browse form (Select workspace available from Windows Desktop Client)
		///</summary>
		iwBrowseForm				= 1,
		///<summary>
		///Open form (All form available from Office application)
		///</summary>
		iwFileOpenForm				= 2,
		///<summary>
		///Save form (All forms available from Office application)
		///</summary>
		iwFileSaveForm				= 3,
		///<summary>
		///Portable Open form
		///</summary>
		iwPortableFileOpenForm		= 4,
		///<summary>
		///Portable Save form (Online)
		///</summary>
		iwPortableFileSaveForm		= 5,
		///<summary>
		///New version form
		///</summary>
		iwNewVersionForm			= 6,
		///<summary>
		///Portable New Version form
		///</summary>
		iwPortableNewVersionForm	= 7
	}
}
