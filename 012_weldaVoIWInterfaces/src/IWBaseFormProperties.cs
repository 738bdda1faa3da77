/*
 * COM-visible settings shared by forms: actions, caption, what may be selected and how, whether
 * the server list is shown, the starting location or object, and the UI mode.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
	[ComVisible(true)]
	[Guid("B3808540-B549-4CA2-970A-150FA8468827")]
	public interface IWBaseFormProperties
	{
		/// <summary>
		/// Actions is an untyped ArrayList, so the types of its elements are not checked at compile
		/// time.
		/// </summary>
		ArrayList Actions		{ get; set; }
		string Caption			{ get; set; }
		IWEnumObjectSelectionType SelectableWObjectType	{ get; set; }
		IWEnumSelectionType	SelectionType				{ get; set; }
		bool ShowServerList		{ get; set; }
		string StartingLocation { get; set; }
		IWObject StartObject	{ get; set; }
		bool UIMode				{ get; set; }		
	}
}
