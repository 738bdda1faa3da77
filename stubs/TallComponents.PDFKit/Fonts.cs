// Stand-in for TallComponents PDFKit.NET: fonts by name; an embedded TrueType program is kept as
// the PDF holds it and exported as WOFF. No glyph metrics or layout.
using System.Buffers.Binary;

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
        public bool Embedded => Program != null;
        internal byte[] Program { get; set; }
        public static Font Helvetica => new Font("Helvetica");
        public static Font TrueType(string path) => new Font(Path.GetFileNameWithoutExtension(path)) { Program = File.ReadAllBytes(path) };

        /// <summary>
        /// The font of a PDF font dictionary: its base name, style flags and embedded TrueType
        /// program (FontFile2) when there is one.
        /// </summary>
        internal static Font FromDictionary(PdfSharp.Pdf.PdfDictionary dict)
        {
            var name = dict.Elements.GetName("/BaseFont")?.TrimStart('/') ?? "Helvetica";
            var descriptor = Document.Resolve(dict.Elements["/FontDescriptor"]) as PdfSharp.Pdf.PdfDictionary;
            var program = Document.Resolve(descriptor?.Elements["/FontFile2"]) as PdfSharp.Pdf.PdfDictionary;
            var plain = name.Contains('+') ? name[(name.IndexOf('+') + 1)..] : name;
            return new Font(plain.Split(',', '-')[0], plain.Contains("Bold"), plain.Contains("Italic") || plain.Contains("Oblique"))
            {
                Name = name,
                Program = program?.Stream?.UnfilteredValue,
            };
        }
    }

    /// <summary>
    /// Exports embedded font programs: the TrueType data as embedded, or wrapped as WOFF 1.0 (tables
    /// stored uncompressed).
    /// </summary>
    public static class FontExporter
    {
        public static bool CanExport(Font font) => font?.Program != null;

        public static byte[] GetEmbeddedFontProgram(Font font) => font?.Program;

        public static bool GenerateWoff(Font font, Stream destination)
        {
            var sfnt = font?.Program;
            if (sfnt == null || sfnt.Length < 12)
                return false;
            int numTables = BinaryPrimitives.ReadUInt16BigEndian(sfnt.AsSpan(4));
            if (sfnt.Length < 12 + 16 * numTables)
                return false;
            var tables = new List<(uint Tag, uint Checksum, int Offset, int Length)>();
            for (int i = 0; i < numTables; i++)
            {
                var entry = sfnt.AsSpan(12 + 16 * i);
                int offset = (int)BinaryPrimitives.ReadUInt32BigEndian(entry[8..]), length = (int)BinaryPrimitives.ReadUInt32BigEndian(entry[12..]);
                if (offset < 0 || length < 0 || offset + length > sfnt.Length)
                    return false;
                tables.Add((BinaryPrimitives.ReadUInt32BigEndian(entry), BinaryPrimitives.ReadUInt32BigEndian(entry[4..]), offset, length));
            }
            static int Pad(int n) => (n + 3) & ~3;
            int headerSize = 44 + 20 * numTables;
            int total = headerSize + tables.Sum(t => Pad(t.Length));
            int sfntSize = 12 + 16 * numTables + tables.Sum(t => Pad(t.Length));
            var woff = new byte[total];
            var span = woff.AsSpan();
            BinaryPrimitives.WriteUInt32BigEndian(span, 0x774F4646);
            BinaryPrimitives.WriteUInt32BigEndian(span[4..], BinaryPrimitives.ReadUInt32BigEndian(sfnt));
            BinaryPrimitives.WriteUInt32BigEndian(span[8..], (uint)total);
            BinaryPrimitives.WriteUInt16BigEndian(span[12..], (ushort)numTables);
            BinaryPrimitives.WriteUInt32BigEndian(span[16..], (uint)sfntSize);
            int data = headerSize;
            for (int i = 0; i < numTables; i++)
            {
                var (tag, checksum, offset, length) = tables[i];
                var entry = span[(44 + 20 * i)..];
                BinaryPrimitives.WriteUInt32BigEndian(entry, tag);
                BinaryPrimitives.WriteUInt32BigEndian(entry[4..], (uint)data);
                BinaryPrimitives.WriteUInt32BigEndian(entry[8..], (uint)length);
                BinaryPrimitives.WriteUInt32BigEndian(entry[12..], (uint)length);
                BinaryPrimitives.WriteUInt32BigEndian(entry[16..], checksum);
                sfnt.AsSpan(offset, length).CopyTo(span[data..]);
                data += Pad(length);
            }
            destination.Write(woff, 0, woff.Length);
            return true;
        }
    }
}
