// Stand-in for the PDF engine the add-in drives (native, not in the tree).
using System;
using System.Collections.Generic;

namespace Welvitor.PdfCommon.Net.Engine
{
    /// <summary>What a converter prints: sections laid out by the settings, or the pages of a PDF file.</summary>
    public class Source
    {
        public CPrintProviderType Provider;
        public string SourceFileName;
        public string PdfFileName;
        public Func<ConverterSettings, List<Section>> Layout;
    }
}
