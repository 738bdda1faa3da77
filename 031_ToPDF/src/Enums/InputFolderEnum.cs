/*
 * Three choices with resource-backed display text; SpecifiedFolder reuses the key
 * OutputToSpecifiedFolder.
 */
using ToPDF.Attributes;

namespace ToPDF.Enums
{
    public enum InputFolderEnum
    {
        [LocalizedDescription("InputToNone")]
        None,

        [LocalizedDescription("OutputToSpecifiedFolder")]
        SpecifiedFolder,

        [LocalizedDescription("InputToTrash")]
        TrashFolder
    }
}
