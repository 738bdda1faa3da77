/*
 * Connects the add-in to PowerPoint as a COM add-in. OnConnection wraps the host Application
 * object in NetOffice, parses the major version, fills the caption map and creates the PowerPoint
 * add-in manager. OnStartupComplete then starts the shared app logic and, for hosts below
 * Office12, builds the classic UI. GetCustomUI supplies the ribbon XML, which is downgraded for
 * hosts below Office14. Ribbon callbacks route by control id: actions write the data source and
 * options into AddinManager.SettingsCreatePDF, and the image, supertip, pressed and drop-down
 * getters read them back, so that settings object is the shared state; ids not matched here fall
 * through to ConnectBase. OnBeginShutdown ends in CloseApp, which disposes the PowerPoint wrapper.
 */
namespace Welvitor.OfficeAddin.Net.Connect {
    using System;
    using System.Globalization;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    using Extensibility;
    using NetOffice;

    using Welvitor.OfficeAddin.Net.AddinManager;
    using Welvitor.OfficeAddin.Net.Common;
    using Welvitor.OfficeAddin.Net.Common.Utils;
    using Welvitor.OfficeAddin.Net.Common.PDFSettings;
    using Welvitor.OfficeAddin.Net.ClassicUI;
    using Welvitor.OfficeAddin.Net.Common.Enums;
    using Welvitor.OfficeAddin.Net.Utils;
    using Welvitor.OfficeAddin.Net.UI.Properties;
    using Welvitor.OfficeAddin.Net.Wrappers;

    /// <summary>
    /// The Guid is the fixed COM class id; with ProgId and ComVisible it lets Office create this
    /// class from its registry entry, so changing either value breaks an existing registration.
    /// </summary>
    [Guid("25C97994-33D9-4D3C-8503-C6EB9891BF94")]
    [ProgId(ConnectPowerPoint.ProdId)]
    [ComVisible(true)]
    public class ConnectPowerPoint : ConnectBase, IDTExtensibility2, NetOffice.OfficeApi.IRibbonExtensibility {
        #region Const
        private const string AddinOfficeRegistryKey = @"Software\Microsoft\Office\PowerPoint\AddIns\";

        /// <summary>
        /// Public so the ProgId attribute on the class can take it as a compile-time constant.
        /// </summary>
        public const string ProdId = "WelvitorPDFProfessional.MSPowerPointAddin12";

        private const string RibbonUIXml = "RibbonPowerPoint.xml";

        /// <summary>
        /// DowngradeRibbonXmlTo2007 replaces the 2009/07 namespace with this 2006/01 one; the swap
        /// only changes the XML if the embedded file declares the newer namespace.
        /// </summary>
        private const string Office2007AndBelowSchema = "http://schemas.microsoft.com/office/2006/01/customui";
        private const string Office2010AndAboveSchema = "http://schemas.microsoft.com/office/2009/07/customui";

        /// <summary>
        /// Control ids compared against IRibbonControl.Id in the callbacks below and used as
        /// mapStrings keys, so each must match the id in the ribbon XML; each _Description constant
        /// keys the matching description text.
        /// </summary>
        private const string ButtonCreatePdfId = "Button_CreatePDF";
        private const string ButtonCreatePdfDescriptionId = "Button_CreatePDF_Description";

        private const string ButtonCreatePDFFromTextSelectedId = "Button_CreatePDFFromTextSelected";
        private const string ContextMenuTextCreatePDFFromSelectedTextId = "ContextMenuTextCreatePDFFromSelectedText";

        private const string ButtonCreatePDFAndEmailId = "Button_CreatePDFAndEmail";
        private const string ButtonCreatePDFAndEmailDescriptionId = "Button_CreatePDFAndEmail_Description";

        private const string PowerPointSettingsGroupId = "PowerPoint_Settings_Group";

