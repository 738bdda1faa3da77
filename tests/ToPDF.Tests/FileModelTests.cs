/*
 * Checks FileModel's conversion of single files to PDF through an AppManager. The cases are
 * images, text fixtures named like office files or mails, upper-case extensions, a comma-decimal
 * culture and unreadable input. Further cases cover input and output options that rename, move or
 * recycle the source and place the PDF elsewhere. xUnit builds one instance per test, so each test
 * gets its own GUID-named temp folder, which the constructor creates and Dispose deletes. The
 * helpers write fixture files into that folder, and PageCount reopens a produced PDF to count its
 * pages.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Threading;
using PdfSharp.Pdf.IO;
using ToPDF.Enums;
using ToPDF.Models;
using Xunit;

namespace ToPDF.Tests
{
    public class FileModelTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "topdf-" + Guid.NewGuid().ToString("N"));

        public FileModelTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            // Deletes recursively, so PDFs and moved sources in subfolders such as done and pdf go
            // with it.
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Writes a 40×30 bitmap filled with one colour in the given format and returns its path.
        /// ImageBecomesPdfBesideIt looks for that width of 40 inside the PDF.
        /// </summary>
        private string Image(string name, ImageFormat format)
        {
            var path = Path.Combine(dir, name);
            using (var bmp = new Bitmap(40, 30))
            {
                using (var g = Graphics.FromImage(bmp)) g.Clear(Color.SteelBlue);
                bmp.Save(path, format);
            }
            return path;
        }

        private string Text(string name, string text)
        {
            var path = Path.Combine(dir, name);
            File.WriteAllText(path, text);
            return path;
        }

        private static int PageCount(string pdf)
        {
            // Import mode is enough to read PageCount. The using block closes the file so the
            // folder can be deleted later.
            using (var doc = PdfReader.Open(pdf, PdfDocumentOpenMode.Import)) return doc.PageCount;
        }

        [Theory]
        [InlineData("picture.png")]
        [InlineData("picture.jpg")]
        [InlineData("picture.bmp")]
        [InlineData("picture.gif")]
        [InlineData("picture.tif")]
        public void ImageBecomesPdfBesideIt(string name)
        {
            // Picks the GDI+ format from the file name's ending. A .bmp name falls through to the
            // final Bmp case.
            var format = name.EndsWith(".png") ? ImageFormat.Png : name.EndsWith(".jpg") ? ImageFormat.Jpeg
                : name.EndsWith(".gif") ? ImageFormat.Gif : name.EndsWith(".tif") ? ImageFormat.Tiff : ImageFormat.Bmp;
            var model = new FileModel(Image(name, format));
            // The AppManager is disposed right after the conversion, before the PDF is inspected.
            using (var app = new AppManager()) model.ToPdf(app);

            Assert.Equal(StatusTypes.Complete, model.Status);
            // GetFullPath normalises FileNamePdf, so the comparison with the path beside the
            // source doesn't depend on how the path is written.
            Assert.Equal(Path.Combine(dir, "picture.pdf"), Path.GetFullPath(model.FileNamePdf));
            Assert.Equal(1, PageCount(model.FileNamePdf));
            // A plain-text search of the PDF for the image's width entry shows the 40-pixel bitmap
            // was embedded.
            Assert.Contains("/Width 40", File.ReadAllText(model.FileNamePdf));
        }

        [Theory]
        [InlineData("letter.txt", ApplicationTypes.Word)]
        [InlineData("table.csv", ApplicationTypes.Excel)]
        [InlineData("mail.msg", ApplicationTypes.Outlook)]
        public void OfficeFileBecomesPdfThroughItsProgram(string name, ApplicationTypes type)
        {
            // The content is plain text whatever the extension. The test expects the extension to
            // pick the program: .txt gives Word, .csv gives Excel and .msg gives Outlook.
            var model = new FileModel(Text(name, "Quarterly figures\r\nline two"));
            Assert.Equal(type, model.AppType);
            using (var app = new AppManager()) model.ToPdf(app);

            Assert.Equal(StatusTypes.Complete, model.Status);
            // Only at least one page is required. The PDF is looked up by the source's base name
            // plus .pdf.
            Assert.True(PageCount(Path.Combine(dir, Path.GetFileNameWithoutExtension(name) + ".pdf")) >= 1);
            // The mail's temporary web page is removed again.
            Assert.False(File.Exists(Path.Combine(dir, "mail.html")));
        }

        [Fact]
        public void MailLeavesTheWebPageBesideItAndReportsAFailedExport()
        {
            // A mail.html written beforehand beside mail.msg must survive the conversion with its
            // content unchanged.
            var page = Text("mail.html", "<p>My own page</p>");
            var mail = new FileModel(Text("mail.msg", "Quarterly figures"));
            var blocked = new FileModel(Text("note.msg", "Quarterly figures"));
            // Makes note.pdf a directory, so the second mail's export has no file it can write.
            Directory.CreateDirectory(Path.Combine(dir, "note.pdf"));
            using (var app = new AppManager())
            {
                mail.ToPdf(app);
                blocked.ToPdf(app);
            }

            Assert.Equal(StatusTypes.Complete, mail.Status);
            Assert.Equal(1, PageCount(Path.Combine(dir, "mail.pdf")));
            Assert.Equal("<p>My own page</p>", File.ReadAllText(page));
            // A PDF that can't be written is an error, not a completed file.
            Assert.Equal(StatusTypes.Error, blocked.Status);
        }

        [Fact]
        public void UpperCaseExtensionsConvertAsTheirLowerCaseTwins()
        {
            // Upper-case .JPG and .XLSX must still map to Image and Excel. The PDFs keep the base
            // name's case but get a lower-case .pdf ending, as in SHOT.pdf.
            var shot = new FileModel(Image("SHOT.JPG", ImageFormat.Jpeg));
            // This .XLSX holds plain text rather than a zipped workbook, yet it must still convert
            // to one page.
            var sheet = new FileModel(Text("SHEET.XLSX", "Quarterly figures\r\nline two"));
            using (var app = new AppManager())
            {
                shot.ToPdf(app);
                sheet.ToPdf(app);
            }

            Assert.Equal(ApplicationTypes.Image, shot.AppType);
            Assert.Equal(ApplicationTypes.Excel, sheet.AppType);
            Assert.Equal(1, PageCount(Path.Combine(dir, "SHOT.pdf")));
            Assert.Equal(1, PageCount(Path.Combine(dir, "SHEET.pdf")));
        }

        [Theory]
        [InlineData("de-DE")]
        [InlineData("fr-FR")]
        public void DocxBecomesPdfUnderCommaDecimalCulture(string culture)
        {
            // Builds a minimal .docx: a zip holding only word/document.xml with one paragraph of
            // non-ASCII text.
            var path = Path.Combine(dir, "brief.docx");
            using (var zip = ZipFile.Open(path, ZipArchiveMode.Create))
            using (var writer = new StreamWriter(zip.CreateEntry("word/document.xml").Open()))
                writer.Write("<w:document xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\"><w:body><w:p><w:r><w:t>Grüße</w:t></w:r></w:p></w:body></w:document>");
            var model = new FileModel(path);
            // The culture is changed only around the conversion and restored in finally. That way
            // a failing conversion can't leave later tests running under a culture that uses a
            // comma as decimal separator.
            var previous = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo(culture);
            try
            {
                using (var app = new AppManager()) model.ToPdf(app);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = previous;
            }

            Assert.Equal(StatusTypes.Complete, model.Status);
            Assert.Equal(1, PageCount(Path.Combine(dir, "brief.pdf")));
        }

        [Fact]
        public void UnreadableImageIsMarkedError()
        {
            // A .gif holding only the header text GIF89a can't be decoded as an image. The model
            // must report Error and leave no PDF behind.
            var model = new FileModel(Text("animation.gif", "GIF89a"));
            using (var app = new AppManager()) model.ToPdf(app);

            Assert.Equal(StatusTypes.Error, model.Status);
            Assert.False(File.Exists(Path.Combine(dir, "animation.pdf")));
        }

        [Fact]
        public void OutputIsNamedAndPlacedAndSourceIsMoved()
        {
            var source = Image("scan.png", ImageFormat.Png);
            var model = new FileModel(source);
            // Neither folder exists yet. With these settings the source moves to done/ok_scan.png
            // and the PDF is written as pdf/pre_scan_post.pdf.
            var input = new ArgInputModel { Folder = InputFolderEnum.SpecifiedFolder, FolderName = Path.Combine(dir, "done"), PreFix = "ok_" };
            var output = new ArgOutputModel { Folder = OutputFolderEnum.SpecifiedFolder, FolderName = Path.Combine(dir, "pdf"), PreFix = "pre_", PostFix = "_post" };
            using (var app = new AppManager()) model.ToPdf(app, input, output);

            Assert.Equal(StatusTypes.Complete, model.Status);
            Assert.True(File.Exists(Path.Combine(dir, "pdf", "pre_scan_post.pdf")));
            Assert.False(File.Exists(source));
            Assert.True(File.Exists(Path.Combine(dir, "done", "ok_scan.png")));
            // FileName follows the source to its new location after the move.
            Assert.Equal(Path.Combine(dir, "done", "ok_scan.png"), Path.GetFullPath(model.FileName));
        }

        [Fact]
        public void SourceIsRenamedInPlaceOrRecycled()
        {
            var renamed = new FileModel(Image("a.png", ImageFormat.Png));
            var recycled = new FileModel(Image("b.png", ImageFormat.Png));
            using (var app = new AppManager())
            {
                // A default input with only a postfix renames the source in place, so a.png
                // becomes a_done.png. TrashFolder removes b.png from the folder and leaves b.pdf.
                renamed.ToPdf(app, new ArgInputModel { PostFix = "_done" }, new ArgOutputModel());
                recycled.ToPdf(app, new ArgInputModel { Folder = InputFolderEnum.TrashFolder }, new ArgOutputModel());
            }

            Assert.True(File.Exists(Path.Combine(dir, "a_done.png")));
            Assert.False(File.Exists(Path.Combine(dir, "a.png")));
            Assert.Equal(StatusTypes.Complete, recycled.Status);
            Assert.False(File.Exists(Path.Combine(dir, "b.png")));
            Assert.True(File.Exists(Path.Combine(dir, "b.pdf")));
        }
    }
}
