// Stand-in for the NetOffice Office wrapper: the enum NetOffice.WordApi.Enums.WdStoryType.
namespace NetOffice.WordApi.Enums
{
    /// <summary>
    /// Word's enum also has note separator stories.
    /// </summary>
    public enum WdStoryType
    {
        wdMainTextStory = 1,
        wdFootnotesStory = 2,
        wdEndnotesStory = 3,
        wdCommentsStory = 4,
        wdTextFrameStory = 5,
        wdEvenPagesHeaderStory = 6,
        wdPrimaryHeaderStory = 7,
        wdEvenPagesFooterStory = 8,
        wdPrimaryFooterStory = 9,
        wdFirstPageHeaderStory = 10,
        wdFirstPageFooterStory = 11
    }
}
