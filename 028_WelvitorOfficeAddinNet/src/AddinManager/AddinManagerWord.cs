/*
 * Converts the active Word document, or the current selection pasted into a document in a separate
 * hidden Word instance, to PDF through the shared flow in AddinManagerBase. CreatePDF and
 * CreatePDFAndAttach ask the base class first. GetActiveDocument then makes the user save the
 * document if needed, rebuilds SettingsCreatePDF.CustomPageForms from the custom paper sizes of
 * the document's sections, records ActiveDocumentFileName and returns the raw COM document.
 * ApplySpecificSettings copies the link and heading-bookmark options into the Word converter
 * settings. GeneratePreProcessInfoSharp runs a background Process on the user's Word and maps its
 * dialog result to a ProcessingState code.
 */
using Welvitor.OfficeAddin.Net.Common;
using Welvitor.OfficeAddin.Net.Common.Enums;
using Welvitor.OfficeAddin.Net.Common.PDFSettings;
using Welvitor.OfficeAddin.Net.Connect;
using Welvitor.OfficeAddin.Net.Convertor;
using Welvitor.OfficeAddin.Net.ExtensionMethods;
using Welvitor.OfficeAddin.Net.Utils;
using Welvitor.OfficeAddin.Processing;
using Welvitor.PdfCommon.Net.Api.Creator;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using NetOffice.WordApi;
using NetOffice.WordApi.Enums;

namespace Welvitor.OfficeAddin.Net.AddinManager
{
    public class AddinManagerWord : AddinManagerBase
    {
        /// <summary>
        /// Ini file name handed to SettingsIniFile; the PowerPoint manager uses a different one.
        /// </summary>
        private const string WelvitorWordAddinIni = "WelvitorWordAddin.ini";

        public AddinManagerWord(ConnectBase connectBase)
            : base(connectBase)
        {
            // The storage is created before SettingsWord, which is built on it; the casts to
            // SettingsWord elsewhere depend on this assignment.
            SettingsCreatePDFStorage = new SettingsIniFile(WelvitorWordAddinIni);
            SettingsCreatePDF = new SettingsWord(SettingsCreatePDFStorage);
            CaptionDialog = "Welvitor Pro Word Addin";
        }

