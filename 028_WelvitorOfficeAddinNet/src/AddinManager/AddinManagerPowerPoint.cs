/*
 * Converts the active PowerPoint presentation, or the current selection copied into a temporary
 * presentation, to PDF through the shared flow in AddinManagerBase. CreatePDF and
 * CreatePDFAndAttach first let the base class decide whether to go on. They then fetch the
 * presentation through GetActiveDocument, which makes the user save it when it has no path or has
 * unsaved changes, and which records its full name in ActiveDocumentFileName. The raw COM object
 * goes to ListOfDocumentConvertor or to the base CreatePDF overload. ApplySpecificSettings copies
 * the PowerPoint options from the ini-backed settings into the converter settings.
 */
using NetOffice.PowerPointApi;
using Welvitor.OfficeAddin.Net.Common;
using Welvitor.OfficeAddin.Net.Common.Enums;
using Welvitor.OfficeAddin.Net.Common.PDFSettings;
using Welvitor.OfficeAddin.Net.Connect;
using Welvitor.OfficeAddin.Net.Convertor;
using Welvitor.OfficeAddin.Net.Utils;
using Welvitor.PdfCommon.Net.Api.Creator;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace Welvitor.OfficeAddin.Net.AddinManager
{
    /// <summary>
    /// Per-application manager for PowerPoint: keeps its settings in its own ini file and converts
    /// the active presentation or the text selected in it.
    /// </summary>
    public class AddinManagerPowerPoint : AddinManagerBase
    {
        /// <summary>
        /// Ini file name handed to SettingsIniFile; the Word manager uses a different name.
        /// </summary>
        private const string WelvitorPowerPointAddinIni = "WelvitorPowerPointAddin.ini";

        public AddinManagerPowerPoint(ConnectBase connectBase) : base(connectBase)
        {
            // The storage must exist first because SettingsPowerPoint is built on it, and the
            // casts to SettingsPowerPoint in LoadSpecificSettings and ApplySpecificSettings depend
            // on this assignment.
            SettingsCreatePDFStorage = new SettingsIniFile(WelvitorPowerPointAddinIni);
            SettingsCreatePDF = new SettingsPowerPoint(SettingsCreatePDFStorage);
            CaptionDialog = "Welvitor Pro PowerPoint Addin";
        }

        public override bool CreatePDF()
        {
            Logger.LogStack();

            // The base check runs before anything is touched; when it refuses, nothing is
            // converted and no event is raised.
            if (!base.CreatePDF())
            {
                return false;
            }

            try
            {
                // A PDFDataSource other than these two converts nothing, yet it still reaches the
                // event below and returns true.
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
                // The format puts the generic error text, then a blank line (two newlines), then
                // the exception message.
                MessageBox.Show(string.Format("{0}{1}{1}{2}", UI.Properties.Strings.Msg_Error_ErrorOccured, Environment.NewLine, exc.Message), UI.Properties.Strings.AddinFriendlyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logger.Log(Level.ERROR, "Exception: {0}", exc.ToString());

                return false;
            }

            // Reached only when the conversion did not throw, so a failed conversion raises no
            // event.
            RaiseEventByName(new CreatorIdentification(), "ProPowerPointAddinPDFCreated");

            return true;
        }

        public override bool CreatePDFAndAttach()
        {
            Logger.LogStack();
            try
            {
                // Unlike CreatePDF, the base gate sits inside the try here, so any failure is only
                // logged and turns into false without a message box.
                if (!base.CreatePDFAndAttach())
                {
                    return false;
                }

                var activeDocument = GetActiveDocument();
                // Null covers three cases: no presentation, a declined save, or an error logged
                // inside GetActiveDocument. In each case nothing is attached and the method still
                // returns true.
                if (activeDocument != null)
                {
                    var tempDirectory = FileUtilities.CreateTempDirectory();

                    // The base overload writes into the fresh temp directory, and the names it
                    // returns go straight to AttachToEmail.
                    var pdfFileNames = CreatePDF(new List<object> { activeDocument }, tempDirectory, true);

                    AttachToEmail(pdfFileNames);

                    // Removed recursively, with its contents, only after AttachToEmail has been
                    // called with the created files.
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
            // The direct cast holds only because the constructor stored a SettingsPowerPoint; any
            // other type would throw InvalidCastException here.
            UI.Win32Forms.SettingsGroupPowerPoint settingsGroupPowerPoint = new UI.Win32Forms.SettingsGroupPowerPoint((SettingsPowerPoint)SettingsCreatePDF);
            settingsPane.AddControl(settingsGroupPowerPoint);
        }

        protected override void ApplySpecificSettings(IConverterSettings pdfCreatorSettings)
        {
            //Apply conversion settings
            if (pdfCreatorSettings.SettingsType() == CPrintProviderType.PPT_PRINT_PROVIDER)
            {
                // Reached only for the PowerPoint print provider; other provider types leave
                // pdfCreatorSettings untouched.
                var settings = SWIG_ConverterSettingsCaster.CastPowerPoint(pdfCreatorSettings);


                var powerPointSettings = SettingsCreatePDF as SettingsPowerPoint;
                // A null from the caster, or a settings object of another type, skips every option
                // silently.
                if (settings != null && powerPointSettings != null)
                {
                    settings.SetLinks(powerPointSettings.ConvertLinks);

                    settings.SetBookmarks(powerPointSettings.AddBookmarks);
                    // FrameSlides is a bool but goes to the converter as 1 or 0.
                    settings.SetFrameSlides(powerPointSettings.FrameSlides ? 1 : 0);
                    settings.SetLayout(powerPointSettings.SlidesLayout);
                }
            }
        }
        #endregion

        public override bool ActiveDocumentExists()
        {
            try
            {
                // Any exception counts as no active presentation, including the
                // NullReferenceException raised when ConnectBase is not a ConnectPowerPoint.
                _Application connectPowerPoint = (ConnectBase as ConnectPowerPoint).PowerPointApplication;
                if (connectPowerPoint.ActivePresentation != null)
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

        #region private functions

        /// <summary>
        /// Returns true when the presentation ends up saved on disk, and false when the user
        /// cancels either prompt or a save throws.
        /// </summary>
        private bool SaveActiveDocumentFile(Presentation activeDocument)
        {
            try
            {
                // An empty Path means the presentation was never saved, and Saved equal to
                // msoFalse means it has unsaved changes; either way the user must pick a file
                // name.
                if (string.IsNullOrEmpty(activeDocument.Path) || activeDocument.Saved == NetOffice.OfficeApi.Enums.MsoTriState.msoFalse)
                {

                    if (MessageBox.Show(UI.Properties.Strings.Msg_Info_NeedsToSaveActiveDocument, UI.Properties.Strings.AddinFriendlyName, MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.Cancel)
                    {
                        return false;
                    }

                    SaveFileDialog saveDlg = new SaveFileDialog();
                    // When the target folder type is My Documents, the dialog opens in the
                    // Personal folder; any other type asks FileUtilities.GetInitialDirectory,
                    // passing an empty string.
                    saveDlg.InitialDirectory = (SettingsCreatePDF.TargetFolderType != Welvitor.PdfCommon.Net.Enums.Creator.PDFTargetFolderType.PDFTFMyDocuments) ?
                    FileUtilities.GetInitialDirectory(SettingsCreatePDF, "") :
                    Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    saveDlg.FileName = activeDocument.Name;
                    saveDlg.Filter = "PowerPoint file|*.ppt;*.pptx|All Files (*.*)|*.*";
                    saveDlg.FilterIndex = 1;

                    if (saveDlg.ShowDialog() == DialogResult.OK)
                    {
                        // SaveAs gives the presentation the chosen path, so FullName read
                        // afterwards returns that path.
                        activeDocument.SaveAs(saveDlg.FileName);
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                // The presentation is already on disk and unchanged, so it is saved again in place
                // before true is returned.
                activeDocument.Save();

            }
            catch (Exception exc)
            {
                Logger.Log(Level.ERROR, "Exception [GetActiveDocumentFile]: {0}", exc.ToString());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs the same save step as GetActiveDocument but yields the full path instead of the COM
        /// object; logged errors leave it null.
        /// </summary>
        private string GetActiveDocumentFile()
        {
            Logger.LogStack();
            string fileName = null;
            try
            {
                _Application connectPowerPoint = (ConnectBase as ConnectPowerPoint).PowerPointApplication;

                var activeDocument = connectPowerPoint.ActivePresentation;

                if (null != activeDocument)
                {
                    // A declined or failed save aborts with null before the name is read.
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
        /// Returns the raw COM presentation for conversion, or null when none is open, the user
        /// declines to save, or an exception is logged.
        /// </summary>
        private object GetActiveDocument()
        {
            Logger.LogStack();
            object doc = null;
            try
            {
                _Application connectPowerPoint = (ConnectBase as ConnectPowerPoint).PowerPointApplication;
               
                var activeDocument = connectPowerPoint.ActivePresentation;
                

                if (null != activeDocument)
                {
                    if (!SaveActiveDocumentFile(activeDocument))
                    {
                        return null;
                    }
                    // Set only after the save step, so it holds the path the presentation was just
                    // saved under, which may be a new one.
                    ActiveDocumentFileName = activeDocument.FullName;
                    // UnderlyingObject is read before the NetOffice wrapper is disposed, so
                    // callers receive the COM object itself, not the wrapper.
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
            // A null result already covers a declined save, so the conversion is skipped with no
            // further message.
            object doc = GetActiveDocument();
            if (doc!=null)
            {
                List<Object> documentsToConvert = new List<object> { doc };
                var convertor = new ListOfDocumentConvertor(documentsToConvert, SettingsCreatePDF, this);
                convertor.Convert();
            }
        }

        private void ConvertSelectedTextToPDF()
        {
            _Application powerPointApp = (ConnectBase as ConnectPowerPoint).PowerPointApplication;
            // ActivePresentation is dereferenced immediately, so with no presentation open the
            // error surfaces in CreatePDF's catch. The selection is read only when the base class
            // invokes the callback.
            ConvertSelectionToPDF(powerPointApp.ActivePresentation.FullName, cfi => SaveSelectionToTempFile(powerPointApp.ActiveWindow.Selection, cfi));
        }

        /// <summary>
        /// Copies the selection through the clipboard onto a blank slide of a new windowless
        /// presentation and saves that as a temp file. PowerPoint runs one instance, so the
        /// presentation is made in the user's PowerPoint and only it is closed.
        /// </summary>
        private bool SaveSelectionToTempFile(Selection selection, ConvertedFileInfo cfi)
        {
            Logger.LogStack(selection, cfi);
            if (null == selection || null == cfi)
            {
                Logger.Log(Level.ERROR, "SaveSelectionToTempFile failed: no Selection or invalid target name");
                return false;
            }

            // Office 2007 and later get .pptx, older versions .ppt; for example Office2003 (11) is
            // below Office2007 (12), so it gets .ppt.
            cfi.TempFileExt = ConnectBase.ApplicationVersion >= Wrappers.OfficeVersion.Office2007 ? ".pptx" : ".ppt";

            Presentation targetPresentation = null;
            try
            {
                // Passing msoFalse creates the presentation without a window.
                targetPresentation = (ConnectBase as ConnectPowerPoint).PowerPointApplication.Presentations.Add(NetOffice.OfficeApi.Enums.MsoTriState.msoFalse);
                // Copy puts the selection on the shared clipboard and replaces what it held; Paste
                // on the next line reads it back.
                selection.Copy();
                // A blank-layout slide inserted at position 1 receives the pasted shapes.
                targetPresentation.Slides.Add(1, NetOffice.PowerPointApi.Enums.PpSlideLayout.ppLayoutBlank).Shapes.Paste();
                targetPresentation.SaveAs(cfi.TempFullName);
            }
            catch (Exception exc)
            {
                Logger.Log(Level.ERROR, "Exception: {0}", exc.ToString());
                MessageBox.Show(string.Format("{0}{1}{1}{2}", UI.Properties.Strings.Msg_Error_ErrorOccured, Environment.NewLine, exc.Message), UI.Properties.Strings.AddinFriendlyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                // Only the temporary presentation is closed, after a failure as well; the user's
                // own presentations stay open.
                if (null != targetPresentation)
                {
                    targetPresentation.Close();
                }
            }

            return true;
        }

        protected override object GetDocumentContainer()
        {
            // ActivePresentation is dereferenced without a check, so this throws when no
            // presentation is open.
            return (this.ConnectBase as ConnectPowerPoint).PowerPointApplication.ActivePresentation.UnderlyingObject;
        }
        #endregion
    }
}
