// Stand-in for the PDF engine the add-in drives (native, not in the tree).
namespace Welvitor.PdfCommon.Net.Api.Creator
{
    public class CreatorIdentification : ModuleIdentification
    {
        public CreatorIdentification() : base("Creator")
        {
        }
    }
}
