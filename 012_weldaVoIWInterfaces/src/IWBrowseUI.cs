/*
 * A COM-visible browse UI built on IWRequestServer. The selectable type, server list visibility
 * and parent window handle are write-only, and results are read back through FormReturnResults.
 */
using System;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
	[ComVisible(true)]
	[Guid("A2F99B0C-5D35-423E-A5E9-AD03B00419D0")]
	public interface IWBrowseUI : IWRequestServer
	{
		IWBaseFormProperties FormProperties
		{
			get; set;
		}

		IWEnumObjectSelectionType SelectableWObjectType
		{
			set;
		}

		bool ShowServerList
		{
			set;
		}

		object ActiveWindowHWnd
		{
			set;
		}

		IWFormReturnResults FormReturnResults
		{
			get;
		}

	}
}
