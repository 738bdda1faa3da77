// Stand-in for TallComponents PDFKit.NET: fonts by name, with no glyph data.
namespace TallComponents.PDF.Fonts
{
    public class Font
    {
        public Font(string familyName, bool bold = false, bool italic = false) { FamilyName = familyName; Name = familyName; Bold = bold; Italic = italic; }
        public string Name { get; set; }
        public string FamilyName { get; set; }
        public bool Bold { get; set; }
        public bool Italic { get; set; }
        public double Height { get; set; } = 1.15;
        public double BaselineOffset { get; set; } = 0.8;
        public bool Embedded { get; set; }
        public static Font Helvetica => new Font("Helvetica");
        public static Font TrueType(string path) => new Font(Path.GetFileNameWithoutExtension(path)) { Embedded = true };
    }

    /// <summary>
    /// Exports embedded font programs. The stand-in reads no font programs, so nothing is exported.
    /// </summary>
    public static class FontExporter
    {
        public static bool CanExport(Font font) => false;
        public static byte[] GetEmbeddedFontProgram(Font font) => null;
        public static bool GenerateWoff(Font font, Stream destination) => false;
    }
}
