/*
 * Two output location choices whose display text comes from resources.
 */
using ToPDF.Attributes;

namespace ToPDF.Enums
{
    public enum OutputFolderEnum
    {
        [LocalizedDescription("OutputToSameFile")]
        SameAsFile,

        [LocalizedDescription("OutputToSpecifiedFolder")]
        SpecifiedFolder
    }
}
