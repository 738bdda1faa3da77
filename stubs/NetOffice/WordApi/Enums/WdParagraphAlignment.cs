// Stand-in for the NetOffice Office wrapper: the enum NetOffice.WordApi.Enums.WdParagraphAlignment.
namespace NetOffice.WordApi.Enums
{
    public enum WdParagraphAlignment
    {
        wdAlignParagraphLeft = 0,
        wdAlignParagraphCenter = 1,
        wdAlignParagraphRight = 2,
        wdAlignParagraphJustify = 3
    }
}
