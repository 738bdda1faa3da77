// Stand-in for the NetOffice Office wrapper: the enum NetOffice.WordApi.Enums.WdUnits.
namespace NetOffice.WordApi.Enums
{
    public enum WdUnits
    {
        wdCharacter = 1,
        wdWord = 2,
        wdSentence = 3,
        wdParagraph = 4,
        wdLine = 5,
        wdStory = 6
    }
}