        private const string PowerPointSettingsLinksCheckboxId = "Office_Settings_Links_CheckBox";
        private const string PowerPointSettingsLinksCheckboxDescriptionId = "Office_Settings_Links_CheckBox_Description";

        private const string PowerPointSettingsAddBookmarksCheckBoxId = "PowerPoint_Settings_AddBookmarks_CheckBox";
        private const string PowerPointSettingsAddBookmarksCheckBoxDescriptionId = "PowerPoint_Settings_AddBookmarks_CheckBox_Description";

        private const string PowerPointSettingsFrameSlidesCheckBoxId = "PowerPoint_Settings_FrameSlides_CheckBox";
        private const string PowerPointSettingsFrameSlidesCheckBoxDescriptionId = "PowerPoint_Settings_FrameSlides_CheckBox_Description";

        private const string PowerPointSettingsLayoutComboBoxId = "PowerPoint_Settings_Layout_ComboBox";
        private const string PowerPointSettingsLayoutComboBoxDescriptionId = "PowerPoint_Settings_Layout_ComboBox_Description";
        #endregion

        #region PowerPoint objects
        /// <summary>
        /// Set in OnConnection and disposed in CloseApp; it stays null if the wrapper was never
        /// created, which is why CloseApp checks it.
        /// </summary>
        public NetOffice.PowerPointApi.Application PowerPointApplication { get; private set; }
        #endregion

        #region ClassicUI
        /// <summary>
        /// Built only in OnStartupComplete for hosts below Office12, so it stays null whenever the
        /// ribbon is used.
        /// </summary>
        ClassicUIPowerPoint classicUI;
        #endregion

        #region IDTExtensibility2

