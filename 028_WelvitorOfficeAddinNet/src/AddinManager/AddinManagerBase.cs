/*
 * Drives PDF creation from Office documents and files through an IConverter, with shared logic for
 * the host-specific managers that derive from it. Each conversion follows the same path: settings
 * are checked, a converter is made from a document or a temp file, ConvertToPDF copies the secure,
 * creation and host settings into it and prints, and MoveTempPDFToTargetPDF moves the result from
 * the temp folder to the target by overwriting, appending or plain moving. The two settings
 * objects are shared state that the dialogs, SetOption and every conversion read and change.
 * Subclasses provide the active document, host-specific settings and SettingsCreatePDF before
 * conversions run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using NetOffice.OutlookApi;
using NetOffice.OutlookApi.Enums;
using Welvitor.OfficeAddin.Net.Common;
using Welvitor.OfficeAddin.Net.Common.Enums;
using Welvitor.OfficeAddin.Net.Common.PDFSettings;
using Welvitor.OfficeAddin.Net.Common.Utils;
using Welvitor.OfficeAddin.Net.Connect;
using Welvitor.OfficeAddin.Net.Convertor;
using Welvitor.OfficeAddin.Net.OfficeDocumentProperties;
using Welvitor.OfficeAddin.Net.UI.Properties;
using Welvitor.OfficeAddin.Net.UI.Win32Forms;
using Welvitor.OfficeAddin.Net.Utils;
using Welvitor.OfficeAddin.Net.Utils.SendFileTo;
using Welvitor.PdfCommon.Net.Api;
using Welvitor.PdfCommon.Net.Enums.Creator;

namespace Welvitor.OfficeAddin.Net.AddinManager
{

    public abstract class AddinManagerBase
    {
        /// <summary>
        /// The ini file name that the secure-PDF settings storage is built on in the constructor.
        /// </summary>
        private const string WelvitorOfficeAddinSecurePDFIni = @"WelvitorOfficeAddinSecurePDF.ini";

        /// <summary>
        /// Replaced with a clone when the secure dialog is cancelled, so callers should read it
        /// through this property rather than keep a reference.
        /// </summary>
        public SettingsSecurePDF SettingsSecurePDF { get; private set; }

        /// <summary>
        /// Storage handed to SettingsSecurePDF; it is kept so the settings can persist through it.
        /// </summary>
        protected readonly ISettingsStorage SettingsSecurePDFStorage;
        /// <summary>
        /// Title text given to the secure and advanced settings dialogs.
        /// </summary>
        public String CaptionDialog = "Welvitor Pro Office Addin";
        public String ActiveDocumentFileName = "";
        /// <summary>
        /// When true, VerificationSettings does not show the secure settings dialog, even if secure
        /// creation is on.
        /// </summary>
        public bool IsExternalCall;

        #region Constructors
        public AddinManagerBase(ConnectBase connectBase)
        {
            ConnectBase = connectBase;
            // Storage must exist before the settings object that loads from it is built.
            SettingsSecurePDFStorage = new SettingsIniFile(WelvitorOfficeAddinSecurePDFIni);
            SettingsSecurePDF = new SettingsSecurePDF(SettingsSecurePDFStorage);

            // Turns on themed rendering for the WinForms dialogs this class shows.
            System.Windows.Forms.Application.EnableVisualStyles();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Not assigned in this class; a derived class must set it before SetOption, the dialogs or
        /// any conversion run, since they all read it.
        /// </summary>
        public SettingsCreatePDF SettingsCreatePDF { get; set; }

        public ConnectBase ConnectBase { get; private set; }

        /// <summary>
        /// Create-PDF settings storage, left for derived classes to set.
        /// </summary>
        protected ISettingsStorage SettingsCreatePDFStorage { get; set; }

        #endregion

        #region Public methods
        /// <summary>
        /// Generate pre-process info from <c>IConverter</c>
        /// </summary>
        /// <param name="xmlFileName">Specified the output XML file name</param>
        /// <param name="convertLinks">Option to convert Hyperlink text</param>
        /// <param name="convertHeadings">Option to convert Heading</param>
        /// <returns>Return FAILED, if something went wrong</returns>
        public virtual long GeneratePreProcessInfoSharp(string xmlFileName, bool convertLinks, bool convertHeadings)
        {
            // Base version does nothing and reports failure; derived managers override it.
            return ConnectBase.E_FAIL;
        }

        /// <summary>
        /// Generate pre-process info from <c>IConverter</c>
        /// </summary>
        /// <param name="xmlFileName">Specifed the output XML file name</param>
        /// <param name="optionFileName">Speficifed the option XML file name</param>
        /// <returns>Return FAILED, if something went wrong</returns>
        public virtual long GeneratePreProcessInfo(string xmlFileName, string optionFileName)
        {
            // Starts as E_FAIL and only becomes S_OK after the preprocessing call returns, so a
            // missing document or any exception yields E_FAIL.
            long result = ConnectBase.E_FAIL;

            Logger.LogStack(Level.Verbose, optionFileName, xmlFileName);
            try
            {
                // A null container means there is no document to preprocess, and the method
                // reports failure without logging an error.
                object doc = GetDocumentContainer();
                if (doc != null)
                {
                    // The using block disposes the converter even when loading options or
                    // preprocessing throws.
                    using (IConverter pdfCreator = ConverterFactory.Instance().ConverterFromDocument(doc))
                    {
                        // Options must be loaded from the file before PreProcessDocument so that
                        // they apply to the XML it writes.
                        pdfCreator.Settings().LoadOptionsFromFile(optionFileName);
                        pdfCreator.PreProcessDocument(xmlFileName);
                        result = ConnectBase.S_OK;
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions are logged and swallowed; the caller only sees the E_FAIL result.
                Logger.Log(Level.Error, "Exception: {0}", e.ToString());
            }

            return result;
        }

        public virtual object OpenDocument(string[] sFileName)
        {
            // Base version opens nothing and returns null.
            return null;
        }

        /// <summary>
        /// Builds a text dump of a settings object through reflection.
        /// </summary>
        public string DumpClass(SettingsBase objClass)
        {
            string result = "";

            Logger.LogStack(Level.Verbose, objClass);

            try
            {
                // Reads every public property of the runtime type, so derived settings classes
                // list their own properties as well.
                var arrayProperties = objClass.GetType().GetProperties();
                foreach (var propertyInfo in arrayProperties)
                {
                    var oValue = propertyInfo.GetValue(objClass, null);
                    // Null values print as the word "null"; for example, a null title gives the
                    // line "DocumentTitle=null".
                    string sValue = oValue != null ? oValue.ToString() : "null";
                    result += propertyInfo.Name + "=" + sValue + "\n";
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "Exception: {0}", e.ToString());
                // Any reflection or ToString failure discards the partial text and returns an
                // empty string instead.
                return string.Empty;
            }
            return result;
        }
        
        public string DumpOptions()
        {
            // Secure settings come first, then create settings; a failed dump of either
            // contributes an empty string.
            return String.Empty + DumpClass(SettingsSecurePDF) + DumpClass(SettingsCreatePDF);
        }
        /// <summary>
        /// Set option from deferent group settings
        /// </summary>
        /// <param name="Option">Option name</param>
        /// <param name="Value">Option value</param>
        /// <returns>Set option status</returns>
        public bool SetOption(String Option, Object Value)
        {
            // Only the option name is logged, not its value.
            Logger.LogStack(Level.Verbose, Option);
            try
            {
                // Create settings are tried first, so an option name accepted by both groups is
                // only set in SettingsCreatePDF.
                if (SettingsCreatePDF.SetOption(Option, Value))
                {
                    return true;
                }
                if (SettingsSecurePDF.SetOption(Option, Value))
                {
                    return true;
                }
                // False means neither settings group accepted the option name.
                return false;
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "Exception: {0}", e.ToString());
                // An exception, including a null SettingsCreatePDF, is logged and reported as
                // false.
                return false;
            }
        }

        /// <summary>
        /// Checks and adjusts settings before a conversion; returns false when the conversion must
        /// not start.
        /// </summary>
        protected virtual bool VerificationSettings()
        {
            // don't convert custom pages to pdf, because it is useless and ends with exception
            // when you extract custom pages during convert
            SettingsCreatePDF.CustomPageForms.Clear();

            // PDF/A and secure creation are not allowed together; the user either drops security
            // or cancels the conversion.
            if (SettingsCreatePDF.CreationPDFA && SettingsCreatePDF.CreationSecure)
            {
                var result = MessageBox.Show(string.Format(@"{0}", Strings.Msg_Info_PdfARemoveSecurity), Strings.AddinFriendlyName,
                                MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                if (result == DialogResult.OK)
                {
                    // Security is switched off and saved, so the choice persists beyond this
                    // conversion.
                    SettingsCreatePDF.CreationSecure = false;
                    SettingsCreatePDF.Save();

                    if (ConnectBase.RibbonUi != null)
                    {
                        // Refreshes only the secure checkbox on the ribbon so it shows the new
                        // unchecked state.
                        ConnectBase.RibbonUi.InvalidateControl("Creation_Secure_CheckBox"); 
                    }
                }
                else
                {
                    Logger.Log(Level.Error, "Creation canceled: CreationPDFA and CreationSecure settings both enabled");
                    return false;
                }
            }

            // Grouped as ((not external and secure on) and dialog cancelled) or no active
            // document: the dialog only opens for internal calls with security on, and a missing
            // active document fails the check whatever the security setting.
            if ((!IsExternalCall && SettingsCreatePDF.CreationSecure) && (!ShowSecureSettingsDialog()) || !ActiveDocumentExists())
            {
                Logger.Log(Level.Error, "ShowSecureSettingsDialog canceled or ActiveDocumentExists fail.");
                return false;
            }

            return true;
        }

        public virtual bool CreatePDF()
        {
            // Base version only verifies settings; derived managers override it to do the
            // conversion after this check.
            return VerificationSettings();
        }

        public virtual bool CreatePDFAndAttach()
        {
            // Like CreatePDF, the base only runs the settings check.
            return VerificationSettings();
        }

        /// <summary>
        /// Converts a file on disk by copying it to the temp name, converting that copy and moving
        /// the PDF to the target.
        /// </summary>
        public bool ConvertFileToPDF(string sourceFullName, ConvertedFileInfo cfi)
        {
            Logger.LogStack(Level.Verbose, sourceFullName, cfi);

            // A null info, null path or missing file returns false before any temp file is made.
            if (cfi == null || sourceFullName == null || !File.Exists(sourceFullName))
            {
                return false;
            }

            bool result = false;
            try
            {
                // File.Copy without overwrite throws if the temp name already exists; that
                // exception leaves the method after the finally block runs.
                File.Copy(sourceFullName, cfi.TempFullName);

                // The existence check short-circuits, so no conversion is attempted when the copy
                // did not land.
                result = File.Exists((cfi.TempFullName)) && ConvertTempFileToPDF(cfi);
            }
            finally
            {
                // The move runs even after a failed conversion or copy, so the temp folder still
                // gets removed.
                MoveTempPDFToTargetPDF(cfi);
            }

            return result;
        }
     
        /// <summary>
        /// Asks for the PDF's name beside the source, has saveSelection write the selection to the
        /// temp file, converts that and moves the PDF to its target, opened if the settings say so.
        /// </summary>
        protected void ConvertSelectionToPDF(string sourceFullName, Func<ConvertedFileInfo, bool> saveSelection)
        {
            FileExistAction existAction;
            // The file name chosen by the user is based on the source path, and the user's choice
            // for an existing target comes back through existAction.
            string targetPDFFullName = FileUtilities.ChoosePDFFileName(SettingsCreatePDF, sourceFullName, out existAction);
            if (string.IsNullOrEmpty(targetPDFFullName))
            {
                // An empty or null name ends the method without converting.
                return;
            }

            // The info is built with Separate grouping, so the later move always runs and moves
            // this single PDF.
            var cfi = new ConvertedFileInfo(Path.GetFileName(targetPDFFullName), Path.GetDirectoryName(targetPDFFullName), string.Empty, GroupingPDF.Separate) { FileExistAction = existAction };
            // saveSelection must write the selection to the temp file; if it returns false, no
            // conversion takes place.
            if (saveSelection(cfi) && ConvertTempFileToPDF(cfi))
            {
                MoveTempPDFToTargetPDF(cfi);
                if (SettingsCreatePDF.OpenPDFFileAfterCreation)
                {
                    Utilities.OpenDocument(cfi.TargetFullName);
                }
            }
        }

        /// <summary>
        /// Converts the file at cfi.TempFullName with a file-based converter and then deletes that
        /// temp source.
        /// </summary>
        public bool ConvertTempFileToPDF(ConvertedFileInfo cfi)
        {
            Logger.LogStack(Level.Verbose, cfi);

            if (cfi == null)
            {
                return false;
            }

            var sourceFullName = cfi.TempFullName;
            // Lower-casing only affects the extension returned; an extensionless temp name such as
            // "report" gives an empty string and the method returns false.
            var ext = Path.GetExtension(sourceFullName.ToLower());
            if (!File.Exists(sourceFullName) || string.IsNullOrEmpty(ext))
            {
                return false;
            }

            bool result = false;

            try
            {
                using (IConverter pdfCreator = ConverterFactory.Instance().ConverterFromFile(cfi.TempFullName))
                {
                    // Tagged PDF is allowed for non-last items unless all items are grouped into
                    // one PDF; custom page forms are never registered for file conversions.
                    result = ConvertToPDF(pdfCreator, cfi, PropertiesExtractorFactory.MakePropertiesExtractor(cfi.TempFullName), /* enableTaggedPdfInNonLastItem*/ cfi.MultipleEmailsTo != GroupingPDF.All, /* enableCustomPageForms*/ false);
                }
            }
            finally
            {
                // Cleanup source files
                if (Path.GetFileName(sourceFullName) != Path.GetFileName(cfi.TargetFullName))
                {
                    // It's this temporary file being converted and not just the original file (being converted in-place)
                    File.Delete(sourceFullName);
                }                
            }

            return result;
        }

        /// <summary>
        /// Converts an open document object, then moves its temp PDF to the target.
        /// </summary>
        public bool ConvertDocumentToPDF(object SourceDocument, ConvertedFileInfo cfi)
        {
            // cfi is dereferenced here, so a null cfi throws before the null check on the
            // document.
            Logger.LogStack(Level.Verbose, cfi.TargetFullName, SourceDocument, cfi.IsLastInPackage);

            if (SourceDocument == null)
            {
                return false;
            }

            bool result = false;
            try
            {
                using (IConverter pdfCreator = ConverterFactory.Instance().ConverterFromDocument(SourceDocument))
                {
                    // Tagged PDF for non-last items is allowed only for Separate grouping, and
                    // custom page forms are registered for document conversions.
                    result = ConvertToPDF(pdfCreator, cfi, PropertiesExtractorFactory.MakePropertiesExtractor(SourceDocument), /* enableTaggedPdfInNonLastItem*/ cfi.MultipleEmailsTo == GroupingPDF.Separate, /* enableCustomPageForms*/ true);
                }
            }
            finally
            {
                // The move runs whether or not the conversion succeeded; for non-final items of a
                // grouped package it returns without doing anything.
                MoveTempPDFToTargetPDF(cfi);
            }

            return result;
        }

        public bool ShowSecureSettingsDialog()
        {
            // The dialog edits the current SettingsSecurePDF object directly.
            CreateSecureDialog createSecureDialog = new CreateSecureDialog(SettingsSecurePDF);
            createSecureDialog.Text = CaptionDialog;
            // Snapshot taken before the dialog opens, so cancel can bring back the earlier values.
            SettingsSecurePDF settingsSecurePDF_cause_opentoedit = SettingsSecurePDF.Clone();
            DialogResult result = createSecureDialog.ShowDialog();

            if (result == DialogResult.OK)
            {
                // OK saves the changes the dialog made to the shared object.
                SettingsSecurePDF.Save();
            }
            else
            {
                // Cancel replaces the edited object with a clone of the snapshot, dropping the
                // dialog's changes.
                SettingsSecurePDF = settingsSecurePDF_cause_opentoedit.Clone();
            }
            return result == DialogResult.OK;
        }

        public bool ShowAdvancedSettingsDialog()
        {
            // Saving before the dialog opens lets the Load on cancel return to the values as they
            // stood at this point.
            SettingsCreatePDF.Save();
            AdvancedSettingsDialog pdfSettingsDialog = new AdvancedSettingsDialog();
            pdfSettingsDialog.Text = CaptionDialog;

            // The settings pane gets a flag for whether this manager is the Outlook one; the cast
            // works because AddPaneToTabPage returns the pane it was given.
            var settingsPane = (SettingsPane)AddPaneToTabPage(pdfSettingsDialog, "tabPageSettings", new SettingsPane(SettingsCreatePDF, (this is AddinManagerOutlook)));
            // The derived manager fills in its host-specific controls on the settings pane.
            LoadSpecificSettings(settingsPane);

            var optimizationPane = AddPaneToTabPage(pdfSettingsDialog, "tabPageOptimization", new OptimizationPane(SettingsCreatePDF));
            var viewPane = AddPaneToTabPage(pdfSettingsDialog, "tabPageView", new ViewPane(SettingsCreatePDF));

            // design time size
            var decorationSize = pdfSettingsDialog.tabControl.Size - pdfSettingsDialog.tabControl.DisplayRectangle.Size;
            // Uses the widest and the tallest of the three panes plus decoration; panes of
            // 400x300, 520x280 and 480x350 with 8x30 decoration give 528x380.
            var clientSize = new System.Drawing.Size(
                 (settingsPane.Size.Width > optimizationPane.Size.Width ? (settingsPane.Size.Width > viewPane.Size.Width ? settingsPane.Size.Width : viewPane.Size.Width) : (optimizationPane.Size.Width > viewPane.Size.Width ? optimizationPane.Size.Width : viewPane.Size.Width)) + decorationSize.Width,
                 (settingsPane.Size.Height > optimizationPane.Size.Height ? (settingsPane.Size.Height > viewPane.Size.Height ? settingsPane.Size.Height : viewPane.Size.Height) : (optimizationPane.Size.Height > viewPane.Size.Height ? optimizationPane.Size.Height : viewPane.Size.Height)) + decorationSize.Height);

            // Docking is switched off so the explicit size can grow the dialog, then switched back
            // to Fill after the size is set.
            pdfSettingsDialog.tabControl.Dock = DockStyle.None; // is necessary to set the actual dialog size 
            pdfSettingsDialog.tabControl.Size = clientSize;

            // Filling the panes after sizing makes each pane stretch to the computed tab area.
            settingsPane.Dock = DockStyle.Fill;
            optimizationPane.Dock = DockStyle.Fill;
            viewPane.Dock = DockStyle.Fill;
            pdfSettingsDialog.tabControl.Dock = DockStyle.Fill;

            var result= pdfSettingsDialog.ShowDialog();

            if (result == DialogResult.OK)
            {
                // On OK the settings are saved and the whole ribbon is refreshed, because any
                // setting shown there may have changed.
                SettingsCreatePDF.Save();
                if (ConnectBase.RibbonUi != null)
                {
                    ConnectBase.RibbonUi.Invalidate();
                }
            }
            else
            {
                // Cancel reloads stored settings, dropping the changes made in the dialog.
                SettingsCreatePDF.Load();
            }

            return result == DialogResult.OK;
        }

        public bool AllowableExtToCreatePDF(string ext)
        {
            // Returns false for null and for exactly ".exe" or ".dll"; for example ".pdf" returns
            // true.
            return (ext != null) && (!ext.Equals(".exe")) && (!ext.Equals(".dll"));
        }
        #endregion

        /// <summary>
        /// Forwards the event name and the current culture language name to ConverterFactory; the
        /// identification argument is not passed on.
        /// </summary>
        public FResults RaiseEventByName(ModuleIdentification identification, string sEventName)
        {
            try
            {
                return ConverterFactory.RaiseEventCreationSuccessWithLanguageInfo(sEventName, CultureHelper.CurrentCultureLangName);
            }
            catch (Exception)
            {
                // Exceptions are rethrown unchanged.
                throw;
            }
        }

        #region implementation
        /// <summary>
        /// Returns the host's current document object, or null when there is none;
        /// GeneratePreProcessInfo treats null as failure.
        /// </summary>
        protected abstract object GetDocumentContainer();

        /// <summary>
        /// Called with the new settings pane when the advanced dialog is built.
        /// </summary>
        protected abstract void LoadSpecificSettings(SettingsPane settingsPane);

        /// <summary>
        /// Called in ConvertToPDF after the shared creation settings, so host values are applied
        /// after them.
        /// </summary>
        protected abstract void ApplySpecificSettings(IConverterSettings pdfCreatorSettings);

        /// <summary>
        /// Used by VerificationSettings; false stops every conversion.
        /// </summary>
        public abstract bool ActiveDocumentExists();

        /// <summary>
        /// Attaches the files to a new message through MAPI and shows the send dialog.
        /// </summary>
        protected virtual void AttachToEmail(List<string> fileList)
        {
            Logger.LogStack(Level.Verbose);

            try
            {
                MAPI mapi = new MAPI();

                foreach (var fileName in fileList)
                {
                    mapi.AddAttachment(fileName);
                }

                // Called with two empty strings after every file has been added.
                mapi.SendMailPopup("", "");
            }
            catch (Exception e)
            {
                // A failure is shown to the user and logged; nothing is returned to the caller.
                MessageBox.Show(string.Format(@"{0}{1}{1}{2}", Strings.Msg_Error_ErrorOccured, Environment.NewLine, e.Message), Strings.AddinFriendlyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logger.Log(Level.Error, "Exception: {0}", e.ToString());
            }
        }

        /// <summary>
        /// Converts source files to PDF.
        /// </summary>
        /// <param name="sourceFileNames">Source of files</param>
        /// <param name="targetFolder">Target folder for PDF files</param>
        /// <param name="disableOpenAfterCreation">Disable open temp PDF file</param>
        /// <returns>Returns list of converted files</returns>
        protected List<string> CreatePDF(List<string> sourceFileNames, string targetFolder, bool disableOpenAfterCreation)
        {
            // The open-after-creation flag is turned off for the batch so no PDF opens per file,
            // then set back to its earlier value.
            bool tempOpenPDFFileAfterCreation = SettingsCreatePDF.OpenPDFFileAfterCreation;
            SettingsCreatePDF.OpenPDFFileAfterCreation = false;
            // ListOfFileConvertor gets this manager and the shared settings, so it sees the flag
            // as off while it runs.
            var convertedFileNameSet = new ListOfFileConvertor(sourceFileNames, SettingsCreatePDF, this, targetFolder).Convert();
            SettingsCreatePDF.OpenPDFFileAfterCreation = tempOpenPDFFileAfterCreation;

            return convertedFileNameSet;
        }

        /// <summary>
        /// Converts source documents to PDF.
        /// </summary>
        /// <param name="sourceDocuments">Attach mailItems to Email.</param>
        /// <param name="targetFolder">Target folder for PDF file.</param>
        /// <param name="disableOpenAfterCreation">Disable open temp PDF file</param>
        /// <returns>Returns list of converted files</returns>
        protected List<string> CreatePDF(List<object> sourceDocuments, string targetFolder, bool disableOpenAfterCreation)
        {
            // Same save, disable and restore of the open-after-creation flag as the file overload,
            // here for document objects.
            bool tempOpenPDFFileAfterCreation = SettingsCreatePDF.OpenPDFFileAfterCreation;
            SettingsCreatePDF.OpenPDFFileAfterCreation = false;
            var convertedFileNameSet = new ListOfDocumentConvertor(sourceDocuments, SettingsCreatePDF, this, targetFolder).Convert();
            SettingsCreatePDF.OpenPDFFileAfterCreation = tempOpenPDFFileAfterCreation;
            
            return convertedFileNameSet;
        }

        /// <summary>
        /// Adds the file to an Outlook mail item as a copied attachment.
        /// </summary>
        protected void AttachToEmail(string fileName, MailItem mailItem)
        {
            Logger.LogStack(Level.Verbose, fileName, mailItem);
            try
            {
                // olByValue embeds a copy of the file in the item.
                mailItem.Attachments.Add(fileName, OlAttachmentType.olByValue);
                // The item is saved before it is displayed so the attachment is stored with it.
                mailItem.Save();
                // Display(false) shows the item without blocking the caller.
                mailItem.Display(false);
            }
            catch (Exception e)
            {
                // Errors are only logged; the user sees no message.
                Logger.Log(Level.Error, "Exception: {0}", e.ToString());
            }
        }

        /// <summary>
        /// Moves the finished temp PDF to cif.TargetFullName and then deletes the temp folder.
        /// </summary>
        protected void MoveTempPDFToTargetPDF(ConvertedFileInfo cif)
        {

            // Only Separate items and the last item of a package are moved; earlier items of a
            // grouped package stay in the temp folder for later appends.
            var mustMoveFileToTarget = cif.MultipleEmailsTo == GroupingPDF.Separate || cif.IsLastInPackage;
            if (!mustMoveFileToTarget)
            {                
                return ;
            }

            try
            {
                // A portfolio uses its own temp file; otherwise the temp PDF is the target's file
                // name in the temp folder, e.g. TempFolder "C:\T\x" and target "D:\out\a.pdf" give
                // "C:\T\x\a.pdf".
                string sourceFileName = cif.MultipleEmailsTo == GroupingPDF.Portfolio
                    ? cif.TargetTempPortfolioFileName
                    : Path.Combine(cif.TempFolder, Path.GetFileName(cif.TargetFullName));

                if (string.IsNullOrEmpty(Path.GetFileName(sourceFileName)) || !File.Exists(sourceFileName))
                {
                    // A missing temp PDF ends the move, but the finally block still deletes the
                    // temp folder.
                    return;
                }

                if (File.Exists(cif.TargetFullName))
                {
                    switch (cif.FileExistAction)
                    {
                        case FileExistAction.Append:
                        case FileExistAction.AppendOnSourceDocs:
                            // Portfolios are never appended; an existing target is replaced
                            // instead.
                            if (cif.MultipleEmailsTo == GroupingPDF.Portfolio)
                            {
                                goto case FileExistAction.Overwrite;
                            }

                            // Appends the temp PDF's pages to the existing target by running it
                            // through the converter again.
                            bool result = AppendPDF(sourceFileName, cif.TargetFullName, cif.FileExistAction);
                            if (!result) 
                            {
                                // A failed append throws, so callers see an error; the temp folder
                                // is still removed in finally.
                                throw new IOException(string.Format(Strings.Msg_Error_AppendToFileFailed, Strings.AddinFriendlyName, cif.TargetFullName));
                            }
                            break;

                        case FileExistAction.Overwrite:
                        case FileExistAction.OverwriteOnSourceDocs:
                            // The existing target is deleted first, because File.Move fails when
                            // the destination exists.
                            File.Delete(cif.TargetFullName);
                            File.Move(sourceFileName, cif.TargetFullName);
                            break;

                        default:
                            // Any other action is rejected with an exception.
                            throw new ArgumentException(String.Format("Invalid cif.FileExistAction={0}", cif.FileExistAction));   
                    }
                }
                else 
                {
                    File.Move(sourceFileName, cif.TargetFullName);
                }
            }
            finally
            {
                try
                {
                    // Recursive delete removes the temp folder and everything in it, including an
                    // unmoved temp PDF.
                    Directory.Delete(cif.TempFolder, true);
                }
                catch (Exception)
                {
                    // Ignore. If it fails we can do nothing.
                }
            }

        }
        #endregion
        
        #region private section
        /// <summary>
        /// Converts document to PDF by <c>IConverter</c> lib.
        /// </summary>
        /// <param name="converter">Converter of the source</param>
        /// <param name="cfi">Info about the converted file</param>
        /// <param name="propertiesExtractor">Extractor of the document properties, may be null</param>
        /// <param name="enableTaggedPdfInNonLastItem">Allows tagged PDF for items that are not the last in the package</param>
        /// <param name="enableCustomPageForms">Registers the custom page forms at the printer during conversion</param>
        /// <param name="targetFileNameOverride">Optional string. Overrides whatever file name inside cfi.TargetTempFileName. If empty/null, cfi.TargetTempFileName is not changed.</param>
        /// <param name="useFileExistActionFromCfi"> <c>true</c> if <c>cif.FileExistActiony</c> should be used (set by user dialog), or <c>false</c> for computed values. </param>
        private bool ConvertToPDF(IConverter converter, ConvertedFileInfo cfi, PropertiesExtractor propertiesExtractor, bool enableTaggedPdfInNonLastItem, bool enableCustomPageForms, string targetFileNameOverride = null, bool useFileExistActionFromCfi = false)
        {
            // Copied up front because the portfolio checks after printing read cfi directly, while
            // these values drive the settings.
            var multipleEmailsTo = cfi.MultipleEmailsTo;
            // AppendPDF passes the existing target here, so the converter writes straight onto
            // that file instead of a temp name.
            var targetTempFileName = string.IsNullOrEmpty(targetFileNameOverride) ? cfi.TargetTempFileName : targetFileNameOverride;
            // Security and tagging for grouped packages depend on whether this is the last item.
            var isLastNonEmptyItem = cfi.IsLastInPackage;

            // Process conversion
            bool result = false;
            var creationResult = CreationResult.None;
            var printerName = "Welvitor PDF Creator (Pro 11)";
            try
            {                
                IConverterSettings settingsTo = converter.Settings();
                // Set target file info
                settingsTo.SetFileName(targetTempFileName);
                // Overwrite is the default; the action only changes when the target temp file
                // already exists.
                var fileExistAction = FileExistAction.Overwrite;
                if (File.Exists(targetTempFileName))
                {
                
                    if (useFileExistActionFromCfi)
                    {
                        // Only AppendPDF asks for cfi's action, which carries the user's Append
                        // choice.
                        fileExistAction = cfi.FileExistAction;
                    }
                    else
                    {
                        if (GroupingPDF.All == multipleEmailsTo)
                        {
                            // With all items grouped into one PDF, each later item appends to the
                            // file the earlier items made.
                            fileExistAction = FileExistAction.Append;
                        }
                    }
                }

                settingsTo.SetFileExistAction(fileExistAction);
                if (GroupingPDF.Portfolio == multipleEmailsTo)
                {
                    // The converter gets the portfolio file name only for Portfolio grouping.
                    settingsTo.SetPortfolioFileName(cfi.TargetTempPortfolioFileName);
                }

                // Set creation options
                if (SettingsCreatePDF.CreationSecure && (multipleEmailsTo == GroupingPDF.Separate || isLastNonEmptyItem))
                {
                    ApplySecurePDFSettings(settingsTo);
                }
                
                // Tagging needs the setting on and either the caller's permission for non-last
                // items or this being the last item.
                bool enableTaggedPDFCreation = SettingsCreatePDF.CreationTaggedPDF && (enableTaggedPdfInNonLastItem || isLastNonEmptyItem);
                settingsTo.SetTaggedModeState(enableTaggedPDFCreation ? EnabledState.Enabled : EnabledState.Disabled);
                ApplyCreatePDFSettings(settingsTo);
                // Order of application: security, tagging, shared creation settings, host
                // settings, then document properties.
                ApplySpecificSettings(settingsTo);
                if (propertiesExtractor != null)
                {
                    propertiesExtractor.ApplyToPDFCreator(settingsTo, this);
                }
                
                if (enableCustomPageForms)
                {
                    foreach (var customPaperSize in SettingsCreatePDF.CustomPageForms)
                    {
                        // Each custom paper size is added as a form on the fixed printer name
                        // before printing, so the document's custom pages can be printed.
                        CustomPrintForm.AddCustomPaperSize(printerName, customPaperSize.Name, customPaperSize.Width, customPaperSize.Height);
                    }
                }

                // Print the file                
                creationResult = DoPrint(converter);
                // A portfolio counts as created when its temp file exists, whatever print status
                // was reported.
                bool portfolioCreated = GroupingPDF.Portfolio == cfi.MultipleEmailsTo && File.Exists(cfi.TargetTempPortfolioFileName);

                switch (creationResult)
                {
                    case CreationResult.Success:
                        break;
                    case CreationResult.Cancelled:
                        break;
                    default:
                        // Success and Cancelled show nothing; other results show a message unless
                        // a portfolio file was made.
                        if (!portfolioCreated)
                        {
                            ShowCreationResult(creationResult);
                        }
                        break;
                }

                Console.WriteLine("Conversion state: {0}", creationResult.ToString());
                // Success needs both a Success status and an output file; a status of Success with
                // no file gives false.
                result = (creationResult == CreationResult.Success && File.Exists(targetTempFileName)) || portfolioCreated;
            }
            finally
            {
                if (enableCustomPageForms)
                {
                    // The forms are removed even if printing threw, and the list is cleared so
                    // later conversions do not register them again.
                    foreach (var customPaperSize in SettingsCreatePDF.CustomPageForms)
                    {
                        CustomPrintForm.DeleteCustomForm(printerName, customPaperSize.Name);
                    }
                    SettingsCreatePDF.CustomPageForms.Clear();
                }            
                
                if (GroupingPDF.Portfolio == cfi.MultipleEmailsTo)
                {
                    // For portfolios the per-item PDF is removed once it has been added to the
                    // portfolio file.
                    File.Delete(targetTempFileName);
                }            
            }

            return result;
        }

        /// <summary>
        /// Translates the converter's print status into a CreationResult; any status not listed
        /// falls to BadData.
        /// </summary>
        private static CreationResult DoPrint(IConverter pdfCreator)
        {
            var creationResult = CreationResult.Success;

            switch (pdfCreator.Print())
            {
                case TaskStatement.error_cannot_create_board:
                    creationResult = CreationResult.BadData;
                    break;
                case TaskStatement.error_permission_denied:
                    creationResult = CreationResult.Error;
                    break;
                case TaskStatement.error_overflow:
                    creationResult = CreationResult.Cancelled;
                    break;
                case TaskStatement.success_delay_saving:
                    creationResult = CreationResult.Success;
                    break;
                case TaskStatement.error_nothing_to_print:
                    creationResult = CreationResult.NothingToPrint;
                    break;
                case TaskStatement.error_time_out:
                    creationResult = CreationResult.PdfaNotCompliant;
                    break;
                case TaskStatement.success_overflow:
                    creationResult = CreationResult.Timeout;
                    break;
                case TaskStatement.success_pages_adjustment_failed:
                    creationResult = CreationResult.Error;
                    break;
                case TaskStatement.error_create_directory:
                    creationResult = CreationResult.Failed;
                    break;
                case TaskStatement.error_create_font:
                    creationResult = CreationResult.Failed;
                    break;
                case TaskStatement.error_save_a:
                    creationResult = CreationResult.Error;
                    break;
                case TaskStatement.error_save_b:
                    creationResult = CreationResult.Failed;
                    break;
                case TaskStatement.error_start_doc:
                    creationResult = CreationResult.Error;
                    break;
                case TaskStatement.error_start_page:
                    creationResult = CreationResult.Failed;
                    break;
                default:
                    creationResult = CreationResult.BadData;
                    break;
            }

            return creationResult;
        }

        /// <summary>
        /// Appends one PDF to another existing PDF by running the source PDF through a file
        /// converter that targets the existing file.
        /// </summary>
        private bool AppendPDF(string sourcePDFFullName, string targetPDFFullName, FileExistAction appendOperation)
        {
            if (!File.Exists(targetPDFFullName))
            {
                // Both files must exist; otherwise the append reports failure without converting.
                return false;
            }
            
            if (!File.Exists(sourcePDFFullName))
            {
                return false;
            }

            // Separate grouping with IsLastInPackage true makes ConvertToPDF apply security when
            // it is enabled; the target is also passed in as the third argument.
            var transientCfi = new ConvertedFileInfo(Path.GetFileName(targetPDFFullName), Path.GetDirectoryName(targetPDFFullName),
                targetPDFFullName, GroupingPDF.Separate)
                {
                    FileExistAction = appendOperation, 
                    IsLastInPackage = true,
                    TempFullName = sourcePDFFullName, 
                };  

            // Convert
            bool success = false;
            using (IConverter pdfCreator = ConverterFactory.Instance().ConverterFromFile(transientCfi.TempFullName))
            {
                // The override points output at the existing target, and useFileExistActionFromCfi
                // makes the converter use the Append action, since that file already exists.
                success = ConvertToPDF(pdfCreator, transientCfi, 
                    PropertiesExtractorFactory.MakePropertiesExtractor(transientCfi.TempFullName), 
                    /* enableTaggedPdfInNonLastItem*/ true, 
                    /* enableCustomPageForms*/ false, 
                    targetFileNameOverride:targetPDFFullName, 
                    useFileExistActionFromCfi:true);
            }

            return success;
        }

        /// <summary>
        /// Shows one error message box chosen from the creation result; unlisted results get the
        /// generic error text.
        /// </summary>
        private void ShowCreationResult(CreationResult state)
        {
            String sMessage = String.Empty;

            switch (state)
            {
                case CreationResult.BadData:
                    sMessage = Strings.Msg_Error_Creation_BadData;
                    break;
                case CreationResult.Failed:
                    sMessage = Strings.Msg_Error_Creation_Failed;
                    break;
                case CreationResult.None:
                    sMessage = Strings.Msg_Error_Creation_None;
                    break;
                case CreationResult.NothingToPrint:
                    sMessage = Strings.Msg_Error_Creation_NothingToPrint;
                    break;
                case CreationResult.PdfaNotCompliant:
                    sMessage = Strings.Msg_Error_Creation_PdfANotCompliant;
                    break;
                case CreationResult.Timeout:
                    sMessage = Strings.Msg_Error_Creation_Timeout;
                    break;
                default:
                    sMessage = Strings.Msg_Error_Creation_Error;
                    break;
            }

            MessageBox.Show(sMessage, Strings.AddinFriendlyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void ApplySecurePDFSettings(IConverterSettings settingsTo)
        {
            // Encryption and every permission are always set; the passwords only when they are not
            // null.
            settingsTo.SetDocumentEncryption(SettingsSecurePDF.DocumentEncryption);

            if (SettingsSecurePDF.UserPassword != null)
            {
                settingsTo.SetUserPassword(SettingsSecurePDF.UserPassword);
            }
            if (SettingsSecurePDF.OwnerPassword != null)
            {
                settingsTo.SetOwnerPassword(SettingsSecurePDF.OwnerPassword);
            }

            settingsTo.SetAllowScreenReaderAccess(SettingsSecurePDF.AllowScreenReaderAccess ? EnabledState.Enabled : EnabledState.Disabled);
            
            settingsTo.SetAllowEdit(SettingsSecurePDF.AllowEdit);

            settingsTo.SetAllowCopyContent(SettingsSecurePDF.AllowCopyContent ? EnabledState.Enabled : EnabledState.Disabled);

            settingsTo.SetAllowPrint(SettingsSecurePDF.AllowPrint);
        }

        private void ApplyCreatePDFSettings(IConverterSettings settingsTo)
        {

            // PDF/A compliance is chosen here; VerificationSettings has already kept it from
            // running with security.
            settingsTo.SetSaveAs(SettingsCreatePDF.CreationPDFA ? PdfCompliance.PdfA : PdfCompliance.Normal);

            // Author, title, subject and hyperlink base are only sent when document summary
            // conversion is on, and null values are skipped.
            if (SettingsCreatePDF.ConvertDocumentSummary)
            {
                if (SettingsCreatePDF.DocumentAuthor != null)
                {
                    settingsTo.SetAuthor(SettingsCreatePDF.DocumentAuthor);
                }

                if (SettingsCreatePDF.DocumentTitle != null)
                {
                    settingsTo.SetTitle(SettingsCreatePDF.DocumentTitle);
                }

                if (SettingsCreatePDF.DocumentSubject != null)
                {
                    settingsTo.SetSubject(SettingsCreatePDF.DocumentSubject);
                }
                
                if (SettingsCreatePDF.DocumentHyperlinkBase != null)
                {
                    settingsTo.SetHyperlinkBase(SettingsCreatePDF.DocumentHyperlinkBase);
                }
            }

            settingsTo.SetPdfConversionOptimize(SettingsCreatePDF.DocumentOptimization);

            settingsTo.SetColorDownsampleDPI(SettingsCreatePDF.DownsampleDpiColor);
            settingsTo.SetColorDownsampleType(SettingsCreatePDF.DownsampleTypeColor);
            settingsTo.SetColorEncoder(SettingsCreatePDF.ColorCompression);


            settingsTo.SetGrayDownsampleDPI(SettingsCreatePDF.DownsampleDpiGrayscale);
            settingsTo.SetGrayDownsampleType(SettingsCreatePDF.DownsampleTypeGrayscale);
            settingsTo.SetGrayEncoder(SettingsCreatePDF.GrayscaleCompression);


            settingsTo.SetMonoEncoder(SettingsCreatePDF.MonochromeCompression);
            settingsTo.SetMonoDownsampleType(SettingsCreatePDF.DownsampleTypeMonochrome);
            settingsTo.SetMonoDownsampleDPI(SettingsCreatePDF.DownsampleDpiMonochrome);


            // Subset wins over embed-all, which wins over no-embedding; if none is set, no font
            // optimization is sent and the converter keeps its own value.
            if (SettingsCreatePDF.SubsetFonts)
            {
                settingsTo.SetFontOptimization(FontEmbedding.Subset);
            }
            else if (SettingsCreatePDF.EmbedAllFonts)
            {
                settingsTo.SetFontOptimization(FontEmbedding.Embed);
            }
            else if (SettingsCreatePDF.NotEmbedFonts)
            {
                settingsTo.SetFontOptimization(FontEmbedding.No);
            }
            // The fallback for failed font embedding and base-14 embedding are always set,
            // whichever font mode applies.
            settingsTo.SetActionIfFontEmbedFailed(SettingsCreatePDF.OnEmbedFontsFails);
            settingsTo.SetEmbedBase14FontsState(SettingsCreatePDF.EmbedBaseFonts ? EnabledState.Enabled : EnabledState.Disabled);

            settingsTo.SetPageView(SettingsCreatePDF.DocumentLayout);
            settingsTo.SetPageZoom(SettingsCreatePDF.DocumentZoom);
            settingsTo.SetPageNumber(SettingsCreatePDF.OpenPageNumber);
        }

        /// <summary>
        /// Puts a pane on the dialog's tab page with the given name and returns the same pane.
        /// </summary>
        private UserControl AddPaneToTabPage(AdvancedSettingsDialog dialog, string tabPageId, UserControl pane)
        {
            // Searches all nested controls; a match that is not a TabPage gives null, and the pane
            // is then not added.
            var ucText = dialog.Controls.Find(tabPageId, true)[0] as TabPage;
            if (ucText != null)
            {
                ucText.Controls.Add(pane);
            }
            // The pane is returned even when it was not added, so the caller can still read its
            // size.
            return pane;
        }
        #endregion
    }
}