        public override bool CreatePDF()
        {
            Logger.LogStack();

            // When the base check refuses, nothing is converted and the created event is not
            // raised.
            if (!base.CreatePDF())
            {
                return false;
            }

            try
            {
                // A PDFDataSource other than these two converts nothing, but the method still
                // raises the event and returns true.
                switch (SettingsCreatePDF.PDFDataSource)
                {
                    case PDFDataSource.ActiveDocument:
                        ConvertActiveDocumentToPDF();
                        break;
                    case PDFDataSource.SelectedText:
                        ConvertSelectedTextToPDF();
                        break;
                }
            }
            catch (Exception exc)
            {
                // The error box shows the generic text, a blank line, then the exception message.
                MessageBox.Show(string.Format("{0}{1}{1}{2}", UI.Properties.Strings.Msg_Error_ErrorOccured, Environment.NewLine, exc.Message), UI.Properties.Strings.AddinFriendlyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logger.Log(Level.ERROR, "Exception: {0}", exc.ToString());

                return false;
            }

            // Reached only when neither conversion threw.
            RaiseEventByName(new CreatorIdentification(), "ProWordAddinPDFCreated");

            return true;
        }


        public override bool CreatePDFAndAttach()
        {
            Logger.LogStack();

            try
            {
                // The base gate is inside the try, so exceptions from it are logged and become
                // false without a message box.
                if (!base.CreatePDFAndAttach())
                {
                    return false;
                }

                var activeDocument = GetActiveDocument();
                // Null covers no document, a declined save and a logged error alike; each ends
                // with true and no attachment.
                if (activeDocument!=null)
                {
                    var tempDirectory = FileUtilities.CreateTempDirectory();

                    // The PDFs go into the new temp directory, and their names pass directly to
                    // AttachToEmail.
                    var pdfFileNames = CreatePDF(new List<object> { activeDocument }, tempDirectory, true);

                    AttachToEmail(pdfFileNames);

                    // The recursive delete runs only after AttachToEmail has been called with the
                    // files.
                    Directory.Delete(tempDirectory, true);

                }

            }
            catch (Exception exc)
            {
                Logger.Log(Level.ERROR, "Exception: {0}", exc.ToString());
                return false;
            }
            return true;
        }

        #region Specific Properties

        /// <summary>
        /// Fills settings pane with specific properties
        /// </summary>
        /// <param name="settingsPane"></param>
        protected override void LoadSpecificSettings(UI.Win32Forms.SettingsPane settingsPane)
        {
            // The direct cast holds because the constructor assigned a SettingsWord.
            UI.Win32Forms.SettingsGroupWord settingsGroupWord = new UI.Win32Forms.SettingsGroupWord((SettingsWord)SettingsCreatePDF);
            settingsPane.AddControl(settingsGroupWord);
        }

        protected override void ApplySpecificSettings(IConverterSettings pdfCreatorSettings)
        {
            //Apply conversion settings
            if (pdfCreatorSettings.SettingsType() == CPrintProviderType.WORD_PRINT_PROVIDER)
            {
                // Only the Word print provider is configured; any other provider type leaves
                // pdfCreatorSettings unchanged.
                var settings = SWIG_ConverterSettingsCaster.CastWord(pdfCreatorSettings);


                var wordSettings = SettingsCreatePDF as SettingsWord;
                // A null from the caster, or a non-Word settings object, skips both options.
                if (settings != null && wordSettings != null)
                {
                    settings.SetLinks(wordSettings.ConvertLinks);
                    // The heading-styles option feeds the converter's bookmark setting.
                    settings.SetBookmarks(wordSettings.ConvertHeadingStylesToBookmarks);
                }
            }
        }
        #endregion

        public override bool ActiveDocumentExists()
        {
            try
            {
                // Any exception counts as no active document, including the one raised when
                // ConnectBase is not a ConnectWord and connectWord is null.
                ConnectWord connectWord = ConnectBase as ConnectWord;
                if (connectWord.WordApplication.ActiveDocument != null)
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public override long GeneratePreProcessInfo(string xmlFileName, string optionFileName)
        {
            // Returns ConnectBase.E_FAIL whatever the arguments are.
            return ConnectBase.E_FAIL;
        }

        public override long GeneratePreProcessInfoSharp(string xmlFileName, bool convertLinks, bool convertHeadings)
        {
            // Starts as S_OK, but every path below overwrites it with a ProcessingState value:
            // each switch case, the default and the catch.
            long nRet = ConnectBase.S_OK;
            Logger.LogStack(xmlFileName, convertLinks, convertHeadings);
            try
            {
                // The Process works on the user's running Word application. Link detection and
                // heading-to-bookmark conversion come from the arguments, and XmlPath is set to
                // xmlFileName.
                Process process = new Process((ConnectBase as ConnectWord).WordApplication)
                {
                    DetectActiveElements = convertLinks,
                    ConvertHeadingsToBookmarks = convertHeadings,
                    XmlPath = xmlFileName
                };

                // The dialog result maps to ProcessingState: OK gives 0, Cancel gives 1, and Abort
                // or any other result gives 2.
                switch (process.ExtractOnBackground())
                {
                    case DialogResult.OK:
                        nRet = (long)ProcessingState.Success;
                        break;
                    case DialogResult.Cancel:
                        nRet = (long) ProcessingState.Cancel;
                        break;
                    case DialogResult.Abort:
                        nRet = (long)ProcessingState.Error;
                        break;
                    default:
                        nRet = (long)ProcessingState.Error;
                        break;
                }



            }
            catch (Exception exc)
            {
                Logger.Log(Level.ERROR, "Exception: {0}", exc.ToString());
                // An exception yields Error (2), the same code as Abort.
                nRet = (long)ProcessingState.Error;
            }
            return nRet;
        }

        #region private functions

        /// <summary>
        /// Returns true when the document already has a path and no unsaved changes, or when the
        /// user saves it through the dialog; returns false on cancel or error.
        /// </summary>
        private bool SaveActiveDocumentFile(Document activeDocument)
        {
            try
            {
                // Word's Saved is a bool, where false means unsaved changes; an empty Path means
                // the document was never saved.
                if (string.IsNullOrEmpty(activeDocument.Path) || !activeDocument.Saved)
                {

                    if (MessageBox.Show(UI.Properties.Strings.Msg_Info_NeedsToSaveActiveDocument, UI.Properties.Strings.AddinFriendlyName, MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.Cancel)
                    {
                        return false;
                    }

                    SaveFileDialog saveDlg = new SaveFileDialog();
                    // A My Documents target folder type opens the dialog in the Personal folder;
                    // other types use FileUtilities.GetInitialDirectory with an empty string.
                    saveDlg.InitialDirectory = (SettingsCreatePDF.TargetFolderType != Welvitor.PdfCommon.Net.Enums.Creator.PDFTargetFolderType.PDFTFMyDocuments) ?
                    FileUtilities.GetInitialDirectory(SettingsCreatePDF, "") :
                    Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    saveDlg.FileName = activeDocument.Name;
                    saveDlg.Filter = "Word file|*.doc;*.docx|All Files (*.*)|*.*";
                    saveDlg.FilterIndex = 1;

                    if (saveDlg.ShowDialog() == DialogResult.OK)
                    {
                        // SaveAs moves the document to the chosen path, so FullName read
                        // afterwards is that path.
                        activeDocument.SaveAs(saveDlg.FileName);
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }

            }
            catch (Exception exc)
            {
                Logger.Log(Level.ERROR, "Exception [GetActiveDocumentFile]: {0}", exc.ToString());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Like GetActiveDocument, but yields the saved path instead of the COM object and does not
        /// touch CustomPageForms.
        /// </summary>
        private string GetActiveDocumentFile()
        {
            Logger.LogStack();
            string fileName = null;
            try
            {
                _Application wordApp = (ConnectBase as ConnectWord).WordApplication;

                var activeDocument = wordApp.ActiveDocument;

                if (null != activeDocument)
                {
                    // A declined or failed save returns null before the name is read.
                    if (!SaveActiveDocumentFile(activeDocument))
                    {
                        return null;
                    }
                    fileName = activeDocument.FullName;

                    activeDocument.Dispose();

                }

            }
            catch (Exception exc)
            {
                Logger.Log(Level.ERROR, "Exception: {0}", exc.ToString());
            }

            return fileName;
        }

        /// <summary>
        /// Returns the raw COM document, or null when none is open, the user declines to save, or
        /// an exception is logged.
        /// </summary>
        private object GetActiveDocument()
        {
            Logger.LogStack();
            object doc = null;
            try
            {
                _Application wordApp = (ConnectBase as ConnectWord).WordApplication;

                var activeDocument = wordApp.ActiveDocument;

                if (null != activeDocument)
                {
                    if (!SaveActiveDocumentFile(activeDocument))
                    {
                        return null;
                    }
                    // Custom sizes are gathered only after a successful save, so CustomPageForms
                    // describes the document about to be converted.
                    FillCustomSizes(activeDocument);
                    ActiveDocumentFileName = activeDocument.FullName;
                    // The COM object is read before Dispose releases the NetOffice wrapper, so
                    // callers get the object, not the wrapper.
                    doc = activeDocument.UnderlyingObject;

                    activeDocument.Dispose();

                }

            }
            catch (Exception exc)
            {
                Logger.Log(Level.ERROR, "Exception: {0}", exc.ToString());
            }

            return doc;
        }

        private void ConvertActiveDocumentToPDF()
        {
            // Null means there is nothing to convert, a declined save included, so no convertor is
            // created.
            object doc = GetActiveDocument();
            if (doc != null)
            {
                List<Object> documentsToConvert = new List<object> { doc };
                var convertor = new ListOfDocumentConvertor(documentsToConvert, SettingsCreatePDF, this);
                convertor.Convert();
            }
        }

        private void ConvertSelectedTextToPDF()
        {
            _Application wordApp = (ConnectBase as ConnectWord).WordApplication;
            // ActiveDocument is dereferenced now, so with no document the error surfaces in
            // CreatePDF's catch; wordApp.Selection is read only when the callback runs.
            ConvertSelectionToPDF(wordApp.ActiveDocument.FullName, cfi => SaveSelectionToTempFile(wordApp.Selection, cfi));
        }

        private bool SaveSelectionToTempFile(Selection selection, ConvertedFileInfo cfi)
        {
            Logger.LogStack(selection, cfi);
            if (null == selection || null == cfi)
            {
                Logger.Log(Level.ERROR, "SaveSelectionToTempFile failed: no Selection or invalid target name");
                return false;
            }

            // The extension is chosen from the running Word version by
            // FileUtilities.GetDefaultFormatDoc.
            cfi.TempFileExt = FileUtilities.GetDefaultFormatDoc(this.ConnectBase.ApplicationVersion);

            NetOffice.WordApi.Application wordApp = null;
            NetOffice.WordApi.Document targetDoc = null;
            try
            {
                // A new Word Application object, made invisible with alerts off, holds the
                // temporary document apart from the user's Word.
                wordApp = new NetOffice.WordApi.Application();
                wordApp.DisplayAlerts = NetOffice.WordApi.Enums.WdAlertLevel.wdAlertsNone;
                wordApp.Visible = false;

                targetDoc = wordApp.Documents.Add();
                // Copy overwrites the clipboard, and Paste then inserts its contents at the helper
                // instance's selection in the new document.
                selection.Copy();
                wordApp.Selection.Paste();

                // Selecting the whole document lets the paragraph settings below apply to every
                // pasted paragraph.
                wordApp.ActiveDocument.Select();
                // Line spacing is copied from the source selection's paragraph format, and the
                // line units before and after are both set to 0.01.
                wordApp.Selection.ParagraphFormat.LineSpacing = selection.ParagraphFormat.LineSpacing;
                wordApp.Selection.ParagraphFormat.LineUnitBefore = 0.01F;
                wordApp.Selection.ParagraphFormat.LineUnitAfter = 0.01F;

                // wdFormatDocumentDefault has Word save in its default document format.
                targetDoc.SaveAs(cfi.TempFullName, NetOffice.WordApi.Enums.WdSaveFormat.wdFormatDocumentDefault);

            }
            catch (System.Exception exc)
            {
                string msg = string.Format("{0}{1}{1}{2}", UI.Properties.Strings.Msg_Error_ErrorOccured, Environment.NewLine, exc.Message);
                Logger.Log(Level.ERROR, "Exception: {0}", exc.ToString());
                MessageBox.Show(msg, UI.Properties.Strings.AddinFriendlyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                // Both the temporary document and the helper Word instance are closed, after
                // success and failure alike.
                targetDoc.CloseDoc();

                wordApp.CloseApp();
            }

            return true;
        }

        /// <summary>
        /// Rebuilds CustomPageForms from scratch, so entries from an earlier document never remain.
        /// Only sections whose paper size is wdPaperCustom add an entry, and the method returns
        /// true whenever it finishes.
        /// </summary>
        private bool FillCustomSizes(Document sourceDocument)
        {
            SettingsCreatePDF.CustomPageForms.Clear();
            var wordApp = (ConnectBase as ConnectWord).WordApplication;

            var activeDoc = sourceDocument;


            var docSections = activeDoc.Sections;
            // Sections is a 1-based COM collection, walked from the last section down to 1, so
            // entries are added in reverse section order.
            for (int i = docSections.Count; i > 0; i--)
            {
                var docSection = docSections[i];
                var docSectionPageSetup = docSection.PageSetup;

                float pageWidth, pageHeight;

                if (WdPaperSize.wdPaperCustom == docSectionPageSetup.PaperSize)
                {
                    // Landscape sections swap the two values; for example PageWidth 792 and
                    // PageHeight 612 in landscape become width 612 and height 792.
                    if (WdOrientation.wdOrientPortrait == docSectionPageSetup.Orientation)
                    {
                        pageWidth = docSectionPageSetup.PageWidth;
                        pageHeight = docSectionPageSetup.PageHeight;
                    }
                    else
                    {
                        pageHeight = docSectionPageSetup.PageWidth;
                        pageWidth = docSectionPageSetup.PageHeight;
                    }

                    // The name joins the section number with whole inches, truncated: in section
                    // 2, widths of 612 and 792 points are 8.5 and 11 inches, giving
                    // "CustomForm(2)_8x11".
                    string customFormName = "CustomForm(" + i.ToString() + ")_" + ((int) wordApp.PointsToInches(pageWidth)).ToString() + "x" +
                                           ((int) wordApp.PointsToInches(pageHeight)).ToString();

                    // Sizes are stored in millimetres, so 612 by 792 points becomes about 215.9 by
                    // 279.4; names longer than 32 characters are cut to their first 32.
                    SettingsCreatePDF.CustomPageForms.Add(new CustomPageForm(wordApp.PointsToMillimeters(pageWidth),
                        wordApp.PointsToMillimeters(pageHeight), customFormName.Length > 32 ? customFormName.Substring(0, 32) : customFormName));
                }

            }

            return true;
        }

        protected override object GetDocumentContainer()
        {
            // ActiveDocument is dereferenced without a check, so this throws when no document is
            // open.
            return (this.ConnectBase as ConnectWord).WordApplication.ActiveDocument.UnderlyingObject;
        }
        #endregion
    }
}
