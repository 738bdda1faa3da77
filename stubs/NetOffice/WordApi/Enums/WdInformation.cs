// Stand-in for the NetOffice Office wrapper: the enum NetOffice.WordApi.Enums.WdInformation.
namespace NetOffice.WordApi.Enums
{
    public enum WdInformation
    {
        wdActiveEndAdjustedPageNumber = 1,
        wdActiveEndSectionNumber = 2,
        wdActiveEndPageNumber = 3,
        wdNumberOfPagesInDocument = 4,
        wdHorizontalPositionRelativeToPage = 5,
        wdVerticalPositionRelativeToPage = 6,
        wdFirstCharacterLineNumber = 10
    }
}
