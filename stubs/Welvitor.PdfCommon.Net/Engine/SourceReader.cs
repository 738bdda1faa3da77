// Stand-in for the PDF engine the add-in drives (native, not in the tree). It reads the text of an
// Office document through the NetOffice stand-in, or the text of a file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Welvitor.PdfCommon.Net.Enums.Creator.Preprocessing;

namespace Welvitor.PdfCommon.Net.Engine
{
    public static class SourceReader
    {
        public static Source FromDocument(object document)
        {
            var word = document as NetOffice.WordApi._Document;
            if (word != null)
                return new Source { Provider = CPrintProviderType.WORD_PRINT_PROVIDER, SourceFileName = word.FullName, Layout = s => WordSections(word) };
            var workbook = document as NetOffice.ExcelApi._Workbook;
            if (workbook != null)
                return new Source { Provider = CPrintProviderType.EXCEL_PRINT_PROVIDER, SourceFileName = workbook.FullName, Layout = s => ExcelSections(workbook, s.SheetsLayout) };
            var presentation = document as NetOffice.PowerPointApi._Presentation;
            if (presentation != null)
                return new Source { Provider = CPrintProviderType.PPT_PRINT_PROVIDER, SourceFileName = presentation.FullName, Layout = s => SlideSections(presentation, s.SlidesLayout) };
            var mail = document as NetOffice.OutlookApi._MailItem;
            if (mail != null)
                return new Source { Provider = CPrintProviderType.Outlook, Layout = s => TextSections(mail.Subject, mail.Body) };
            string text = document == null ? string.Empty : document.ToString();
            return new Source { Provider = CPrintProviderType.GENERIC_PRINT_PROVIDER, Layout = s => TextSections(null, text) };
        }

