/*
 * Note kind of a link: none, footnote, or section or document endnote.
 */
namespace Welvitor.OfficeAddin.Processing.Enum
{
    public enum NoteType
    {
        None,
        FootNote,
        EndNoteSection,
        EndNoteDocument
    }
}
