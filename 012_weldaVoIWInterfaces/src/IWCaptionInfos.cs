/*
 * A COM-visible, enumerable collection of captions, looked up by string id, by enum id or by
 * position.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
	[ComVisible(true)]
	[Guid("AC3A66CF-9271-4DC3-B997-5692AFCB4204")]
	public interface IWCaptionInfos : System.Collections.IEnumerable
	{
		IWCaptionInfo ItemByID(string id);
		IWCaptionInfo ItemByID(IWEnumCaptionID id);
		IWCaptionInfo Item(int index);
		int Count{ get; }

		void AddItem(IWCaptionInfo capInfo);

		/// <summary>
		/// GetLabelByID has three forms for different id types. Each takes an optional
		/// defaultCaption, which is null unless the caller passes one.
		/// </summary>
		string GetLabelByID(string id, string defaultCaption = null);
		string GetLabelByID(IWEnumCaptionID id, string defaultCaption = null);
		string GetLabelByID(WSProfileAttributeID id, string defaultCaption = null);
		void Clear();
	}
}
