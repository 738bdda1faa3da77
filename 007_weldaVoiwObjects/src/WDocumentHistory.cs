/*
 * Records one document history entry: the activity code, the application and location, comments,
 * the user, the pages printed and a duration.
 */
using System;
using weldaVo.IWInterfaces;
using System.Runtime.InteropServices;

namespace weldaVo.iwObjects
{
	[ClassInterface(ClassInterfaceType.None),
	Guid("01B7792D-AF49-4F71-B314-0FFC85B531B6"),
	ComVisible(true), ProgId("weldaVo.iwObjects.WDocumentHistory")]
	public class WDocumentHistory : IWDocumentHistory, IWDocumentHistory2
	{
		public IWDocumentHistoryType activity_code { get; set; }
		public String application { get; set; }
		public String comments { get; set; }
		public String location { get; set; }
		public Int32 pages_printed { get; set; }
		public Int64 duration { get; set; }
		public String user { get; set; }
	}
}
