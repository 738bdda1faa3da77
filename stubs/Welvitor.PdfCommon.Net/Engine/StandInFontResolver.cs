// Stand-in for the PDF engine the add-in drives (native, not in the tree): gives PDFsharp one TrueType
// font of this machine for every family.
using System;
using System.IO;
using System.Linq;
using PdfSharp.Fonts;

namespace Welvitor.PdfCommon.Net.Engine
{
    public class StandInFontResolver : IFontResolver
    {
        private static readonly string[] Candidates =
        {
            "/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf",
            "/usr/share/fonts/truetype/liberation/LiberationSans-Regular.ttf",
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), "Fonts", "arial.ttf")
        };

        private byte[] font;

        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            return new FontResolverInfo("StandInSans");
        }

        public byte[] GetFont(string faceName)
        {
            if (font == null)
            {
                string file = Candidates.FirstOrDefault(File.Exists)
                    ?? (Directory.Exists("/usr/share/fonts") ? Directory.GetFiles("/usr/share/fonts", "*.ttf", SearchOption.AllDirectories).FirstOrDefault() : null);
                if (file == null)
                    throw new FileNotFoundException("No TrueType font found for the PDF writer (install fonts-dejavu-core).");
                font = File.ReadAllBytes(file);
            }
            return font;
        }
    }
}
