using System;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
	/// <summary>
	/// Lookup of app types by extension or id.
	/// </summary>
	[ComVisible(true)]
	[Guid("819AFA75-C843-4986-BAAC-22B128BCAFC9")]
	public interface IWAppTypes
	{
		IWAppType ItemByApp_Extension(string ext);
		IWAppType ItemByApp_ID(string ID);

		/// <summary>
		/// Input is a comma-separated list of extensions, for example "doc,docx".
		/// </summary>
		IWAppType[] GetAppTypesByExtensions(string commaSeparated);
		/// <summary>
		/// Same lookup, returning the matching type ids joined by commas.
		/// </summary>
		string GetCommaSeparatedTypeIDsByExtensions(string commaSeparated);

		// find all AppTypes matching the extension string regardless of the case. 
		IWAppType[] FindAppTypesByExtension(string extension);
	}
}
