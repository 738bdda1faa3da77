/*
 * Represents one source file that is to be turned into a PDF. The constructor reads the file's
 * extension and last-write time and sorts it into an Office application type or an image. ToPdf
 * builds the output path through getPdfFileName and runs the export through the automation objects
 * held by AppManager, or through PDFsharp for images. Afterwards it sends the input to the recycle
 * bin or renames or moves it. Status moves from Processing to Complete or Error, and FileNamePdf
 * holds either the PDF path or the error text. The setters raise PropertyChanged only when a value
 * really changes, so a bound view follows progress.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using NetOffice.ExcelApi;
using NetOffice.ExcelApi.Enums;
using NetOffice.MSProjectApi;
using NetOffice.MSProjectApi.Enums;
using NetOffice.OutlookApi;
using NetOffice.OutlookApi.Enums;
using NetOffice.PowerPointApi;
using NetOffice.PowerPointApi.Enums;
using NetOffice.OfficeApi;
using NetOffice.VisioApi.Enums;
using NetOffice.WordApi;
using NetOffice.WordApi.Enums;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using ToPDF.Enums;
using ToPDF.Extentions;

namespace ToPDF.Models
{
    public class FileModel : INotifyPropertyChanged
    {
        /// <summary> 対象ファイルフィルタ(Open Dialog用) </summary>
        public static string[] TargetFiles
        {
            get
            {
                // A new array is built on every read, so any change to the public static lists
                // shows up in the next dialog filter.
                return ExcelFiles.Concat(WordFiles)
                    .Concat(PowerPointFiles)
                    .Concat(OutlookFiles)
                    .Concat(VisioFiles)
                    .Concat(MsProjectFiles)
                    .Concat(ImageFiles)
                    .ToArray();
            }
        }

        /// <summary> Excelファイル拡張子配列 </summary>
        public static string[] ExcelFiles = new[] { ".xls", ".xlsm", ".xlsb", ".xlsx", ".csv" };
        /// <summary> Wordファイル拡張子配列 </summary>
        public static string[] WordFiles = new[] { ".doc", ".docm", ".docx", ".htm", ".html", ".odt", ".rtf", ".txt" };
        /// <summary> PowerPointファイル拡張子配列 </summary>
        public static string[] PowerPointFiles = new[] { ".ppt", ".pptx", ".pptm" };
        /// <summary> Outlookファイル拡張子配列 </summary>
        public static string[] OutlookFiles = new[] { ".msg" };
        /// <summary> Visioファイル拡張子配列 </summary>
        public static string[] VisioFiles = new[] { ".vsd", ".vsdx", ".vsdm", ".vssx", ".vssm", ".vstx", ".vstm" };
        /// <summary> Microsoft Projectファイル拡張子配列 </summary>
        public static string[] MsProjectFiles = new[] { ".mpp", ".mpt", ".mpx" };
        /// <summary> 画像ファイル拡張子配列 </summary>
        public static string[] ImageFiles = new[] { ".tif", ".tiff", ".png", ".jpeg", ".jpg", ".gif", ".bmp" };
        /// <summary> イベントハンドラー。 </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// These backing fields are changed only through the property setters, so every change goes
        /// through the equality check and raises PropertyChanged.
        /// </summary>
        private string _fileName;
        private string _fileNamePdf;
        private string _extention;
        private DateTime _lastWriteTime;
        private ApplicationTypes _appType;
        private StatusTypes _status;

        /// <summary>
        /// Set by the constructor and again after the input file is moved, so it always names the
        /// input's current location.
        /// </summary>
        public string FileName
        {
            get { return _fileName; }
            private set
            {
                if (string.Equals(_fileName, value, StringComparison.Ordinal)) return;
                _fileName = value;
                OnPropertyChanged("FileName");
            }
        }

        /// <summary>
        /// On success this holds the full PDF path; after a failure it holds the exception messages
        /// instead.
        /// </summary>
        public string FileNamePdf
        {
            get { return _fileNamePdf; }
            private set
            {
                if (string.Equals(_fileNamePdf, value, StringComparison.Ordinal)) return;
                _fileNamePdf = value;
                OnPropertyChanged("FileNamePdf");
            }
        }

        /// <summary>
        /// Keeps the leading dot from Path.GetExtension, for example ".docx". A name with no
        /// extension gives an empty string, which matches no list, so the constructor throws.
        /// </summary>
        public string Extention
        {
            get { return _extention; }
            private set
            {
                if (string.Equals(_extention, value, StringComparison.Ordinal)) return;
                _extention = value;
                OnPropertyChanged("Extention");
            }
        }

        public DateTime LastWriteTime
        {
            get { return _lastWriteTime; }
            set
            {
                if (_lastWriteTime == value) return;
                _lastWriteTime = value;
                OnPropertyChanged("LastWriteTime");
            }
        }

        public ApplicationTypes AppType
        {
            get { return _appType; }
            set
            {
                if (_appType == value) return;
                _appType = value;
                OnPropertyChanged("AppType");
            }
        }

        public StatusTypes Status
        {
            get { return _status; }
            set
            {
                if (_status == value) return;
                _status = value;
                OnPropertyChanged("Status");
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        public FileModel(string fileName)
        {
            // The checks below run in a fixed order, but the seven lists share no extension, so
            // the order never changes which AppType is chosen.
            FileName = fileName;

            // Only the part after the last dot counts: "report.final.xlsx" gives ".xlsx".
            Extention = Path.GetExtension(fileName);
            LastWriteTime = File.GetLastWriteTime(fileName);

            // Matching ignores case, so ".XLSX" is an Excel file. An extension in no list ends in
            // the exception, so the constructor never returns a model without an AppType.
            if (ExcelFiles.Contains(Extention, StringComparer.OrdinalIgnoreCase)) AppType = ApplicationTypes.Excel;
            else if (WordFiles.Contains(Extention, StringComparer.OrdinalIgnoreCase)) AppType = ApplicationTypes.Word;
            else if (PowerPointFiles.Contains(Extention, StringComparer.OrdinalIgnoreCase)) AppType = ApplicationTypes.PowerPoint;
            else if (OutlookFiles.Contains(Extention, StringComparer.OrdinalIgnoreCase)) AppType = ApplicationTypes.Outlook;
            else if (VisioFiles.Contains(Extention, StringComparer.OrdinalIgnoreCase)) AppType = ApplicationTypes.Visio;
            else if (MsProjectFiles.Contains(Extention, StringComparer.OrdinalIgnoreCase)) AppType = ApplicationTypes.MsProject;
            else if (ImageFiles.Contains(Extention, StringComparer.OrdinalIgnoreCase)) AppType = ApplicationTypes.Image;
            else throw new ApplicationException();
        }

        /// <summary>
        /// PDFに変換
        /// </summary>
        /// <param name="app">アプリケーション管理</param>
        public void ToPdf(AppManager app)
        {
            // With InputFolderEnum.None and an empty prefix and postfix, the rebuilt input path
            // equals FileName, so the input stays where it is. The PDF is written beside the
            // input.
            ToPdf(app, new ArgInputModel {
                Folder = Enums.InputFolderEnum.None,
                FolderName = "",
                PreFix = "",
                PostFix = ""
            }, new ArgOutputModel
            {
                Folder = Enums.OutputFolderEnum.SameAsFile,
                FolderName = "",
                PreFix = "",
                PostFix = ""
            });
        }

        /// <summary>
        /// PDFに変換
        /// </summary>
        /// <param name="app">アプリケーション管理</param>
        /// <param name="input">入力引数</param>
        /// <param name="output">出力引数</param>
        public void ToPdf(AppManager app, ArgInputModel input, ArgOutputModel output)
        {
            // Set before the try so a bound view shows the file as busy while the export blocks.
            // Every path out of the try then sets Complete or Error.
            Status = StatusTypes.Processing;
            try
            {
                //PDF出力ファイル名取得
                FileNamePdf = getPdfFileName(output);

                FileInfo fileInfo = new FileInfo(FileNamePdf);
                fileInfo.Delete2();

                switch (AppType)
                {
                    case ApplicationTypes.Excel:
                        // Opened read-only with link updates off. Close(false) discards any
                        // changes before the using block releases the COM proxy.
                        using (var file = app.Excel.Workbooks.Open(FileName, false, true))
                        {
                            file.ExportAsFixedFormat(XlFixedFormatType.xlTypePDF, FileNamePdf);
                            file.Close(false);
                        }
                        break;        
                    case ApplicationTypes.Word:
                        // Opened read-only without a conversion prompt. The export includes
                        // markup, so tracked changes and comments appear in the PDF.
                        using (var file = app.Word.Documents.Open(FileName, false, true))
                        {
                            file.ExportAsFixedFormat(
                                FileNamePdf, WdExportFormat.wdExportFormatPDF, false, 0, 0, 1, 1, WdExportItem.wdExportDocumentWithMarkup);
                            file.Close(false);
                        }
                        break;
                    case ApplicationTypes.PowerPoint:
                        // Opened read-only and without a window. Close() further down passes no
                        // save option.
                        using (var file = app.PowerPoint.Presentations.Open(FileName, true, 0, false))
                        {
                            // Adding the print range and the export both sit inside the retried
                            // action, so each retry repeats them together.
                            new RetryExecutor(3, 100).Execute(() =>
                            {
                                // The range covers slide 1 only, while both export calls also pass
                                // ppPrintAll as the range type.
                                var prRange = file.PrintOptions.Ranges.Add(1, 1);
                                // CanFormat2 comes from AppManager. The ExportAsFixedFormat2 call
                                // takes the same arguments as the other branch plus one more
                                // trailing flag.
                                if (app.CanFormat2)
                                {
                                    file.ExportAsFixedFormat2(
                                        FileNamePdf,
                                        PpFixedFormatType.ppFixedFormatTypePDF,
                                        PpFixedFormatIntent.ppFixedFormatIntentPrint,
                                        false,
                                        PpPrintHandoutOrder.ppPrintHandoutVerticalFirst,
                                        PpPrintOutputType.ppPrintOutputSlides,
                                        false,
                                        prRange,
                                        PpPrintRangeType.ppPrintAll,
                                        "",
                                        false,
                                        true,
                                        true,
                                        true,
                                        false,
                                        true);
                                }
                                else
                                {
                                    file.ExportAsFixedFormat(
                                        FileNamePdf,
                                        PpFixedFormatType.ppFixedFormatTypePDF,
                                        PpFixedFormatIntent.ppFixedFormatIntentPrint,
                                        false,
                                        PpPrintHandoutOrder.ppPrintHandoutVerticalFirst,
                                        PpPrintOutputType.ppPrintOutputSlides,
                                        false,
                                        prRange,
                                        PpPrintRangeType.ppPrintAll,
                                        "",
                                        false,
                                        true,
                                        true,
                                        true,
                                        false);
                                }
                            });
                            file.Close();
                        }
                        break;
                    case ApplicationTypes.Outlook:
                        // A .msg that is not a MailItem gives null here. SaveAs then throws, and
                        // the catch below ends in the Error status.
                        using (var item = app.Outlook.GetNamespace("MAPI").OpenSharedItem(FileName) as MailItem)
                        {
                            var tempFileNameOnly = Path.GetFileNameWithoutExtension(FileName);
                            // The temporary .html gets a folder of its own, so a file of the same
                            // name beside the mail is left alone.
                            var tempFolder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
                            var tempHtmlFilePath = Path.Combine(tempFolder,
                                tempFileNameOnly + ".html");
                            // The content is MHTML but is saved under a .html name, which is what
                            // lets the nested FileModel treat it as a Word file.
                            item.SaveAs(tempHtmlFilePath, OlSaveAsType.olMHTML);

                            // The temporary .html is in WordFiles, so this nested call converts it
                            // through Word. It has the mail's base name and writes to the folder
                            // of FileNamePdf, so it produces the same PDF path as FileNamePdf
                            // above. It also applies the same input post-processing to the
                            // temporary file.
                            FileModel tmpItem = new FileModel(tempHtmlFilePath);
                            // The output prefix and postfix are passed on, so the PDF name matches
                            // what getPdfFileName gave this mail.
                            tmpItem.ToPdf(app, input, new ArgOutputModel { Folder = OutputFolderEnum.SpecifiedFolder, FolderName = Path.GetDirectoryName(FileNamePdf), PreFix = output.PreFix, PostFix = output.PostFix });

                            // tmpItem.FileName reflects any rename or move made by the nested
                            // input post-processing, so the delete targets the temp file's final
                            // place. A file already sent to the recycle bin is simply missing
                            // here, and File.Delete does not throw for a missing file.
                            System.IO.File.Delete(tmpItem.FileName);
                            // The temp folder is removed before the error check below, so it is
                            // cleaned up even when the nested conversion failed. After this case,
                            // the .msg itself still goes through this call's own input
                            // post-processing.
                            Directory.Delete(tempFolder, true);
                            // The nested call keeps its failure in its own status.
                            if (tmpItem.Status == StatusTypes.Error) throw new ApplicationException(tmpItem.FileNamePdf);
                        }
                        break;
                    case ApplicationTypes.Visio:
                        // visOpenRO opens the drawing read-only. The export uses print intent and
                        // covers all pages.
                        using (var file = (NetOffice.VisioApi.IVDocument)app.Visio.Documents.OpenEx(FileName, (short)VisOpenSaveArgs.visOpenRO))
                        {
                            file.ExportAsFixedFormat(VisFixedFormatTypes.visFixedFormatPDF, FileNamePdf,VisDocExIntent.visDocExIntentPrint, VisPrintOutRange.visPrintAll);
                            file.Close();
                        }
                        break;
                    case ApplicationTypes.MsProject:
                        // Project has no per-document object here. FileCloseAll with pjDoNotSave
                        // closes every project open in that instance without saving.
                        var fd = app.MsProject;
                        fd.FileOpenEx(FileName, true);
                        fd.DocumentExport(FileNamePdf, PjDocExportType.pjPDF);
                        fd.FileCloseAll(PjSaveType.pjDoNotSave);
                        break;
                    case ApplicationTypes.Image:
                        // The PDF gets a single page, and the image is drawn at its top-left
                        // corner at the size XImage reports, with no scaling.
                        using (PdfDocument doc = new PdfDocument())
                        {
                            doc.Pages.Add(new PdfPage());
                            // PDFsharp's own importers read no GIF or TIFF: those are decoded here
                            // and handed over as PNG (a TIFF's first page only).
                            var png = new MemoryStream();
                            // For any other image type the stream stays empty, and the Length test
                            // below falls back to FromFile. For example, ".PNG" skips this branch
                            // and is read directly.
                            if (new[] { ".gif", ".tif", ".tiff" }.Contains(Extention, StringComparer.OrdinalIgnoreCase))
                            {
                                using (var bitmap = System.Drawing.Image.FromFile(FileName))
                                    bitmap.Save(png, System.Drawing.Imaging.ImageFormat.Png);
                                // Rewinds the stream so FromStream reads the PNG from its first
                                // byte.
                                png.Position = 0;
                            }
                            using (XImage pict = png.Length > 0 ? XImage.FromStream(png) : XImage.FromFile(FileName))
                            {
                                XGraphics.FromPdfPage(doc.Pages[0]).DrawImage(pict, 0, 0);
                            }
                            // The PDF is written only after the image is drawn. An error in
                            // decoding or drawing leaves no PDF at this step.
                            doc.Save(FileNamePdf);
                            doc.Close();
                        }
                        break;
                default:
                    throw new ApplicationException();
                }

                // 入力ファイルの後処理
                if (input.Folder == InputFolderEnum.TrashFolder)
                {
                    // OnlyErrorDialogs means the recycle-bin move can still show a dialog if it
                    // fails.
                    Microsoft.VisualBasic.FileIO.FileSystem.DeleteFile(FileName,
                        Microsoft.VisualBasic.FileIO.UIOption.OnlyErrorDialogs,
                        Microsoft.VisualBasic.FileIO.RecycleOption.SendToRecycleBin);
                }
                else
                {
                    #region 入力ファイル名変換

                    // The new input name is prefix + base name + postfix + the original extension,
                    // with environment variables expanded. For example, PreFix "done_" turns
                    // "C:\in\a.docx" into "done_a.docx".
                    var filenameOnly = Path.GetFileNameWithoutExtension(FileName);
                    var filename = string.Format("{0}{1}{2}{3}"
                        , Environment.ExpandEnvironmentVariables(input.PreFix)
                        , filenameOnly
                        , Environment.ExpandEnvironmentVariables(input.PostFix)
                        , Path.GetExtension(FileName)
                        );

                    var currentPath = Path.GetDirectoryName(FileName);
                    // The trailing backslash matters for the Uri base below. Resolving "out"
                    // against "C:\in\" gives "C:\in\out", but against "C:\in" it gives "C:\out".
                    if (!currentPath.EndsWith("\\")) currentPath += "\\";

                    string dir = currentPath;

                    if (input.Folder == InputFolderEnum.SpecifiedFolder)
                    {
                        // A relative folder such as "..\done" is resolved against the input's own
                        // folder, not the process's working directory.
                        if (!Path.IsPathRooted(input.FolderName))
                        {
                            var p = new Uri(new Uri(currentPath), input.FolderName);
                            dir = p.LocalPath;
                        }
                        else
                        {
                            dir = input.FolderName;
                        }
                    }

                    var newPath = System.IO.Path.Combine(dir, filename);
                    // This is an ordinal string comparison: an unchanged name and folder means no
                    // move and no folder creation.
                    if (FileName != newPath)
                    {
                        if (!Directory.Exists(dir))
                        {
                            Directory.CreateDirectory(dir);
                        }
                        // File.Move throws if newPath already exists. The catch then marks Error
                        // even though the PDF was already written.
                        File.Move(FileName, newPath);
                        // The model follows the file to its new path, so later reads of FileName,
                        // such as the Outlook cleanup, see where it now lives.
                        FileName = newPath;
                    }

                    #endregion
                }

                // Complete is set only after both the export and the input post-processing
                // succeed.
                Status = StatusTypes.Complete;
            }
            catch (Exception e)
            {
                Status = StatusTypes.Error;
                // The path is replaced with the message chain, so a failed item shows why it
                // failed in place of its PDF name.
                FileNamePdf = GetExceptionMessages(e);
            }
        }


        /// <summary>
        /// 例外メッセージの取得
        /// </summary>
        /// <param name="e">例外</param>
        /// <param name="msgs">先頭のメッセージ</param>
        /// <returns>内部例外を含むメッセージ</returns>
        private static string GetExceptionMessages(Exception e, string msgs = "")
        {
            // The function calls itself down the InnerException chain. Each level passes the
            // default msgs, so it starts from its own Message. An outer "A" over an inner "B"
            // gives "A\r\nInnerException: B".
            if (e == null) return string.Empty;

            // If a caller passes a non-empty msgs, that text replaces e.Message for the outermost
            // exception instead of prefixing it.
            if (msgs == "") msgs = e.Message;

            if (e.InnerException != null)
            {
                msgs += "\r\nInnerException: " + GetExceptionMessages(e.InnerException);
            }
            return msgs;
        }

        /// <summary>
        /// PDFファイル名取得
        /// </summary>
        /// <param name="output">出力指定</param>
        /// <returns>フルパスのファイル名</returns>
        private string getPdfFileName(ArgOutputModel output)
        {
            string currentPath = Path.GetDirectoryName(FileName);
            // The trailing backslash keeps Uri resolution of a relative output folder inside the
            // input's folder, as in the input renaming.
            if (!currentPath.EndsWith("\\")) currentPath += "\\";

            string dir = "";
            switch (output.Folder)
            {
                case OutputFolderEnum.SameAsFile:
                    dir = currentPath;
                    break;
                case OutputFolderEnum.SpecifiedFolder:
                    {
                        if (!Path.IsPathRooted(output.FolderName))
                        {
                            var p = new Uri(new Uri(currentPath), output.FolderName);
                            dir = p.LocalPath;
                        }
                        else
                        {
                            dir = output.FolderName;
                        }
                        break;
                    }
                default:
                    // An OutputFolderEnum value with no case here ends in the catch of ToPdf as an
                    // Error.
                    throw new ApplicationException();
            }

            // The output folder is created before any application writes to it, including a
            // relative folder resolved just above.
            if (!Directory.Exists(dir) && !string.IsNullOrEmpty(dir))
            {
                Directory.CreateDirectory(dir);
            }
            var filenameOnly = Path.GetFileNameWithoutExtension(FileName);
            var filename = string.Format("{0}{1}{2}"
                , Environment.ExpandEnvironmentVariables(output.PreFix)
                , filenameOnly
                , Environment.ExpandEnvironmentVariables(output.PostFix)
            );

            // The source extension is dropped. "C:\in\a.docx" with PostFix "_x" and SameAsFile
            // gives "C:\in\a_x.pdf", so "a.docx" and "a.xlsx" in one folder map to the same PDF.
            return Path.Combine(dir, filename + ".pdf");
        }

        /// <summary> 
        /// PropertyChangedイベントを発生させる。
        /// </summary>
        /// <param name="propertyName">変更された時のプロパティ名。</param>
        public virtual void OnPropertyChanged(string propertyName)
        {
            // The handler is copied to a local first, so an unsubscribe between the null check and
            // Invoke cannot leave a null delegate to call.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