        /// <summary>
        /// The steps run in a fixed order under one catch; if one throws, the error is shown and
        /// logged and every later step is skipped, so a failed version read, for example, means
        /// AddinManager is never created and the ribbon callbacks that use it end in their own
        /// catch blocks.
        /// </summary>
        void IDTExtensibility2.OnConnection(object Application, Extensibility.ext_ConnectMode ConnectMode, object AddInInst, ref System.Array custom) {
            Logger.LogStack(Level.Info, Application, ConnectMode, AddInInst, custom);
            try {
                PowerPointApplication = new NetOffice.PowerPointApi.Application(null, Application);
                Logger.Log(Level.Info, "PowerPoint NetOffice object: {0}", PowerPointApplication);

                int applicationVersion;
                // Only the part before the first dot is parsed, e.g. "16.0" gives 16, which is
                // cast straight to OfficeVersion; if parsing fails the value is 0 and the cast
                // still succeeds.
                int.TryParse(PowerPointApplication.Version.Split('.')[0], out applicationVersion);
                ApplicationVersion = (OfficeVersion)applicationVersion;
                Logger.Log(Level.Info, "PowerPoint NetOffice parsed version: {0}", ApplicationVersion);

                CultureHelper.InitializeCulture();

                // Fills the caption map before AddinManagerPowerPoint is created, with base
                // strings first and this class's strings after.
                FillStringMap();

                this.AddinManager = new AddinManagerPowerPoint(this);

                InitOfficeSettings();

                InitExternalAddinObject(AddInInst, this);

                Logger.Log(Level.Info, "PowerPoint's OnConnection has completed successfully.");
            } catch (Exception ex) {
                // The message is the generic error line, a blank line, then the exception text.
                MessageBox.Show(string.Format("{0}{1}{1}{2}", Strings.Msg_Error_ErrorOccured, Environment.NewLine, ex.Message), Strings.AddinFriendlyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logger.Log(Level.Exception, "Exception: {0}", ex.ToString());
            }
        }

        /// <summary>
        /// Only logs; teardown happens in OnBeginShutdown through CloseApp.
        /// </summary>
        void IDTExtensibility2.OnDisconnection(ext_DisconnectMode RemoveMode, ref System.Array custom) {
            Logger.LogStack(Level.Info, RemoveMode, custom);
        }

        void IDTExtensibility2.OnStartupComplete(ref System.Array custom) {
            Logger.LogStack(Level.Info);
            try {
                StartUpApp();

                // Hosts below Office12 get the classic UI built through ClassicUIPowerPoint.
                if (ApplicationVersion < OfficeVersion.Office12) {
                    classicUI = new ClassicUIPowerPoint(this);
                    classicUI.SetupClassicGui();
                }
            } catch (Exception ex) {
                // Prefers the inner exception's message when one exists and is not empty,
                // otherwise the outer message.
                string innerExceptionMessage = ex.InnerException != null && !string.IsNullOrEmpty(ex.InnerException.Message) ? ex.InnerException.Message : ex.Message;
                MessageBox.Show(string.Format("{0}{1}{1}{2}", Strings.Msg_Error_ErrorOccured, Environment.NewLine, innerExceptionMessage), Strings.AddinFriendlyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logger.Log(Level.Exception, "Exception: {0}", ex.ToString());
            }
        }

        void IDTExtensibility2.OnAddInsUpdate(ref System.Array custom) {
            Logger.LogStack(Level.Info);
        }

        void IDTExtensibility2.OnBeginShutdown(ref System.Array custom) {
            Logger.LogStack(Level.Info);
            CloseApp();
        }
        #endregion

        #region IRibbonExtensibility

        /// <summary>
        /// The XML is read from embedded resources under ".UIResources.Ribbon."; hosts below
        /// Office14 get it downgraded, and on failure an empty string is returned after the error
        /// is shown.
        /// </summary>
        public string GetCustomUI(string RibbonID) {
            Logger.LogStack(Level.Info, RibbonID);
            try {
                string xmlRibbonUi = Utilities.ReadString(".UIResources.Ribbon." + RibbonUIXml);
                return ApplicationVersion < OfficeVersion.Office14 ? DowngradeRibbonXmlTo2007(xmlRibbonUi) : xmlRibbonUi;
            } catch (Exception ex) {
                MessageBox.Show(string.Format("{0}{1}{1}{2}", Strings.Msg_Error_ErrorOccured, Environment.NewLine, ex.Message), Strings.AddinFriendlyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logger.Log(Level.Exception, "Exception: {0}", ex.ToString());
                return string.Empty;
            }
        }
        #endregion

        #region RegisterFunction

        [ComRegisterFunction]
        public static void RegisterFunction(Type type) {
        }

        [ComUnregisterFunction]
        public static void UnregisterFunction(Type type) {
        }
        #endregion

        #region Handlers

        /// <summary>
        /// Runs the same teardown as OnBeginShutdown.
        /// </summary>
        void OnClose() {
            Logger.LogStack(Level.Info);
            CloseApp();
        }
        #endregion

        #region Action
        /// <summary>
        /// Dispatches button clicks by control id; this catch shows a message box, unlike the
        /// checkbox, drop-down and getter callbacks below, which only log.
        /// </summary>
        public override void OnAction(NetOffice.OfficeApi.IRibbonControl control) {
            Logger.LogStack(Level.Info, control);
            try {
                switch (control.Id) {
                    // The main button resets the data source to the current document before
                    // creating, since the selected-text buttons leave SelectedText stored in the
                    // shared settings.
                    case ButtonCreatePdfId:
                        this.AddinManager.SettingsCreatePDF.PDFDataSource = PDFDataSource.CurrentDocument;
                        this.AddinManager.CreatePDF();
                        break;
                    case ButtonCreatePDFFromTextSelectedId:
                    case ContextMenuTextCreatePDFFromSelectedTextId:
                        this.AddinManager.SettingsCreatePDF.PDFDataSource = PDFDataSource.SelectedText;
                        // Invalidating the main button makes the ribbon query its callbacks again,
                        // and UpdateImage and GetSupertip read PDFDataSource, so its icon and tip
                        // switch to the selected-text form.
                        this.RibbonUi.InvalidateControl(ButtonCreatePdfId);
                        this.AddinManager.CreatePDF();
                        break;
                    case ButtonCreatePDFAndEmailId:
                        // Leaves PDFDataSource as it is stored.
                        this.AddinManager.CreatePDFAndAttach();
                        break;
                    default:
                        base.OnAction(control);
                        break;
                }
            } catch (Exception ex) {
                MessageBox.Show(string.Format("{0}{1}{1}{2}", Strings.Msg_Error_ErrorOccured, Environment.NewLine, ex.Message), Strings.AddinFriendlyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logger.Log(Level.Exception, "Exception: {0}", ex.ToString());
            }
        }

        /// <summary>
        /// The two PowerPoint-only options need SettingsCreatePDF to be a SettingsPowerPoint;
        /// otherwise the as-cast yields null and the access throws into the catch, which only logs.
        /// </summary>
        public override void CheckBoxAction(NetOffice.OfficeApi.IRibbonControl control, bool pressed) {
            try {
                switch (control.Id) {
                    case PowerPointSettingsLinksCheckboxId:
                        this.AddinManager.SettingsCreatePDF.ConvertLinks = pressed;
                        break;
                    case PowerPointSettingsAddBookmarksCheckBoxId:
                        (this.AddinManager.SettingsCreatePDF as SettingsPowerPoint).AddBookmarks = pressed;
                        break;
                    case PowerPointSettingsFrameSlidesCheckBoxId:
                        (this.AddinManager.SettingsCreatePDF as SettingsPowerPoint).FrameSlides = pressed;
                        break;
                    default:
                        base.CheckBoxAction(control, pressed);
                        break;
                }

                // Runs for every id, including those handled by the base, so the ribbon reads the
                // new state back through GetPressed.
                this.RibbonUi.InvalidateControl(control.Id);
            } catch (Exception ex) {
                string.Format("{0}{1}{1}{2}", Strings.Msg_Error_ErrorOccured, Environment.NewLine, ex.Message);
                Logger.Log(Level.Exception, "Exception: {0}", ex.ToString());
            }
        }

        /// <summary>
        /// Reads back the same settings CheckBoxAction writes; false is returned if reading fails.
        /// </summary>
        public override bool GetPressed(NetOffice.OfficeApi.IRibbonControl control) {
            try {
                switch (control.Id) {
                    case PowerPointSettingsLinksCheckboxId:
                        return this.AddinManager.SettingsCreatePDF.ConvertLinks;
                    case PowerPointSettingsAddBookmarksCheckBoxId:
                        return (this.AddinManager.SettingsCreatePDF as SettingsPowerPoint).AddBookmarks;
                    case PowerPointSettingsFrameSlidesCheckBoxId:
                        return (this.AddinManager.SettingsCreatePDF as SettingsPowerPoint).FrameSlides;
                    default:
                        return base.GetPressed(control);
                }
            } catch (Exception ex) {
                string.Format("{0}{1}{1}{2}", Strings.Msg_Error_ErrorOccured, Environment.NewLine, ex.Message);
                Logger.Log(Level.Exception, "Exception: {0}", ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Matched with EndsWith, so any control id ending in the layout combo id, for example one
        /// with a prefix, is handled here. The selected index is cast straight to enSlidesLayout,
        /// so the item order in GetItemLabel has to follow the enum's numeric order.
        /// </summary>
        public override void DropDownAction(NetOffice.OfficeApi.IRibbonControl control, string selectedId, int selectedIndex) {
            try {
                if (control.Id.EndsWith(PowerPointSettingsLayoutComboBoxId)) {
                    (this.AddinManager.SettingsCreatePDF as SettingsPowerPoint).SlidesLayout = (enSlidesLayout)selectedIndex;
                } else {
                    base.DropDownAction(control, selectedId, selectedIndex);
                }
            } catch (Exception ex) {
                string.Format("{0}{1}{1}{2}", Strings.Msg_Error_ErrorOccured, Environment.NewLine, ex.Message);
                Logger.Log(Level.Exception, "Exception: {0}", ex.ToString());
            }
        }

        /// <summary>
        /// Picks an icon file by control id and data source, then loads it from embedded resources;
        /// null is returned if loading fails.
        /// </summary>
        public override System.Drawing.Bitmap UpdateImage(NetOffice.OfficeApi.IRibbonControl control) {
            const string PDF_FROM_EMAIL_FILENAME = @"create_pdf_from_email.png";
            const string PDF_FROM_FOLDER_FILENAME = @"create_pdf_from_folder.png";
            const string PDF_FROM_ATTACHMENTS_FILENAME = @"create_pdf_from_attachments.png";
            const string PDF_FROM_SELECTED_TEXT_FILENAME = @"create_pdf_from_selected_text.png";

            // The email icon is the default, so every other control, and the main button when the
            // source is CurrentDocument or any value not listed below, gets
            // create_pdf_from_email.png; a Folder source, for example, gives
            // create_pdf_from_folder.png.
            string fileName = PDF_FROM_EMAIL_FILENAME;
            try {
                switch (control.Id) {
                    case ButtonCreatePdfId:
                        switch (this.AddinManager.SettingsCreatePDF.PDFDataSource) {
                            case PDFDataSource.SelectedText:
                                fileName = PDF_FROM_SELECTED_TEXT_FILENAME;
                                break;
                            case PDFDataSource.Folder:
                                fileName = PDF_FROM_FOLDER_FILENAME;
                                break;
                            case PDFDataSource.Attachments:
                                fileName = PDF_FROM_ATTACHMENTS_FILENAME;
                                break;
                        }
                        break;
                }

                return ImageUtilities.ReadBitmap(".UIResources.Ribbon." + fileName);
            } catch (Exception ex) {
                string.Format("{0}{1}{1}{2}", Strings.Msg_Error_ErrorOccured, Environment.NewLine, ex.Message);
                Logger.Log(Level.Exception, "Exception: {0}", ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Starts from the base supertip; for the main button with SelectedText as the source, the
        /// selected-text caption is appended with no separator. That key exists once FillStringMap
        /// has run in OnConnection.
        /// </summary>
        public override string GetSupertip(NetOffice.OfficeApi.IRibbonControl control) {
            try {
                string result = base.GetSupertip(control);
                switch (control.Id) {
                    case ButtonCreatePdfId:
                        PDFDataSource pDFDataSource = AddinManager.SettingsCreatePDF.PDFDataSource;
                        if (pDFDataSource == PDFDataSource.SelectedText) {
                            result = result + mapStrings[ButtonCreatePDFFromTextSelectedId];
                        }
                        break;
                }
                return result;
            } catch (Exception ex) {
                string.Format("{0}{1}{1}{2}", Strings.Msg_Error_ErrorOccured, Environment.NewLine, ex.Message);
                Logger.Log(Level.Exception, "Exception: {0}", ex.ToString());
                return string.Empty;
            }
        }

        public override int GetItemCount(NetOffice.OfficeApi.IRibbonControl control) {
            int result = 0;
            try {
                if (control.Id.EndsWith(PowerPointSettingsLayoutComboBoxId)) {
                    // Four matches the labels in GetItemLabel and the index range DropDownAction
                    // casts to enSlidesLayout; on failure 0 is returned, so the list has no items.
                    result = 4;
                } else {
                    result = base.GetItemCount(control);
                }
            } catch (Exception ex) {
                string.Format("{0}{1}{1}{2}", Strings.Msg_Error_ErrorOccured, Environment.NewLine, ex.Message);
                Logger.Log(Level.Exception, "Exception: {0}", ex.ToString());
            }

            return result;
        }

        public override string GetItemLabel(NetOffice.OfficeApi.IRibbonControl control, int index) {
            string result = string.Empty;
            try {
                if (control.Id.EndsWith(PowerPointSettingsLayoutComboBoxId)) {
                    // An index outside 0 to 3 leaves the label empty.
                    switch (index) {
                        case 0:
                            result = Strings.PowerPoint_Settings_Layout_SingleSlides;
                            break;
                        case 1:
                            result = Strings.PowerPoint_Settings_Layout_TwoSlideHandouts;
                            break;
                        case 2:
                            result = Strings.PowerPoint_Settings_Layout_SixSlideHandouts;
                            break;
                        case 3:
                            result = Strings.PowerPoint_Settings_Layout_Notes;
                            break;
                    }
                } else {
                    result = base.GetItemLabel(control, index);
                }
            } catch (Exception ex) {
                string.Format("{0}{1}{1}{2}", Strings.Msg_Error_ErrorOccured, Environment.NewLine, ex.Message);
                Logger.Log(Level.Exception, "Exception: {0}", ex.ToString());
            }

            return result;
        }

        public override string GetItemID(NetOffice.OfficeApi.IRibbonControl control, int index) {
            string result = string.Empty;
            try {
                if (control.Id.EndsWith(PowerPointSettingsLayoutComboBoxId)) {
                    // The item id is the combo id plus the index, e.g. index 2 gives
                    // "PowerPoint_Settings_Layout_ComboBox2".
                    result = PowerPointSettingsLayoutComboBoxId + index;
                } else {
                    result = base.GetItemID(control, index);
                }
            } catch (Exception ex) {
                string.Format("{0}{1}{1}{2}", Strings.Msg_Error_ErrorOccured, Environment.NewLine, ex.Message);
                Logger.Log(Level.Exception, "Exception: {0}", ex.ToString());
            }

            return result;
        }

        /// <summary>
        /// Builds the id in the same form as GetItemID from the stored layout's numeric value,
        /// formatted with the invariant culture so the digits are stable; a layout value of 1, for
        /// example, gives the id ending in "ComboBox1", the second item.
        /// </summary>
        public override string GetSelectedItemID(NetOffice.OfficeApi.IRibbonControl control) {
            try {
                // The layout is read before the id check, so every call, including those passed to
                // the base, needs SettingsCreatePDF to be a SettingsPowerPoint; otherwise the
                // catch leads to an empty string.
                string result = ((int)(this.AddinManager.SettingsCreatePDF as SettingsPowerPoint).SlidesLayout).ToString(CultureInfo.InvariantCulture);
                if (control.Id.EndsWith(PowerPointSettingsLayoutComboBoxId)) {
                    return PowerPointSettingsLayoutComboBoxId + result;
                } else {
                    result = base.GetSelectedItemID(control);
                    return result;
                }
            } catch (Exception ex) {
                string.Format("{0}{1}{1}{2}", Strings.Msg_Error_ErrorOccured, Environment.NewLine, ex.Message);
                Logger.Log(Level.Exception, "Exception: {0}", ex.ToString());
            }

            return string.Empty;
        }

        public override bool GetEnabled(NetOffice.OfficeApi.IRibbonControl control) {
            // Every control is reported enabled; the base class is not consulted.
            return true;
        }

        public override bool GetVisible(NetOffice.OfficeApi.IRibbonControl control) {
            return base.GetVisible(control);
        }
        #endregion

        /// <summary>
        /// Base entries are filled first, so an assignment here replaces any base entry with the
        /// same key; keys are control ids, and the _Description ids hold the longer descriptions.
        /// </summary>
        protected override void FillStringMap() {
            Logger.LogStack(Level.Info);
            base.FillStringMap();

            mapStrings[ButtonCreatePdfId] = Strings.Button_CreatePDF;
            mapStrings[ButtonCreatePdfDescriptionId] = Strings.Button_CreatePDF_Description;

            mapStrings[ButtonCreatePDFFromTextSelectedId] = Strings.Button_CreatePDFFromTextSelected;
            // The context menu caption joins the create caption and the selected-text caption with
            // one space.
            mapStrings[ContextMenuTextCreatePDFFromSelectedTextId] = Strings.Button_CreatePDF + " " + Strings.Button_CreatePDFFromTextSelected;

            mapStrings[ButtonCreatePDFAndEmailId] = Strings.Button_CreatePDFAndEmail;
            mapStrings[ButtonCreatePDFAndEmailDescriptionId] = Strings.Button_CreatePDFAndEmail_Description;

            mapStrings[PowerPointSettingsGroupId] = Strings.PowerPoint_Settings_Group;

            mapStrings[PowerPointSettingsLinksCheckboxId] = Strings.Office_Settings_Links_CheckBox;
            mapStrings[PowerPointSettingsLinksCheckboxDescriptionId] = Strings.Office_Settings_Links_CheckBox_Description;

            mapStrings[PowerPointSettingsAddBookmarksCheckBoxId] = Strings.PowerPoint_Settings_AddBookmarks_CheckBox;
            mapStrings[PowerPointSettingsAddBookmarksCheckBoxDescriptionId] = Strings.PowerPoint_Settings_AddBookmarks_CheckBox_Description;

            mapStrings[PowerPointSettingsFrameSlidesCheckBoxId] = Strings.PowerPoint_Settings_FrameSlides_CheckBox;
            mapStrings[PowerPointSettingsFrameSlidesCheckBoxDescriptionId] = Strings.PowerPoint_Settings_FrameSlides_CheckBox_Description;

            mapStrings[PowerPointSettingsLayoutComboBoxId] = Strings.PowerPoint_Settings_Layout_ComboBox;
            mapStrings[PowerPointSettingsLayoutComboBoxDescriptionId] = Strings.PowerPoint_Settings_Layout_ComboBox_Description;

            Logger.Log(Level.Info, "FillStringMap completed");
        }

        protected override void StartUpApp() {
            base.StartUpApp();
        }

        /// <summary>
        /// Runs the base teardown before disposing the PowerPoint wrapper; the null check covers a
        /// connection that failed before the wrapper was created. Both OnBeginShutdown and OnClose
        /// lead here.
        /// </summary>
        protected override void CloseApp() {
            Logger.LogStack(Level.Info);
            try {
                base.CloseApp();
                if (null != PowerPointApplication) {
                    PowerPointApplication.Dispose();
                }
            } catch (Exception ex) {
                MessageBox.Show(string.Format("{0}{1}{1}{2}", Strings.Msg_Error_ErrorOccured, Environment.NewLine, ex.Message), Strings.AddinFriendlyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logger.Log(Level.Exception, "Exception: {0}", ex.ToString());
            }
        }

        /// <summary>
        /// Fits the ribbon XML to the older schema: swaps the namespace, then drops the context
        /// menu block, which the 2006/01 schema does not define.
        /// </summary>
        private string DowngradeRibbonXmlTo2007(string ribbonXml) {
            Logger.LogStack(Level.Info, ribbonXml);
            ribbonXml = ribbonXml.Replace(Office2010AndAboveSchema, Office2007AndBelowSchema);

            if (!ribbonXml.Contains(@"<contextMenus>")) {
                return ribbonXml;
            }

            // Keeps only the text before the first "<contextMenus>" tag and closes the root again,
            // so anything after that tag is dropped too and the block must be the last child of
            // customUI; "<customUI><ribbon/><contextMenus>..</contextMenus></customUI>" becomes
            // "<customUI><ribbon/></customUI>".
            return ribbonXml.Split(new string[] { @"<contextMenus>" }, StringSplitOptions.RemoveEmptyEntries)[0] + @"</customUI>";
        }
    }
}
