// Stand-in for the PDF engine the add-in drives (native, not in the tree).
using System.Collections.Generic;

namespace Welvitor.PdfCommon.Net.Engine
{
    /// <summary>A run of text lines; a titled section becomes an outline entry when bookmarks are on.</summary>
    public class Section
    {
        public Section(string title, int level, bool newPage)
        {
            Title = title;
            Level = level;
            NewPage = newPage;
            Lines = new List<string>();
        }

        public string Title { get; private set; }
        public int Level { get; private set; }
        public bool NewPage { get; private set; }
        public List<string> Lines { get; private set; }
    }
}
