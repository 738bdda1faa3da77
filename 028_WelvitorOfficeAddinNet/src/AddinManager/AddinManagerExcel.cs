using NetOffice.ExcelApi;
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
    /// Per-application manager for Excel: keeps its settings in its own ini file and converts the
    /// active workbook (its active sheets, the whole workbook or the selection, as the settings say).
    /// </summary>
    public class AddinManagerExcel : AddinManagerBase
    {
        private const string WelvitorExcelAddinIni = "WelvitorExcelAddin.ini";

        public AddinManagerExcel(ConnectBase connectBase) : base(connectBase)
        {
            SettingsCreatePDFStorage = new SettingsIniFile(WelvitorExcelAddinIni);
            SettingsCreatePDF = new SettingsExcel(SettingsCreatePDFStorage);
            CaptionDialog = "Welvitor Pro Excel Addin";
        }

        /// <summary>
        /// Returns false when the base check fails or conversion throws.
        /// </summary>
        public override bool CreatePDF()
        {
            Logger.LogStack();

            if (!base.CreatePDF())
            {
                return false;
            }

            try
            {
                switch (SettingsCreatePDF.PDFDataSource)
                {
                    case PDFDataSource.ActiveDocument:
                        ConvertActiveDocumentToPDF();
                        break;
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(string.Format("{0}{1}{1}{2}", UI.Properties.Strings.Msg_Error_ErrorOccured, Environment.NewLine, exc.Message), UI.Properties.Strings.AddinFriendlyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logger.Log(Level.ERROR, "Exception: {0}", exc.ToString());

                return false;
            }

            RaiseEventByName(new CreatorIdentification(), "ProExcelAddinPDFCreated");

            return true;
        }

        /// <summary>
        /// Builds the PDF into a fresh temp directory, attaches it, then deletes the directory with
        /// everything in it.
        /// </summary>
        public override bool CreatePDFAndAttach()
        {
            Logger.LogStack();
            try
            {
                if (!base.CreatePDFAndAttach())
                {
                    return false;
                }

                var activeDocument = GetActiveDocument();
                // Null when the user cancelled saving or the lookup failed; the method then still
                // returns true without attaching anything.
                if (activeDocument != null)
                {
                    var tempDirectory = FileUtilities.CreateTempDirectory();

                    var pdfFileNames = CreatePDF(new List<object> { activeDocument }, tempDirectory, true);

                    AttachToEmail(pdfFileNames);

                    // Runs only after attaching returns; if attaching throws, the catch below
                    // skips this and the temp directory is left behind.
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
            UI.Win32Forms.SettingsGroupExcel settingsGroupExcel = new UI.Win32Forms.SettingsGroupExcel((SettingsExcel)SettingsCreatePDF);
            settingsPane.AddControl(settingsGroupExcel);
        }

        /// <summary>
        /// Settings of another provider type are left untouched, so this can be called with any
        /// converter settings.
        /// </summary>
        protected override void ApplySpecificSettings(IConverterSettings pdfCreatorSettings)
        {
            //Apply conversion settings
            if (pdfCreatorSettings.SettingsType() == CPrintProviderType.EXCEL_PRINT_PROVIDER)
            {
                var settings = SWIG_ConverterSettingsCaster.CastExcel(pdfCreatorSettings);

                var excelSettings = SettingsCreatePDF as SettingsExcel;
                if (settings != null && excelSettings != null)
                {
                    settings.SetLinks(excelSettings.ConvertLinks);
                    settings.SetBookmarks(excelSettings.ConvertSheetsToBookmarks);
                    settings.SetSheetsLayout(excelSettings.PrintingView);
                }
            }
        }
        #endregion

        /// <summary>
        /// Any COM error while reading the active workbook, such as having no window open,
        /// counts as "no document".
        /// </summary>
        public override bool ActiveDocumentExists()
        {
            try
            {
                _Application connectExcel = (ConnectBase as ConnectExcel).ExcelApplication;
                if (connectExcel.ActiveWorkbook != null)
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
        /// Returns true when the workbook is on disk; a never-saved or modified file needs user
        /// consent and a target path.
        /// </summary>
        private bool SaveActiveDocumentFile(Workbook activeDocument)
        {
            try
            {
                if (string.IsNullOrEmpty(activeDocument.Path) || !activeDocument.Saved)
                {

                    if (MessageBox.Show(UI.Properties.Strings.Msg_Info_NeedsToSaveActiveDocument, UI.Properties.Strings.AddinFriendlyName, MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.Cancel)
                    {
                        return false;
                    }

                    SaveFileDialog saveDlg = new SaveFileDialog();
                    // With the My Documents target type the dialog opens in the user's Personal
                    // folder; otherwise the configured target folder is used.
                    saveDlg.InitialDirectory = (SettingsCreatePDF.TargetFolderType != Welvitor.PdfCommon.Net.Enums.Creator.PDFTargetFolderType.PDFTFMyDocuments) ?
                    FileUtilities.GetInitialDirectory(SettingsCreatePDF, "") :
                    Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    saveDlg.FileName = activeDocument.Name;
                    saveDlg.Filter = "Excel file|*.xls;*.xlsx|All Files (*.*)|*.*";
                    saveDlg.FilterIndex = 1;

                    if (saveDlg.ShowDialog() == DialogResult.OK)
                    {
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
        /// Returns the raw COM object for the converter and records its path in
        /// ActiveDocumentFileName; returns null on cancel or error.
        /// </summary>
        private object GetActiveDocument()
        {
            Logger.LogStack();
            object doc = null;
            try
            {
                _Application connectExcel = (ConnectBase as ConnectExcel).ExcelApplication;
               
                var activeDocument = connectExcel.ActiveWorkbook;
                

                if (null != activeDocument)
                {
                    if (!SaveActiveDocumentFile(activeDocument))
                    {
                        return null;
                    }
                    ActiveDocumentFileName = activeDocument.FullName;
                    // UnderlyingObject is read before Dispose so the raw object can be handed on
                    // after the wrapper is released.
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
            object doc = GetActiveDocument();
            if (doc!=null)
            {
                List<Object> documentsToConvert = new List<object> { doc };
                var convertor = new ListOfDocumentConvertor(documentsToConvert, SettingsCreatePDF, this);
                convertor.Convert();
            }
        }

        /// <summary>
        /// Unlike GetActiveDocument this does not save first and throws if no workbook is open.
        /// </summary>
        protected override object GetDocumentContainer()
        {
            return (this.ConnectBase as ConnectExcel).ExcelApplication.ActiveWorkbook.UnderlyingObject;
        }
        #endregion
    }
}
