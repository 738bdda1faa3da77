/*
 * Holds the output-side options parsed by ArgModel; Folder keeps its enum default unless an
 * /OutputTo value matches.
 */
using ToPDF.Enums;

namespace ToPDF.Models
{
    public class ArgOutputModel
    {
        public OutputFolderEnum Folder { get; set; }

        public string FolderName { get; set; } = "";

        public string PreFix { get; set; } = "";

        public string PostFix { get; set; } = "";
    }
}
