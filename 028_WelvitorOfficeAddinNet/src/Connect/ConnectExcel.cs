/*
 * Connects the add-in to Excel and serves its ribbon. Excel calls the IDTExtensibility2 methods in
 * this order: OnConnection wraps the host application, reads its major version, fills the label
 * map and builds the Excel add-in manager; OnStartupComplete starts the shared app logic and, on
 * versions below V12, builds classic menus instead of the ribbon; OnBeginShutdown tears it all
 * down. The ribbon callbacks read and write the current SettingsExcel object held by the add-in
 * manager. Control ids not handled here go to ConnectBase. Each callback catches its own
 * exceptions so that a failure never reaches Excel.
 */
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Excel = NetOffice.ExcelApi;
using Extensibility;
using NetOffice.OfficeApi;
using Welvitor.OfficeAddin.Net.AddinManager;
using Welvitor.OfficeAddin.Net.ClassicUI;
using Welvitor.OfficeAddin.Net.Common;
using Welvitor.OfficeAddin.Net.Common.Enums;
using Welvitor.OfficeAddin.Net.Common.PDFSettings;
using Welvitor.OfficeAddin.Net.UI.Properties;
using Welvitor.OfficeAddin.Net.Common.Utils;
using Welvitor.OfficeAddin.Net.Wrappers;
using Welvitor.OfficeAddin.Net.Utils;
using System.Resources;
using System.Xml;
using System.Drawing;
using Welvitor.PdfCommon.Net.Enums.Creator.Preprocessing;

namespace Welvitor.OfficeAddin.Net.Connect
{
    /// <summary>
    /// The fixed Guid and a ProgId taken from ProdId give this COM-visible class a stable identity,
    /// so the host finds the same class on every load.
    /// </summary>
    [Guid("D18A5A71-C366-4E36-8F0A-12888F4086F1"), ProgId(ProdId)]
    [ComVisible(true)]
    public class ConnectExcel : ConnectBase, IDTExtensibility2, IRibbonExtensibility
    {
        const string AddinOfficeRegistryKey = @"Software\Microsoft\Office\Excel\AddIns\";

        /// <summary>
        /// Public so the ProgId attribute above can use it as a compile-time constant.
        /// </summary>
        public const string ProdId = "WelvitorPDFProfessional.MSExcelAddin12";
        /// <summary>
        /// Appended to the ".UIResources.Ribbon." prefix in GetCustomUI to build the embedded
        /// resource name of the ribbon XML.
        /// </summary>
        const string RibbonUIXml = "RibbonExcel.xml";

        /// <summary>
        /// The older customUI namespace. DowngradeRibbonXmlTo2007 swaps the newer namespace below
        /// for this one.
        /// </summary>
        const string Office2007AndBelowSchema = @"http://schemas.microsoft.com/office/2006/01/customui";
        const string Office2010AndAboveSchema = @"http://schemas.microsoft.com/office/2009/07/customui";

        /// <summary>
        /// The NetOffice wrapper around the host's application object. It is set in OnConnection
        /// and disposed in CloseApp.
        /// </summary>
        public NetOffice.ExcelApi.Application ExcelApplication
        {
            get;
            private set;
        }

        #region IDTExtensibility2 Members

