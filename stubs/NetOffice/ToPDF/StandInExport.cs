// Stand-in for the Office programs' "export as PDF": Office is not here, so a document is exported as a PDF of
// its text (OOXML parts are read for their text runs, text files as text, other files for their readable strings).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace NetOffice
{
    internal static class StandInExport
    {
        private static readonly object fontLock = new object();

        /// <summary>
        /// The Office exports render the document's layout, but this writes only the text that
        /// ReadText gets from the file. It uses one 10-point font, cuts lines at 95 characters and
        /// always writes at least one page.
        /// </summary>
        public static void WritePdf(string sourcePath, string pdfPath)
        {
            WriteTextPdf(ReadText(sourcePath), pdfPath);
        }

        public static void WriteTextPdf(string text, string pdfPath)
        {
            lock (fontLock)
            {
                if (GlobalFontSettings.FontResolver == null)
                    GlobalFontSettings.FontResolver = new StandInFontResolver();
            }

            using (var document = new PdfDocument())
            {
                var font = new XFont(StandInFontResolver.FamilyName, 10);
                const double margin = 50, lineHeight = 14;
                PdfPage page = null;
                XGraphics gfx = null;
                double y = 0;
                foreach (var line in Wrap(text, 95))
                {
                    if (gfx == null || y > page.Height.Point - margin)
                    {
                        gfx?.Dispose();
                        page = document.AddPage();
                        gfx = XGraphics.FromPdfPage(page);
                        y = margin;
                    }
                    gfx.DrawString(line, font, XBrushes.Black, margin, y);
                    y += lineHeight;
                }
                if (gfx == null) document.AddPage();
                gfx?.Dispose();
                document.Save(pdfPath);
            }
        }

        private static IEnumerable<string> Wrap(string text, int width)
        {
            foreach (var raw in text.Replace("\r\n", "\n").Split('\n'))
            {
                var line = raw.Replace("\t", "    ");
                do
                {
                    yield return line.Length > width ? line.Substring(0, width) : line;
                    line = line.Length > width ? line.Substring(width) : "";
                } while (line.Length > 0);
            }
        }

        /// <summary>
        /// Files starting with "PK" are read as OOXML zip packages. Otherwise HTML loses its tags,
        /// the listed text formats are read as UTF-8, and any other file gives only runs of four or
        /// more readable characters.
        /// </summary>
        public static string ReadText(string path)
        {
            var bytes = File.ReadAllBytes(path);
            if (bytes.Length > 1 && bytes[0] == 'P' && bytes[1] == 'K')
                return ReadPackageText(path);

            var ext = Path.GetExtension(path).ToLowerInvariant();
            if (ext == ".htm" || ext == ".html")
            {
                var html = Encoding.UTF8.GetString(bytes);
                html = Regex.Replace(html, @"<(script|style)[^>]*>.*?</\1>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
                html = Regex.Replace(html, @"<br\s*/?>|</p>|</div>|</tr>|</h\d>", "\n", RegexOptions.IgnoreCase);
                return WebUtility.HtmlDecode(Regex.Replace(html, "<[^>]*>", "")).Trim();
            }
            if (ext == ".txt" || ext == ".csv" || ext == ".rtf" || ext == ".mpx")
                return Encoding.UTF8.GetString(bytes);

            // Binary formats: the runs of readable characters, single-byte and UTF-16.
            var ascii = Regex.Matches(Encoding.GetEncoding(28591).GetString(bytes), @"[\x20-\x7E]{4,}").Cast<Match>().Select(m => m.Value);
            var unicode = Regex.Matches(Encoding.Unicode.GetString(bytes, 0, bytes.Length & ~1), @"[\u0020-\u007E\u3000-\u9FFF\uFF00-\uFFEF]{4,}").Cast<Match>().Select(m => m.Value);
            return string.Join("\n", unicode.Concat(ascii).Distinct());
        }

        private static string ReadPackageText(string path)
        {
            using (var zip = ZipFile.OpenRead(path))
            {
                var lines = new List<string>();
                var shared = new List<string>();
                var sharedEntry = zip.GetEntry("xl/sharedStrings.xml");
                if (sharedEntry != null)
                    shared.AddRange(Load(sharedEntry.Open()).Descendants().Where(e => e.Name.LocalName == "si")
                        .Select(si => string.Concat(si.Descendants().Where(e => e.Name.LocalName == "t").Select(e => e.Value))));

                // Parts go in order of name length, then name, so sheet2.xml comes before
                // sheet10.xml, rather than in the order the document itself defines.
                foreach (var entry in zip.Entries.Where(e => IsContentPart(e.FullName)).OrderBy(e => e.FullName.Length).ThenBy(e => e.FullName))
                {
                    var xml = Load(entry.Open());
                    if (entry.FullName.StartsWith("xl/"))
                    {
                        foreach (var row in xml.Descendants().Where(e => e.Name.LocalName == "row"))
                            lines.Add(string.Join("\t", row.Elements().Where(e => e.Name.LocalName == "c").Select(c => CellText(c, shared))));
                    }
                    else
                    {
                        foreach (var p in xml.Descendants().Where(e => e.Name.LocalName == "p"))
                            lines.Add(string.Concat(p.Descendants().Where(e => e.Name.LocalName == "t").Select(e => e.Value)));
                    }
                }
                return string.Join("\n", lines);
            }
        }

        private static bool IsContentPart(string name)
        {
            return name == "word/document.xml"
                || (name.StartsWith("xl/worksheets/sheet") && name.EndsWith(".xml"))
                || (name.StartsWith("ppt/slides/slide") && name.EndsWith(".xml"))
                || (name.StartsWith("visio/pages/page") && name.EndsWith(".xml"));
        }

        private static string CellText(XElement cell, List<string> shared)
        {
            var type = (string)cell.Attribute("t");
            var value = cell.Elements().FirstOrDefault(e => e.Name.LocalName == "v")?.Value;
            if (type == "s" && int.TryParse(value, out var index) && index < shared.Count) return shared[index];
            if (type == "inlineStr") return string.Concat(cell.Descendants().Where(e => e.Name.LocalName == "t").Select(e => e.Value));
            return value ?? "";
        }

        private static XDocument Load(Stream stream)
        {
            using (stream)
                return XDocument.Load(stream);
        }
    }
}
