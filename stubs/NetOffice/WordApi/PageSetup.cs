// Stand-in for the NetOffice Office wrapper (NetOffice.WordApi.PageSetup); Office is the host program, state is kept in memory.
using NetOffice.WordApi.Enums;

namespace NetOffice.WordApi
{
    /// <summary>US Letter, portrait.</summary>
    public partial class PageSetup : NetOffice.COMObject
    {
        public float PageHeight { get { return DocumentModel.PageHeight; } }

        public float PageWidth { get { return DocumentModel.PageWidth; } }

        public WdPaperSize PaperSize { get { return WdPaperSize.wdPaperLetter; } }

        public WdOrientation Orientation { get { return WdOrientation.wdOrientPortrait; } }
    }
}
