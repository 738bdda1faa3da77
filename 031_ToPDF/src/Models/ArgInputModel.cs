/*
 * Holds the input-side options parsed by ArgModel; Folder keeps its enum default unless an
 * /InputTo value matches.
 */
using ToPDF.Enums;

namespace ToPDF.Models
{
    public class ArgInputModel
    {
        public InputFolderEnum Folder { get; set; }

        public string FolderName { get; set; } = "";

        public string PreFix { get; set; } = "";

        public string PostFix { get; set; } = "";
    }
}
