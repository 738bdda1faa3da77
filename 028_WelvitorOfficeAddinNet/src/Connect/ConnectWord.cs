/*
 * Acts as Word's COM add-in entry point and as its ribbon callback target. Word calls the
 * `IDTExtensibility2` methods in turn. `OnConnection` wraps the application, parses the major
 * version, fills the string map and creates the add-in manager and settings. `OnStartupComplete`
 * starts the app and builds the classic CommandBar interface below V12. `OnBeginShutdown` closes
 * everything. `GetCustomUI` supplies the ribbon XML, downgraded below V14. Ribbon callbacks switch
 * on the control id, handle the Word-specific ids and pass all others to `ConnectBase`. Callbacks
 * read and write the shared `AddinManager.SettingsCreatePDF` and invalidate controls so Office
 * re-queries images, tips and checkbox states.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Welvitor.OfficeAddin.Net.Utils;
using Welvitor.OfficeAddin.Net.AddinManager;
using Welvitor.OfficeAddin.Net.Common;
using Welvitor.OfficeAddin.Net.Common.Enums;
using Welvitor.OfficeAddin.Net.Common.Utils;
using NetOffice.OfficeApi;
using Welvitor.OfficeAddin.Net.UI.Properties;
using Welvitor.OfficeAddin.Net.Wrappers;

namespace Welvitor.OfficeAddin.Net.Connect
{
    /// <summary>
    /// COM identity and dual dispatch interface that Office uses to create this class; the ProgId
    /// attribute reuses the `ProdId` constant below.
    /// </summary>
    [Guid("D1AE6513-0E5E-4358-BD5B-6730945909E2")]
    [ProgId(ProdId)]
    [ComVisible(true)]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public class ConnectWord : ConnectBase, Extensibility.IDTExtensibility2, IRibbonExtensibility
    {
        #region Attributes

        /// <summary>
        /// Assigned only in `OnStartupComplete` when the version is below V12; otherwise it stays
        /// null.
        /// </summary>
        private Welvitor.OfficeAddin.Net.ClassicUI.ClassicUIWord classicUI;
        
        private const string AddinOfficeRegistryKey = @"Software\Microsoft\Office\Word\AddIns\";

        public const string ProdId = "WelvitorPDFProfessional.MSWordAddin12";

        /// <summary>
        /// File name appended to the `.UIResources.Ribbon.` prefix when `GetCustomUI` reads the
        /// embedded XML.
        /// </summary>
        private const string RibbonUIXml = "RibbonWord.xml";

        /// <summary>
        /// Target namespace that `DowngradeRibbonXMLTo2007` writes in place of the V14+ one.
        /// </summary>
        private const string Office2007AndBelowSchema = "http://schemas.microsoft.com/office/2006/01/customui";

        private const string Office2010AndAboveSchema = "http://schemas.microsoft.com/office/2009/07/customui";

        /// <summary>
        /// These ids are compared with `IRibbonControl.Id` in the callbacks and also serve as keys
        /// into `mapStrings`.
        /// </summary>
        private const string ButtonCreatePdfId = "Button_CreatePDF";
        
        private const string ButtonCreatePdfDescriptionId = "Button_CreatePDF_Description";

        private const string ButtonCreatePDFFromTextSelectedId = "Button_CreatePDFFromTextSelected";

        private const string ContextMenuTextCreatePDFFromSelectedTextId = "ContextMenuTextCreatePDFFromSelectedText";

        private const string ButtonCreatePDFAndEmailId = "Button_CreatePDFAndEmail";

        private const string ButtonCreatePDFAndEmailDescriptionId = "Button_CreatePDFAndEmail_Description";

        private const string WordSettingsGroupId = "Word_Settings_Group";

        private const string WordSettingsLinksCheckboxId = "Office_Settings_Links_CheckBox";
        
        private const string WordSettingsLinksCheckboxDescriptionId = "Office_Settings_Links_CheckBox_Description";

        private const string WordSettingsHeadingToBookmarksCheckBoxId = "Word_Settings_HeadingToBookmarks_CheckBox";

        private const string WordSettingsHeadingToBookmarksCheckBoxDescriptionId = "Word_Settings_HeadingToBookmarks_CheckBox_Description";

        #endregion

        #region Properties

        /// <summary>
        /// Set in `OnConnection` and disposed in `CloseApp`.
        /// </summary>
        public NetOffice.WordApi.Application WordApplication
        {
            get;
            private set;
        }

        #endregion


        #region Constructors

        public ConnectWord()
        { }

        #endregion

        #region Native Method Implementations

        void Extensibility.IDTExtensibility2.OnConnection(Object Application, Extensibility.ext_ConnectMode ConnectMode, Object AddInInst, ref Array custom)
        {
            Logger.LogStack(Level.Info, Application, ConnectMode, AddInInst, custom);
            try
            {
                // Wraps the raw COM application object in a NetOffice wrapper with no parent
                // factory.
                WordApplication = new NetOffice.WordApi.Application(null, Application);

                Logger.Log(Level.Info, "Word NetOffice object: {0}", WordApplication);

                int intVersion;
                // Takes the major part of the version string: "14.0" gives 14. `TryParse` leaves 0
                // on failure, so an unparsable version becomes `(OfficeVersion)0`.
                int.TryParse(WordApplication.Version.Split('.')[0], out intVersion);
                ApplicationVersion = (OfficeVersion)intVersion;

                Logger.Log(Level.Info, "Word NetOffice parsed version: {0}", ApplicationVersion);

                // Fill string mappings.
                CultureHelper.InitializeCulture();
                // Runs before the add-in manager is created, so the map is filled when ribbon
                // callbacks start asking for labels.
                FillStringMap();

                // Create Entry Point for Add-In Manager
                AddinManager = new AddinManagerWord(this);

                // Initialize the office settings.
                InitOfficeSettings();

                // Initialize external add-in, if any.
                InitExternalAddinObject(AddInInst, this);

                Logger.Log(Level.Info, "Word's OnConnection has completed successfully.");
            }
            catch (Exception e)
            {
                // Any setup failure is shown and logged but not rethrown. Steps after the failing
                // one are skipped, so for example `AddinManager` can remain unset.
                MessageBox.Show(string.Format("{0}{1}{1}{2}", Strings.Msg_Error_ErrorOccured, Environment.NewLine, e.Message),
                    Strings.AddinFriendlyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logger.Log(Level.Error, "Exception: {0}", e.ToString());
            }
        }

        /// <summary>
        /// Only logs; cleanup happens in `OnBeginShutdown` through `CloseApp`.
        /// </summary>
        void Extensibility.IDTExtensibility2.OnDisconnection(Extensibility.ext_DisconnectMode RemoveMode, ref Array custom)
        {
            Logger.LogStack(Level.Info, RemoveMode, custom);            
        }

        void Extensibility.IDTExtensibility2.OnStartupComplete(ref Array custom)
        {
            Logger.LogStack(Level.Info);
            try
            {
                StartUpApp();

                // Versions below V12 have no ribbon, so they get the CommandBar interface; newer
                // versions get theirs through `GetCustomUI`.
                if (ApplicationVersion < OfficeVersion.V12)
                {
                    classicUI = new Welvitor.OfficeAddin.Net.ClassicUI.ClassicUIWord(this);
                    classicUI.SetupClassicGui();
                }
            }
            catch (Exception e)
            {
                // Shows the inner exception's message when it has one, otherwise the outer
                // message.
                var exceptionMsg = e.InnerException != null && !string.IsNullOrEmpty(e.InnerException.Message) ? e.InnerException.Message : e.Message;
                MessageBox.Show(string.Format("{0}{1}{1}{2}", Strings.Msg_Error_ErrorOccured, Environment.NewLine, exceptionMsg),
                    Strings.AddinFriendlyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logger.Log(Level.Error, "Exception: {0}", e.ToString());
            }
        }

        void Extensibility.IDTExtensibility2.OnAddInsUpdate(ref Array custom)
        {
            Logger.LogStack(Level.Info);
        }

        void Extensibility.IDTExtensibility2.OnBeginShutdown(ref Array custom)
        {
            Logger.LogStack(Level.Info);
            CloseApp();
        }

        #endregion

        #region Public Methods

        public override void OnAction(IRibbonControl control)
        {
            Logger.LogStack(Level.Info, control);

            try
            {
                // C# matches case labels regardless of order, so listing `default` first still
                // lets the named ids reach their own branches.
                switch (control.Id)
                {

                default:
                    base.OnAction(control);
                    break;

                    case ButtonCreatePdfId:
                    // Resets the source to the active document, because a previous selected-text
                    // action leaves `FromSelectedTextInActiveDocument` in the shared settings.
                    AddinManager.SettingsCreatePDF.PDFDataSource = PDFDataSource.FromActiveDocument;
                    AddinManager.CreatePDF();
                    break;
                    case ButtonCreatePDFFromTextSelectedId:
                    // The ribbon button and the text context-menu entry share one branch.
                    case ContextMenuTextCreatePDFFromSelectedTextId:
                    AddinManager.SettingsCreatePDF.PDFDataSource = PDFDataSource.FromSelectedTextInActiveDocument;
                    // Invalidating the main button makes Office call `UpdateImage` and
                    // `GetSupertip` again, which now return the selected-text image and the
                    // extended tip.
                    RibbonUi.InvalidateControl(ButtonCreatePdfId);
                    AddinManager.CreatePDF();
                    break;
                    case ButtonCreatePDFAndEmailId:
                    // No data source is set here, so the one left by the last action is used.
                    AddinManager.CreatePDFAndAttach();
                    break;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(string.Format("{0}{1}{1}{2}", Strings.Msg_Error_ErrorOccured, Environment.NewLine, e.Message),
                    Strings.AddinFriendlyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logger.Log(Level.Error, "Exception: {0}", e.ToString());
            }
        }

        /// <summary>
        /// Stores the checkbox state in the shared settings, then invalidates the control so Office
        /// reads it back through `GetPressed`.
        /// </summary>
        public override void CheckBoxAction(IRibbonControl control, bool pressed)
        {
            try
            {
                switch (control.Id)
                {

                default:
                    base.CheckBoxAction(control, pressed);
                    break;

                    case WordSettingsLinksCheckboxId:
                       AddinManager.SettingsCreatePDF.ConvertLinks = pressed;
                       break;
                       // Casts the settings to the Word settings type; a different runtime type
                       // throws `InvalidCastException`, which the catch below logs.
                       case WordSettingsHeadingToBookmarksCheckBoxId:
                       ((Welvitor.OfficeAddin.Net.Common.PDFSettings.SettingsWord)AddinManager.SettingsCreatePDF).ConvertHeadingStylesToBookmarks = pressed;
                    break;
                }

                // Runs for every id, including those handled by the base class.
                RibbonUi.InvalidateControl(control.Id);
            }
            catch (Exception ex)
            {
                // Checkbox errors are only logged; no dialog is shown.
                var msg = string.Format("{0}{1}{1}{2}", Strings.Msg_Error_ErrorOccured, Environment.NewLine, ex.Message);
                Logger.Log(Level.Error, "Exception: {0}", ex.ToString());
            }
        }

        /// <summary>
        /// Reports the checkbox state from the same settings that `CheckBoxAction` writes, so the
        /// ribbon stays in step after an invalidate.
        /// </summary>
        public override bool GetPressed(IRibbonControl control)
        {
            try 
            {
                switch (control.Id)
                {
                     default:
                         return base.GetPressed(control);

                        case WordSettingsLinksCheckboxId:
                        return AddinManager.SettingsCreatePDF.ConvertLinks;
                        case WordSettingsHeadingToBookmarksCheckBoxId:
                        return ((Welvitor.OfficeAddin.Net.Common.PDFSettings.SettingsWord)AddinManager.SettingsCreatePDF).ConvertHeadingStylesToBookmarks;
                }
            } 
            catch (Exception ex)
            {
                var msg = string.Format("{0}{1}{1}{2}", Strings.Msg_Error_ErrorOccured, Environment.NewLine, ex.Message);
                Logger.Log(Level.Error, "Exception: {0}", ex.ToString());
            }

            // Reached only after an exception, because every switch branch returns; the box then
            // shows unchecked.
            return false;
        }

        public override void DropDownAction(IRibbonControl control, string selectedId, int selectedIndex)
        {
            base.DropDownAction(control, selectedId, selectedIndex);
        }

        /// <summary>
        /// Picks the image for a control. For `ButtonCreatePdfId` the name depends on the data
        /// source. Any other id, or the active-document source, keeps the initial name:
        /// `FromActiveDocument` yields `create_pdf_from_email.png`. Returns null on error.
        /// </summary>
        public override System.Drawing.Bitmap UpdateImage(IRibbonControl control)
        {
            var imageName = "create_pdf_from_email.png";

            try
            {
                switch (control.Id)
                {
                    case ButtonCreatePdfId:
                        switch (AddinManager.SettingsCreatePDF.PDFDataSource)
                        {
                            case PDFDataSource.FromFolder:
                                imageName = "create_pdf_from_folder.png";
                                break;
                            case PDFDataSource.FromSelectedTextInActiveDocument:
                                imageName = "create_pdf_from_selected_text.png";
                                break;
                            case PDFDataSource.FromAttachments:
                                imageName = "create_pdf_from_attachments.png";
                                break;
                        }
                        break;
                }

                // For example, `FromFolder` reads
                // `.UIResources.Ribbon.create_pdf_from_folder.png`.
                return Welvitor.OfficeAddin.Net.Utils.ImageUtilities.ReadBitmap(".UIResources.Ribbon." + imageName);
            }
            catch (Exception ex)
            {
                var msg = string.Format("{0}{1}{1}{2}", Strings.Msg_Error_ErrorOccured, Environment.NewLine, ex.Message);
                Logger.Log(Level.Error, "Exception: {0}", ex.ToString());
            }

            return null;
        }

        /// <summary>
        /// Starts from the base tip and, only for the main PDF button in selected-text mode,
        /// appends the selected-text string directly with no separator. Returns an empty string on
        /// error.
        /// </summary>
        public override string GetSupertip(IRibbonControl control)
        {
            try
            {
                var supertip = base.GetSupertip(control);
                switch (control.Id)
                {
                    case ButtonCreatePdfId:
                        switch (AddinManager.SettingsCreatePDF.PDFDataSource)
                        {
                            case PDFDataSource.FromSelectedTextInActiveDocument:
                                return supertip + mapStrings[ButtonCreatePDFFromTextSelectedId];
                            default:
                                return supertip;
                        }
                    default:
                        return supertip;
                }
            }
            catch (Exception ex)
            {
                var msg = string.Format("{0}{1}{1}{2}", Strings.Msg_Error_ErrorOccured, Environment.NewLine, ex.Message);
                Logger.Log(Level.Error, "Exception: {0}", ex.ToString());
            }

            return string.Empty;
        }

        /// <summary>
        /// These list callbacks pass straight through to the base class.
        /// </summary>
        public override int GetItemCount(IRibbonControl control)
        {
            return base.GetItemCount(control);
        }

        public override string GetItemLabel(IRibbonControl control, int index)
        {
            return base.GetItemLabel(control, index);
        }

        public override string GetItemID(IRibbonControl control, int index)
        {
            return base.GetItemID(control, index);
        }

        public override string GetSelectedItemID(IRibbonControl control)
        {
            return base.GetSelectedItemID(control);
        }

        /// <summary>
        /// Every control is reported enabled; the base implementation is not consulted.
        /// </summary>
        public override bool GetEnabled(IRibbonControl control)
        {
            return true;
        }

        public override bool GetVisible(IRibbonControl control)
        {
            var id = control.Id;

            return base.GetVisible(control);
        }

        /// <summary>
        /// Office supplies `RibbonID`, but it is only logged: the same embedded XML is returned for
        /// every ribbon. On failure it shows a message and returns an empty string.
        /// </summary>
        public string GetCustomUI(string RibbonID)
        {
            Logger.LogStack(Level.Info, RibbonID);
            try
            {
                string ribbonXml = Welvitor.OfficeAddin.Net.Utils.Utilities.ReadString(".UIResources.Ribbon." + RibbonUIXml);

                // Below V14 the XML is rewritten to the older schema and stripped of context
                // menus.
                return ApplicationVersion < OfficeVersion.V14 ? DowngradeRibbonXMLTo2007(ribbonXml) : ribbonXml;
            }
            catch (Exception e)
            {
                MessageBox.Show(string.Format("{0}{1}{1}{2}", Strings.Msg_Error_ErrorOccured, Environment.NewLine, e.Message),
                    Strings.AddinFriendlyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logger.Log(Level.Error, "Exception: {0}", e.ToString());
                return string.Empty;
            }
        }

        /// <summary>
        /// The registration hooks have empty bodies, so registration runs no extra steps for this
        /// type.
        /// </summary>
        [ComRegisterFunction]
        public static void RegisterFunction(Type type)
        {
        }

        [ComUnregisterFunction]
        public static void UnregisterFunction(Type type)
        {
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// The base entries are added first; the Word entries below are written by key afterwards.
        /// </summary>
        protected override void FillStringMap()
        {
            Logger.LogStack(Level.Info);
            base.FillStringMap();

            mapStrings[ButtonCreatePdfId] = Strings.Button_CreatePDF;
            mapStrings[ButtonCreatePdfDescriptionId] = Strings.Button_CreatePDF_Description;
            mapStrings[ButtonCreatePDFFromTextSelectedId] = Strings.Button_CreatePDFFromTextSelected;
            // The context-menu label joins two strings with a space, for example "Create PDF" + "
            // " + the selected-text label.
            mapStrings[ContextMenuTextCreatePDFFromSelectedTextId] = Strings.Button_CreatePDF + " " + Strings.Button_CreatePDFFromTextSelected;
            mapStrings[ButtonCreatePDFAndEmailId] = Strings.Button_CreatePDFAndEmail;
            mapStrings[ButtonCreatePDFAndEmailDescriptionId] = Strings.Button_CreatePDFAndEmail_Description;
            mapStrings[WordSettingsGroupId] = Strings.Word_Settings_Group;
            mapStrings[WordSettingsLinksCheckboxId] = Strings.Office_Settings_Links_CheckBox;
            mapStrings[WordSettingsLinksCheckboxDescriptionId] = Strings.Office_Settings_Links_CheckBox_Description;
            mapStrings[WordSettingsHeadingToBookmarksCheckBoxId] = Strings.Word_Settings_HeadingToBookmarks_CheckBox;
            mapStrings[WordSettingsHeadingToBookmarksCheckBoxDescriptionId] = Strings.Word_Settings_HeadingToBookmarks_CheckBox_Description;

            Logger.Log(Level.Info, "FillStringMap completed");
        }

        protected override void StartUpApp()
        {
            base.StartUpApp();
        }

        /// <summary>
        /// Runs the base cleanup first and disposes the Word wrapper afterwards; errors are shown
        /// and logged.
        /// </summary>
        protected override void CloseApp()
        {
            Logger.LogStack(Level.Info);
            try
            {
                base.CloseApp();

                if(null != WordApplication)
                {
                    WordApplication.Dispose();
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(string.Format("{0}{1}{1}{2}", Strings.Msg_Error_ErrorOccured, Environment.NewLine, e.Message),
                    Strings.AddinFriendlyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logger.Log(Level.Error, "Exception: {0}", e.ToString());
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Swaps the schema namespace. If a `&lt;contextMenus&gt;` element is present, it keeps
        /// only the text before it and re-closes the root. For example, `&lt;customUI
        /// …&gt;&lt;ribbon&gt;…&lt;/ribbon&gt;&lt;contextMenus&gt;…&lt;/contextMenus&gt;&lt;/customUI&gt;`
        /// becomes `&lt;customUI …&gt;&lt;ribbon&gt;…&lt;/ribbon&gt;&lt;/customUI&gt;`.
        /// </summary>
        private string DowngradeRibbonXMLTo2007(string ribbonXml)
        {
            Logger.LogStack(Level.Info, ribbonXml);

            // The Required Schema for Office 2007's Ribbon is different than the one for Office 2010.
            // Replace the 2010 schema with the 2007 one.
            ribbonXml = ribbonXml.Replace(Office2010AndAboveSchema, Office2007AndBelowSchema);

            // The <contextMenus> tag is only supported for Office 2010 and above. We must skip it.
            if (!ribbonXml.Contains("<contextMenus>"))
            {
                return ribbonXml;
            }

            // Everything after the first `<contextMenus>` is dropped, so this relies on that
            // element being the last child of `customUI`.
            return ribbonXml.Split(new string[] {"<contextMenus>"}, StringSplitOptions.RemoveEmptyEntries)[0] + "</customUI>";
        }

        #endregion
    }
}