        public static Source FromFile(string fileName)
        {
            string ext = (Path.GetExtension(fileName) ?? string.Empty).ToLowerInvariant();
            var source = new Source { SourceFileName = fileName };
            switch (ext)
            {
                case ".pdf":
                    source.Provider = CPrintProviderType.FILE_PRINT_PROVIDER;
                    source.PdfFileName = fileName;
                    return source;
                case ".doc": case ".docx": case ".rtf": case ".dot": case ".dotx":
                    source.Provider = CPrintProviderType.WORD_PRINT_PROVIDER;
                    break;
                case ".xls": case ".xlsx": case ".csv":
                    source.Provider = CPrintProviderType.EXCEL_PRINT_PROVIDER;
                    break;
                case ".ppt": case ".pptx":
                    source.Provider = CPrintProviderType.PPT_PRINT_PROVIDER;
                    break;
                case ".msg": case ".eml": case ".ics": case ".oft": case ".htm": case ".html": case ".mht":
                    source.Provider = CPrintProviderType.Outlook;
                    break;
                default:
                    source.Provider = CPrintProviderType.GENERIC_PRINT_PROVIDER;
                    break;
            }
            source.Layout = s =>
            {
                string text = File.Exists(fileName) ? File.ReadAllText(fileName) : string.Empty;
                if (ext == ".htm" || ext == ".html")
                    text = System.Net.WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(text, @"<(br|/p|/div|/tr|/h\d)[^>]*>", "\n", RegexOptions.IgnoreCase), "<[^>]*>", string.Empty));
                return TextSections(ext == ".msg" && File.Exists(fileName) ? MailTitle(fileName) : Path.GetFileName(fileName), text);
            };
            return source;
        }

        /// <summary>A mail's section is named by its subject (the file name when it has none).</summary>
        private static string MailTitle(string fileName)
        {
            var mail = new NetOffice.OutlookApi._NameSpace().OpenSharedItem(fileName) as NetOffice.OutlookApi._MailItem;
            return mail != null && !string.IsNullOrEmpty(mail.Subject) ? mail.Subject : Path.GetFileName(fileName);
        }

        private static List<Section> TextSections(string title, string text)
        {
            var section = new Section(title, 1, true);
            section.Lines.AddRange(SplitLines(text));
            return new List<Section> { section };
        }

        private static IEnumerable<string> SplitLines(string text)
        {
            return (text ?? string.Empty).Replace("\r\n", "\n").Split('\n', '\r', '\v');
        }

        private static List<Section> WordSections(NetOffice.WordApi._Document document)
        {
            var sections = new List<Section>();
            var current = new Section(null, 0, true);
            sections.Add(current);
            foreach (NetOffice.WordApi.Paragraph paragraph in document.Paragraphs)
            {
                string text = paragraph.Range.Text.TrimEnd('\r', '\n');
                int level = (int)paragraph.OutlineLevel;
                if (level >= 1 && level <= 9)
                {
                    current = new Section(text, level, false);
                    sections.Add(current);
                }
                current.Lines.Add(text);
            }
            return sections;
        }

        private static List<Section> ExcelSections(NetOffice.ExcelApi._Workbook workbook, SheetsLayout layout)
        {
            var sections = new List<Section>();
            if (layout == SheetsLayout.Selection)
            {
                var range = workbook.Application.Selection as NetOffice.ExcelApi.Range;
                var section = new Section(range == null ? null : range.Worksheet.Name, 1, true);
                if (range != null)
                    section.Lines.AddRange(Rows(range.Value2));
                sections.Add(section);
                return sections;
            }
            var sheets = layout == SheetsLayout.Workbook
                ? workbook.Worksheets.Cast<NetOffice.ExcelApi.Worksheet>().ToList()
                : new List<NetOffice.ExcelApi.Worksheet> { (NetOffice.ExcelApi.Worksheet)workbook.ActiveSheet };
            foreach (var sheet in sheets)
            {
                var section = new Section(sheet.Name, 1, true);
                section.Lines.AddRange(Rows(sheet.UsedRange.Value2));
                sections.Add(section);
            }
            return sections;
        }

        private static IEnumerable<string> Rows(object value)
        {
            var cells = value as object[,];
            if (cells == null)
            {
                yield return value == null ? string.Empty : value.ToString();
                yield break;
            }
            for (int r = cells.GetLowerBound(0); r <= cells.GetUpperBound(0); r++)
            {
                var row = new List<string>();
                for (int c = cells.GetLowerBound(1); c <= cells.GetUpperBound(1); c++)
                    row.Add(cells[r, c] == null ? string.Empty : cells[r, c].ToString());
                yield return string.Join("    ", row);
            }
        }

        private static List<Section> SlideSections(NetOffice.PowerPointApi._Presentation presentation, enSlidesLayout layout)
        {
            int perPage = layout == enSlidesLayout.TwoSlideHandouts ? 2 : layout == enSlidesLayout.SixSlideHandouts ? 6 : 1;
            var sections = new List<Section>();
            int index = 0;
            foreach (NetOffice.PowerPointApi.Slide slide in presentation.Slides)
            {
                var texts = ShapeTexts(slide.Shapes).ToList();
                var section = new Section(texts.FirstOrDefault(), 1, index % perPage == 0);
                section.Lines.AddRange(texts.SelectMany(SplitLines));
                if (layout == enSlidesLayout.Notes)
                    section.Lines.AddRange(ShapeTexts(slide.NotesPage.Shapes).SelectMany(SplitLines));
                section.Lines.Add(string.Empty);
                sections.Add(section);
                index++;
            }
            return sections;
        }

        private static IEnumerable<string> ShapeTexts(NetOffice.PowerPointApi.Shapes shapes)
        {
            foreach (NetOffice.PowerPointApi.Shape shape in shapes)
            {
                if (shape.HasTextFrame == NetOffice.OfficeApi.Enums.MsoTriState.msoTrue)
                    yield return shape.TextFrame.TextRange.Text;
            }
        }
    }
}