        void IDTExtensibility2.OnConnection(object Application, ext_ConnectMode ConnectMode, object AddInInst, ref Array custom)
        {
            Logger.LogStack(Level.Verbose, Application, ConnectMode, AddInInst, custom);

            try
            {
                ExcelApplication = new NetOffice.ExcelApi.Application(null, Application);
                Logger.Log(Level.Verbose, "Excel NetOffice object: {0}", ExcelApplication);
                int version;
                // Only the major part of the version string counts: "16.0" splits into "16" and
                // parses to 16. If parsing fails, version stays 0 and ApplicationVersion becomes
                // (OfficeVersion)0.
                Int32.TryParse(ExcelApplication.Version.Split(new[] { '.' })[0], out version);
                ApplicationVersion = (OfficeVersion)version;
                Logger.Log(Level.Verbose, "Excel NetOffice parsed version: {0}", ApplicationVersion);
                // Culture is set up before FillStringMap, so the labels are read only after this
                // step has run.
                CultureHelper.InitializeCulture();
                FillStringMap();

                // The manager is built after the string map is filled and after ApplicationVersion
                // is known. Every later ribbon callback goes through it.
                AddinManager = new AddinManagerExcel(this);

                InitOfficeSettings();

                InitExternalAddinObject(AddInInst, this);

                Logger.Log(Level.Verbose, "Excel's OnConnection has completed successfully.");
            }
            catch (Exception ex)
            {
                // Any failure during connection is reported in a dialog and logged. The exception
                // does not propagate to Excel.
                MessageBox.Show(string.Format("{0}{1}{1}{2}", Strings.Msg_Error_ErrorOccured, Environment.NewLine, ex.Message),
                                Strings.AddinFriendlyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logger.Log(Level.Error, "Exception: {0}", ex.ToString());
            }
        }

        void IDTExtensibility2.OnDisconnection(ext_DisconnectMode RemoveMode, ref Array custom)
        {
            Logger.LogStack(Level.Verbose, RemoveMode, custom);
        }


        void IDTExtensibility2.OnStartupComplete(ref Array custom)
        {
            Logger.LogStack(Level.Verbose);

            try
            {
                // Shared start-up logic runs first. The classic UI below is then set up on top of
                // it.
                StartUpApp();

                // Versions below V12 have no ribbon, so menus are built through ClassicUIExcel.
                // The instance is kept in classicUI so it stays referenced.
                if (ApplicationVersion < OfficeVersion.V12)
                {
                    classicUI = new ClassicUIExcel(this);
                    classicUI.SetupClassicGui();
                }
            }
            catch (Exception ex)
            {
                // The inner exception's message is preferred when it is present and non-empty.
                // Otherwise the outer message is shown.
                var message = ex.InnerException != null && !string.IsNullOrEmpty(ex.InnerException.Message) ? ex.InnerException.Message : ex.Message;
                MessageBox.Show(string.Format("{0}{1}{1}{2}", Strings.Msg_Error_ErrorOccured, Environment.NewLine, message),
                                Strings.AddinFriendlyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logger.Log(Level.Error, "Exception: {0}", ex.ToString());
            }
        }

        void IDTExtensibility2.OnAddInsUpdate(ref Array custom)
        {
            Logger.LogStack(Level.Verbose);
        }

        void IDTExtensibility2.OnBeginShutdown(ref Array custom)
        {
            Logger.LogStack(Level.Verbose);
            // Cleanup happens here rather than in OnDisconnection, which only logs.
            CloseApp();
        }

        #endregion

        #region IRibbonExtensibility Members
        public string GetCustomUI(string RibbonID)
        {
            Logger.LogStack(Level.Verbose, RibbonID);
            try
            {
                // If reading the resource throws, the catch shows the error and the method returns
                // an empty string.
                var ribbonXML = Utilities.ReadString(".UIResources.Ribbon." + RibbonUIXml);

                // Hosts below V14 receive the XML rewritten to the older schema, with its context
                // menus removed. Newer hosts receive the XML unchanged.
                return ApplicationVersion < OfficeVersion.V14 ? DowngradeRibbonXmlTo2007(ribbonXML) : ribbonXML;
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("{0}{1}{1}{2}", Strings.Msg_Error_ErrorOccured, Environment.NewLine, ex.Message),
                                Strings.AddinFriendlyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logger.Log(Level.Error, "Exception: {0}", ex.ToString());
            }

            return string.Empty;
        }

        #endregion

        #region COM Registration and Unregistration
        [ComRegisterFunction]
        public static void RegisterFunction(Type type)
        {
        }

        [ComUnregisterFunction]
        public static void UnregisterFunction(Type type)
        {
        }

        #endregion

        #region Button Handlers
        private void OnClose()
        {
            Logger.LogStack(Level.Verbose);

            CloseApp();
        }



        /// <summary>
        /// The create buttons and the text menu's entry are handled here, and every other id is
        /// passed to the base class.
        /// Errors are shown to the user as well as logged.
        /// </summary>
        public override void OnAction(IRibbonControl control)
        {
            Logger.LogStack(Level.Verbose, control);
            try
            {
                switch (control.Id)
                {
                    case ButtonCreatePdfId:
                        // ButtonCreatePdfId and ButtonCreatePDFAndEmailId both delegate straight
                        // to the add-in manager. It uses whatever settings the ribbon last wrote
                        // to SettingsCreatePDF.
                        AddinManager.CreatePDF();
                        break;
                    case ButtonCreatePDFAndEmailId:
                        AddinManager.CreatePDFAndAttach();
                        break;
                    case ContextMenuTextCreatePDFFromSelectedTextId:
                        {
                            // The selection alone, as the Include list's Selection gives it; the
                            // list keeps the user's choice for the main button.
                            var settingsExcel = (SettingsExcel)AddinManager.SettingsCreatePDF;
                            // The user's Include choice is saved before the override and written
                            // back after CreatePDF returns.
                            var printingView = settingsExcel.PrintingView;
                            settingsExcel.PrintingView = SheetsLayout.Selection;
                            AddinManager.CreatePDF();
                            settingsExcel.PrintingView = printingView;
                            break;
                        }
                    default:
                        // Any id not matched above, including the shared settings controls, is
                        // handled by ConnectBase.
                        base.OnAction(control);
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("{0}{1}{1}{2}", Strings.Msg_Error_ErrorOccured, Environment.NewLine, ex.Message),
                    Strings.AddinFriendlyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logger.Log(Level.Error, "Exception: {0}", ex.ToString());
            }
        }

        public override void CheckBoxAction(IRibbonControl control, bool pressed)
        {
            try
            {
                switch (control.Id)
                {
                    case ExcelSettingsLinksCheckboxId:
                        // ConvertLinks is set on SettingsCreatePDF directly. The bookmarks flag
                        // below needs a cast to SettingsExcel because it exists only on the Excel
                        // settings.
                        AddinManager.SettingsCreatePDF.ConvertLinks = pressed;
                        break;
                    case ExcelSettingsSheetsToBookmarksCheckBoxId:
                        ((SettingsExcel)AddinManager.SettingsCreatePDF).ConvertSheetsToBookmarks = pressed;
                        break;
                    default:
                        base.CheckBoxAction(control, pressed);
                        break;
                }
                // Invalidating the control makes the ribbon call GetPressed again, so the check
                // box shows the stored value. This runs for base-handled ids as well.
                RibbonUi.InvalidateControl(control.Id);
            }
            catch (Exception ex)
            {
                // Errors in this callback and the ones below are logged only. No dialog is shown.
                var message = string.Format("{0}{1}{1}{2}", Strings.Msg_Error_ErrorOccured, Environment.NewLine, ex.Message);
                Logger.Log(Level.Error, "Exception: {0}", ex.ToString());
            }
        }

        //Get the state of the CheckBox
        public override bool GetPressed(IRibbonControl control)
        {
            try
            {
                switch (control.Id)
                {
                    case ExcelSettingsLinksCheckboxId:
                        // Reads back the value CheckBoxAction stored, so the check box and the
                        // settings object stay in step.
                        return AddinManager.SettingsCreatePDF.ConvertLinks;
                    case ExcelSettingsSheetsToBookmarksCheckBoxId:
                        return ((SettingsExcel)AddinManager.SettingsCreatePDF).ConvertSheetsToBookmarks;
                    default:
                        return base.GetPressed(control);
                }
            }
            catch (Exception ex)
            {
                var message = string.Format("{0}{1}{1}{2}", Strings.Msg_Error_ErrorOccured, Environment.NewLine, ex.Message);
                Logger.Log(Level.Error, "Exception: {0}", ex.ToString());
            }

            // Reached only after an exception, which leaves the check box unpressed.
            return false;
        }
                
        public override void DropDownAction(IRibbonControl control, string selectedId, int selectedIndex)
        {
            try
            {
                // EndsWith rather than equality, so any control whose id ends with the Include
                // combobox id is treated as that list.
                if (control.Id.EndsWith(ExcelSettingsIncludeComboboxId))
                {
                    ((SettingsExcel)AddinManager.SettingsCreatePDF).PrintingView = (SheetsLayout)selectedIndex;
                }
                else
                {
                    base.DropDownAction(control, selectedId, selectedIndex);
                }
            }
            catch (Exception ex)
            {
                var message = string.Format("{0}{1}{1}{2}", Strings.Msg_Error_ErrorOccured, Environment.NewLine, ex.Message);
                Logger.Log(Level.Error, "Exception: {0}", ex.ToString());
            }
        }

        public override Bitmap UpdateImage(IRibbonControl control)
        {
            try
            {
                // The default image is used for every control other than ButtonCreatePdfId. It is
                // also used for that button when PDFDataSource is none of Folder, Selection or
                // Attachments.
                var value = "create_pdf_from_email.png";
                switch (control.Id)
                {                   
                    case ButtonCreatePdfId:
                        // The main button's icon follows the current data source. For example,
                        // PDFDataSource.Folder loads
                        // ".UIResources.Ribbon.create_pdf_from_folder.png".
                        switch (AddinManager.SettingsCreatePDF.PDFDataSource)
                        {
                            case PDFDataSource.Folder:
                                value = "create_pdf_from_folder.png";
                                break;
                            case PDFDataSource.Selection:
                                value = "create_pdf_from_selected_text.png";
                                break;
                            case PDFDataSource.Attachments:
                                value = "create_pdf_from_attachments.png";
                                break;
                        }
                        break;
                }

                return ImageUtilities.ReadBitmap(".UIResources.Ribbon." + value);
            }
            catch (Exception ex)
            {
                var message = string.Format("{0}{1}{1}{2}", Strings.Msg_Error_ErrorOccured, Environment.NewLine, ex.Message);
                Logger.Log(Level.Error, "Exception: {0}", ex.ToString());
            }

            // Reached only after an exception; null is returned in place of an image.
            return null;
        }

        public override string GetSupertip(IRibbonControl control)
        {
            try
            {
                // The base tip is fetched first. The Excel-specific text is only ever appended to
                // it.
                var res = base.GetSupertip(control);
                switch (control.Id)
                {                   
                    case ButtonCreatePdfId:
                        {
                            PDFDataSource pDFDataSource = AddinManager.SettingsCreatePDF.PDFDataSource;
                            // When the source is Selection, the "from text selected" label from
                            // mapStrings is added to the end of the base tip.
                            if (pDFDataSource == PDFDataSource.Selection)
                            {
                                return (res + mapStrings[ButtonCreatePDFFromTextSelectedId]);
                            }
                            return res;
                        }
                }
                return res;
            }
            catch (Exception ex)
            {
                var message = string.Format("{0}{1}{1}{2}", Strings.Msg_Error_ErrorOccured, Environment.NewLine, ex.Message);
                Logger.Log(Level.Error, "Exception: {0}", ex.ToString());
            }

            return string.Empty;
        }

        public override int GetItemCount(IRibbonControl control)
        {
            var res = 0;
            try
            {
                if (control.Id.EndsWith(ExcelSettingsIncludeComboboxId))
                {
                    // Fixed at three to match the three cases in GetItemLabel and the range of
                    // indexes DropDownAction casts to SheetsLayout.
                    res = 3;
                }
                else
                {
                    res = base.GetItemCount(control);
                }
            }
            catch (Exception ex)
            {
                var message = string.Format("{0}{1}{1}{2}", Strings.Msg_Error_ErrorOccured, Environment.NewLine, ex.Message);
                Logger.Log(Level.Error, "Exception: {0}", ex.ToString());
            }

            return res;
        }

        public override string GetItemLabel(IRibbonControl control, int index)
        {
            var res = string.Empty;
            try
            {
                if (control.Id.EndsWith(ExcelSettingsIncludeComboboxId))
                {
                    switch (index)
                    {
                        // An index outside 0 to 2 matches no case and falls through, so the method
                        // returns an empty string.
                        case 0:
                            return Strings.Excel_Settings_Include_ActiveSheets;
                        case 1:
                            return Strings.Excel_Settings_Include_Workbook;
                        case 2:
                            return Strings.Excel_Settings_Include_Selection;
                    }
                }
                else
                {
                    res = base.GetItemLabel(control, index);
                }
            }
            catch (Exception ex)
            {
                var message = string.Format("{0}{1}{1}{2}", Strings.Msg_Error_ErrorOccured, Environment.NewLine, ex.Message);
                Logger.Log(Level.Error, "Exception: {0}", ex.ToString());
            }

            return res;
        }

        public override string GetItemID(IRibbonControl control, int index)
        {
            var res = string.Empty;
            try
            {
                if (control.Id.EndsWith(ExcelSettingsIncludeComboboxId))
                {
                    // Item ids are the combobox id with the index appended, for example index 2
                    // gives "Excel_Settings_Include_ComboBox2". GetSelectedItemID must build ids
                    // the same way.
                    res = ExcelSettingsIncludeComboboxId + index;
                }
                else
                {
                    res = base.GetItemID(control, index);
                }
            }
            catch (Exception ex)
            {
                var message = string.Format("{0}{1}{1}{2}", Strings.Msg_Error_ErrorOccured, Environment.NewLine, ex.Message);
                Logger.Log(Level.Error, "Exception: {0}", ex.ToString());
            }

            return res;
        }

        public override string GetSelectedItemID(IRibbonControl control)
        {
            try
            {
                // Invariant culture keeps the digits identical to the ones GetItemID appends. This
                // line casts to SettingsExcel before the control id is checked, so it runs for
                // every control.
                string res = ((int)((SettingsExcel)AddinManager.SettingsCreatePDF).PrintingView).ToString(CultureInfo.InvariantCulture);
                if (control.Id.EndsWith(ExcelSettingsIncludeComboboxId))
                {
                    // For example, a PrintingView with numeric value 1 yields
                    // "Excel_Settings_Include_ComboBox1", which selects the item GetItemID created
                    // for index 1.
                    return ExcelSettingsIncludeComboboxId + res;
                }
                else
                {
                    res = base.GetSelectedItemID(control);
                    return res;
                }
            }
            catch (Exception ex)
            {
                var message = string.Format("{0}{1}{1}{2}", Strings.Msg_Error_ErrorOccured, Environment.NewLine, ex.Message);
                Logger.Log(Level.Error, "Exception: {0}", ex.ToString());
            }
            return string.Empty;
        }

        public override bool GetEnabled(IRibbonControl control)
        {
            // Every control is reported as enabled without consulting ConnectBase.
            return true;
        }

        public override bool GetVisible(IRibbonControl control)
        {
            Logger.LogStack(Level.Verbose, control);

            try
            {
                switch (control.Id)
                {
                    default:
                        // All ids go to ConnectBase. If that call throws, the control stays
                        // visible through the return below.
                        return base.GetVisible(control);
                }
            }
            catch (Exception ex)
            {
                var message = string.Format("{0}{1}{1}{2}", Strings.Msg_Error_ErrorOccured, Environment.NewLine, ex.Message);
                Logger.Log(Level.Error, "Exception: {0}", ex.ToString());
            }

            return true;
        }

        #endregion

        #region Strings Initializer
        protected override void FillStringMap()
        {
            Logger.LogStack(Level.Verbose);
            // The base entries are added first. The Excel entries below are then written into the
            // same map under their control ids.
            base.FillStringMap();
            mapStrings[ButtonCreatePdfId] = Strings.Button_CreatePDF;
            mapStrings[ButtonCreatePdfDescriptionId] = Strings.Button_CreatePDF_Description;
            mapStrings[ButtonCreatePDFFromTextSelectedId] = Strings.Button_CreatePDFFromTextSelected;
            // The context menu label is built from two strings joined by a space: the main button
            // text followed by the "from text selected" text.
            mapStrings[ContextMenuTextCreatePDFFromSelectedTextId] = Strings.Button_CreatePDF + " " + Strings.Button_CreatePDFFromTextSelected;
            mapStrings[ButtonCreatePDFAndEmailId] = Strings.Button_CreatePDFAndEmail;
            mapStrings[ButtonCreatePDFAndEmailDescriptionId] = Strings.Button_CreatePDFAndEmail_Description;

            mapStrings[ExcelSettingsGroupId] = Strings.Excel_Settings_Group;
            mapStrings[ExcelSettingsLinksCheckboxId] = Strings.Office_Settings_Links_CheckBox;
            mapStrings[ExcelSettingsLinksCheckboxDescriptionId] = Strings.Office_Settings_Links_CheckBox_Description;
            mapStrings[ExcelSettingsSheetsToBookmarksCheckBoxId] = Strings.Excel_Settings_SheetsToBookmarks_CheckBox;
            mapStrings[ExcelSettingsSheetsToBookmarksCheckBoxDescriptionId] = Strings.Excel_Settings_SheetsToBookmarks_CheckBox_Description;
            mapStrings[ExcelSettingsIncludeComboboxId] = Strings.Excel_Settings_Include_ComboBox;
            mapStrings[ExcelSettingsIncludeComboboxDescriptionId] = Strings.Excel_Settings_Include_ComboBox_Description;

            Logger.Log(Level.Verbose, "FillStringMap completed");
        }
        #endregion

        #region Events handling

        protected override void StartUpApp()
        {
            // Excel adds nothing of its own here. All start-up work is in ConnectBase.
            base.StartUpApp();
        }

        protected override void CloseApp()
        {
            Logger.LogStack(Level.Verbose);

            try
            {
                // Base cleanup runs before the wrapper is disposed, so it can still reach
                // ExcelApplication while it runs.
                base.CloseApp();

                // ExcelApplication is null when OnConnection failed before assigning it.
                if (null != ExcelApplication)
                {
                    ExcelApplication.Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("{0}{1}{1}{2}", Strings.Msg_Error_ErrorOccured, Environment.NewLine, ex.Message),
                    Strings.AddinFriendlyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logger.Log(Level.Error, "Exception: {0}", ex.ToString());
            }
        }

        #endregion

        #region Utilities

        /// <summary>
        /// This method ensures backwards compatibility of the ribbon with Office 2007 and earlier by replacing the xml schemas
        /// Removes the ribbon's context menus extension
        /// </summary>
        /// <param name="ribbonXml">Ribbon's Xml</param>
        /// <returns>Downgraded Ribbon Xml</returns>
        private string DowngradeRibbonXmlTo2007(string ribbonXml)
        {
            Logger.LogStack(Level.Verbose, ribbonXml);
            // A plain text replace switches the namespace wherever the newer URI appears in the
            // XML.
            ribbonXml = ribbonXml.Replace(Office2010AndAboveSchema, Office2007AndBelowSchema);

            // XML without a context menu section needs only the namespace change.
            if (!ribbonXml.Contains("<contextMenus>")) return ribbonXml;
            else
            {
                // Everything from the first "<contextMenus>" onward is dropped, then the root is
                // closed again. This assumes the context menus are the last child of customUI, so
                // "<customUI ...><ribbon>...</ribbon><contextMenus>...</contextMenus></customUI>"
                // becomes "<customUI ...><ribbon>...</ribbon></customUI>".
                var ribbonNoContextMenu = ribbonXml.Split(new[] { "<contextMenus>" }, StringSplitOptions.RemoveEmptyEntries)[0];
                return ribbonNoContextMenu + "</customUI>";
            }

        }

        #endregion

        /// <summary>
        /// Set only on hosts below V12, so it is null on ribbon hosts.
        /// </summary>
        private ClassicUIExcel classicUI;
        /// <summary>
        /// The callbacks compare control.Id with these ids, and FillStringMap uses them as keys.
        /// They must match the ids in the ribbon XML resource.
        /// </summary>
        const string ButtonCreatePdfId = "Button_CreatePDF";
        const string ButtonCreatePdfDescriptionId = "Button_CreatePDF_Description";
        const string ButtonCreatePDFFromTextSelectedId = "Button_CreatePDFFromTextSelected";
        /// <summary>
        /// The id of the context menu entry that creates a PDF from the current selection only.
        /// </summary>
        const string ContextMenuTextCreatePDFFromSelectedTextId = "ContextMenuTextCreatePDFFromSelectedText";
        const string ButtonCreatePDFAndEmailId = "Button_CreatePDFAndEmail";
        const string ButtonCreatePDFAndEmailDescriptionId = "Button_CreatePDFAndEmail_Description";

        const string ExcelSettingsGroupId = "Excel_Settings_Group";
        /// <summary>
        /// This id and the bookmarks id below are handled by both CheckBoxAction and GetPressed,
        /// which read and write the same settings property.
        /// </summary>
        const string ExcelSettingsLinksCheckboxId = "Office_Settings_Links_CheckBox";
        const string ExcelSettingsLinksCheckboxDescriptionId = "Office_Settings_Links_CheckBox_Description";
        const string ExcelSettingsSheetsToBookmarksCheckBoxId = "Excel_Settings_SheetsToBookmarks_CheckBox";
        const string ExcelSettingsSheetsToBookmarksCheckBoxDescriptionId = "Excel_Settings_SheetsToBookmarks_CheckBox_Description";
        /// <summary>
        /// Matched with EndsWith in the list callbacks. It is also the prefix of the item ids built
        /// by GetItemID and GetSelectedItemID.
        /// </summary>
        const string ExcelSettingsIncludeComboboxId = "Excel_Settings_Include_ComboBox";
        const string ExcelSettingsIncludeComboboxDescriptionId = "Excel_Settings_Include_ComboBox_Description";
        
    }
}
