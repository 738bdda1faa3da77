// Stand-in for the PDF engine the add-in drives (native, not in the tree). Print writes a PDF of the
// source's text with PDFsharp and applies the settings a PDF writer can: document info, encryption and
// permissions, PDF/A, page layout, bookmarks, append to an existing file, portfolio, attached original.
using System;
using System.Collections.Generic;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace Welvitor.PdfCommon.Net.Engine
{
    public class Converter : IConverter
    {
        public static int BatchDepth;

        private static readonly object FontSync = new object();
        private readonly Source source;
        private readonly ConverterSettings settings;

        public Converter(Source source)
        {
            this.source = source;
            settings = new ConverterSettings(source.Provider);
        }

        /// <summary>The settings of the last converter printed, for whoever checks what reached the engine.</summary>
        public static ConverterSettings LastPrinted { get; private set; }

        public IConverterSettings Settings()
        {
            return settings;
        }

        public void PreProcessDocument(string xmlFileName)
        {
            var sections = source.Layout == null ? new List<Section>() : source.Layout(settings);
            using (var writer = System.Xml.XmlWriter.Create(xmlFileName, new System.Xml.XmlWriterSettings { Indent = true }))
            {
                writer.WriteStartElement("Document");
                foreach (var section in sections)
                {
                    if (section.Title == null)
                        continue;
                    writer.WriteStartElement("Bookmark");
                    writer.WriteAttributeString("Level", section.Level.ToString());
                    writer.WriteAttributeString("Title", section.Title);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
        }

        public TaskStatement Print()
        {
            LastPrinted = settings;
            string target = settings.FileName;
            if (string.IsNullOrEmpty(target))
                return TaskStatement.error_nothing_to_print;
            string folder = Path.GetDirectoryName(Path.GetFullPath(target));
            if (!Directory.Exists(folder))
                return TaskStatement.error_create_directory;

            try
            {
                EnsureFonts();
                var document = new PdfDocument();
                bool append = File.Exists(target) && (settings.FileExistAction == FileExistAction.Append || settings.FileExistAction == FileExistAction.AppendOnSourceDocs);
                if (append)
                    ImportPages(document, target);
                if (source.PdfFileName != null)
                    ImportPages(document, source.PdfFileName);
                else
                    WriteSections(document, source.Layout(settings));
                if (document.PageCount == 0)
                    return TaskStatement.error_nothing_to_print;

                ApplyInfo(document);
                if (!string.IsNullOrEmpty(settings.AttachOriginalFileFolder) && source.SourceFileName != null && File.Exists(source.SourceFileName))
                    document.AddEmbeddedFile(Path.GetFileName(source.SourceFileName), source.SourceFileName);
                ApplySecurity(document);
                document.Save(target);

                if (!string.IsNullOrEmpty(settings.PortfolioFileName))
                    AddToPortfolio(target);
            }
            catch (UnauthorizedAccessException)
            {
                return TaskStatement.error_permission_denied;
            }
            catch (IOException)
            {
                return TaskStatement.error_save_a;
            }
            return TaskStatement.success_delay_saving;
        }

        public void Dispose()
        {
        }

        private static void EnsureFonts()
        {
            lock (FontSync)
            {
                if (GlobalFontSettings.FontResolver == null)
                    GlobalFontSettings.FontResolver = new StandInFontResolver();
            }
        }

        /// <summary>Adds the file's pages and its bookmarks (pointing at the added pages).</summary>
        private static void ImportPages(PdfDocument document, string fileName)
        {
            using (var input = PdfReader.Open(fileName, PdfDocumentOpenMode.Import))
            {
                var pages = new Dictionary<PdfSharp.Pdf.Advanced.PdfReference, PdfPage>();
                foreach (PdfPage page in input.Pages)
                    pages[page.Reference] = document.AddPage(page);
                ImportOutlines(input.Outlines, document.Outlines, pages);
            }
        }

        private static void ImportOutlines(PdfOutlineCollection from, PdfOutlineCollection to, Dictionary<PdfSharp.Pdf.Advanced.PdfReference, PdfPage> pages)
        {
            foreach (PdfOutline outline in from)
            {
                PdfPage page;
                if (outline.DestinationPage == null || !pages.TryGetValue(outline.DestinationPage.Reference, out page))
                    continue;
                var copy = to.Add(outline.Title, page, outline.Opened);
                copy.PageDestinationType = outline.PageDestinationType;
                copy.Top = outline.Top;
                ImportOutlines(outline.Outlines, copy.Outlines, pages);
            }
        }

        private void WriteSections(PdfDocument document, List<Section> sections)
        {
            var font = new XFont("Sans", 10);
            const double margin = 50, lineHeight = 14;
            PdfPage page = null;
            XGraphics gfx = null;
            double y = 0;
            var parents = new Dictionary<int, PdfOutline>();
            try
            {
                foreach (var section in sections)
                {
                    // A section with no text makes no page.
                    if (section.Lines.TrueForAll(line => line.Trim().Length == 0))
                        continue;
                    if (page == null || section.NewPage)
                    {
                        if (gfx != null) gfx.Dispose();
                        page = document.AddPage();
                        gfx = XGraphics.FromPdfPage(page);
                        y = margin;
                    }
                    if (settings.Bookmarks && !string.IsNullOrEmpty(section.Title))
                    {
                        PdfOutline parent;
                        var outlines = parents.TryGetValue(section.Level - 1, out parent) ? parent.Outlines : document.Outlines;
                        var outline = outlines.Add(section.Title, page, true);
                        outline.PageDestinationType = PdfPageDestinationType.FitH;
                        outline.Top = page.Height.Point - y;
                        parents[section.Level] = outline;
                    }
                    foreach (var line in section.Lines)
                    {
                        if (y + lineHeight > page.Height.Point - margin)
                        {
                            gfx.Dispose();
                            page = document.AddPage();
                            gfx = XGraphics.FromPdfPage(page);
                            y = margin;
                        }
                        if (line.Length > 0)
                            gfx.DrawString(line, font, XBrushes.Black, new XPoint(margin, y + 10));
                        y += lineHeight;
                    }
                }
            }
            finally
            {
                if (gfx != null) gfx.Dispose();
            }
        }

        private void ApplyInfo(PdfDocument document)
        {
            if (settings.Title != null) document.Info.Title = settings.Title;
            if (settings.Author != null) document.Info.Author = settings.Author;
            if (settings.Subject != null) document.Info.Subject = settings.Subject;
            document.Info.Creator = "Welvitor PDF engine stand-in";
            switch (settings.PageView)
            {
                case PageView.SinglePage: document.PageLayout = PdfPageLayout.SinglePage; break;
                case PageView.OneColumn: document.PageLayout = PdfPageLayout.OneColumn; break;
                case PageView.TwoColumnLeft: document.PageLayout = PdfPageLayout.TwoColumnLeft; break;
                case PageView.TwoColumnRight: document.PageLayout = PdfPageLayout.TwoColumnRight; break;
            }
            if (settings.Bookmarks && document.Outlines.Count > 0)
                document.PageMode = PdfPageMode.UseOutlines;
            if (settings.Compliance == PdfCompliance.PdfA)
                document.SetPdfA();
        }

        private void ApplySecurity(PdfDocument document)
        {
            if (string.IsNullOrEmpty(settings.UserPassword) && string.IsNullOrEmpty(settings.OwnerPassword) && settings.Encryption == EncryptionLevel.None)
                return;
            var security = document.SecuritySettings;
            if (!string.IsNullOrEmpty(settings.UserPassword)) security.UserPassword = settings.UserPassword;
            security.OwnerPassword = string.IsNullOrEmpty(settings.OwnerPassword) ? (settings.UserPassword ?? string.Empty) + "#owner" : settings.OwnerPassword;
            security.PermitPrint = settings.AllowPrint != PrintPermission.NotAllowed;
            security.PermitFullQualityPrint = settings.AllowPrint == PrintPermission.HighResolution;
            security.PermitModifyDocument = settings.AllowEdit == EditPermission.AnyExceptExtract;
            security.PermitAnnotations = settings.AllowEdit >= EditPermission.Comments;
            security.PermitFormsFill = settings.AllowEdit >= EditPermission.FillForms;
            security.PermitAssembleDocument = settings.AllowEdit == EditPermission.AnyExceptExtract;
            security.PermitExtractContent = settings.AllowCopyContent == EnabledState.Enabled;
            var handler = document.SecurityHandler;
            switch (settings.Encryption)
            {
                case EncryptionLevel.RC4_40: handler.SetEncryptionToV1(); break;
                case EncryptionLevel.AES_128: handler.SetEncryptionToV4UsingAES(true); break;
                case EncryptionLevel.AES_256: handler.SetEncryptionToV5(true); break;
                default: handler.SetEncryptionToV2With128Bits(); break;
            }
        }

        /// <summary>
        /// Keeps a copy of each item in a folder beside the portfolio and writes the portfolio anew: a cover
        /// page listing the items, and the items embedded.
        /// </summary>
        private void AddToPortfolio(string itemFileName)
        {
            string portfolio = settings.PortfolioFileName;
            string items = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(portfolio)), "." + Path.GetFileName(portfolio) + ".items");
            Directory.CreateDirectory(items);
            File.Copy(itemFileName, Path.Combine(items, Path.GetFileName(itemFileName)), true);

            using (var document = new PdfDocument())
            {
                var cover = document.AddPage();
                var font = new XFont("Sans", 12);
                double y = 60;
                using (var gfx = XGraphics.FromPdfPage(cover))
                {
                    gfx.DrawString("Portfolio", new XFont("Sans", 16), XBrushes.Black, new XPoint(50, y));
                    foreach (string item in Directory.GetFiles(items))
                        gfx.DrawString(Path.GetFileName(item), font, XBrushes.Black, new XPoint(50, y += 20));
                }
                foreach (string item in Directory.GetFiles(items))
                    document.AddEmbeddedFile(Path.GetFileName(item), item);
                document.Save(portfolio);
            }
        }
    }
}
