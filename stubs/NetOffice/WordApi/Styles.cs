// Stand-in for the NetOffice Office wrapper (NetOffice.WordApi.Styles); Office is the host program, state is kept in memory.
using System.Linq;

namespace NetOffice.WordApi
{
    /// <summary>The built-in styles: Normal (body text) and Heading 1 to Heading 9.</summary>
    public partial class Styles : NetOffice.ComCollection<Style>
    {
        internal Styles(DocumentModel model)
            : base(new[] { new Style("Normal", 10) }.Concat(Enumerable.Range(1, 9).Select(level => new Style("Heading " + level, level))))
        {
        }
    }
}
