// Stand-in for the NetOffice Office wrapper (NetOffice.PowerPointApi.PrintOptions): the members 031_ToPDF calls. Office is the host program and is
// not here; a document is exported as a PDF of its text (StandInExport).
namespace NetOffice.PowerPointApi
{
    public partial class PrintOptions
    {
        public PrintRanges Ranges { get; } = new PrintRanges();
    }
}
