// Stand-in for the PDF engine the add-in drives (native, not in the tree).
namespace Welvitor.PdfCommon.Net.Api
{
    /// <summary>Names the module that raises an engine event.</summary>
    public class ModuleIdentification
    {
        public ModuleIdentification(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
