/*
 * Seven application kinds as plain values with no description attributes.
 */
namespace ToPDF.Enums
{
    public enum ApplicationTypes
    {
        Excel,
        Word,
        PowerPoint,
        Outlook,
        Visio,
        MsProject,
        Image
    }
}
