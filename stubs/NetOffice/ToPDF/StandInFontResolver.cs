// Stand-in support for the Office programs' "export as PDF": PDFsharp needs font files, which it finds by itself
// only on Windows; this resolver hands it one sans-serif font file of the machine.
using System;
using System.IO;
using System.Linq;
using PdfSharp.Fonts;

namespace NetOffice
{
    internal class StandInFontResolver : IFontResolver
    {
        public const string FamilyName = "StandInSans";

        private static readonly string[] Candidates =
        {
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "arial.ttf"),
            "/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf",
            "/usr/share/fonts/truetype/liberation/LiberationSans-Regular.ttf",
        };

        private byte[] font;

        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            return new FontResolverInfo(FamilyName);
        }

        public byte[] GetFont(string faceName)
        {
            if (font == null)
            {
                var file = Candidates.FirstOrDefault(File.Exists)
                    ?? (Directory.Exists("/usr/share/fonts")
                        ? Directory.GetFiles("/usr/share/fonts", "*.ttf", SearchOption.AllDirectories).FirstOrDefault()
                        : null);
                if (file == null) throw new FileNotFoundException("No TrueType font file was found for the PDF export.");
                font = File.ReadAllBytes(file);
            }
            return font;
        }
    }
}
