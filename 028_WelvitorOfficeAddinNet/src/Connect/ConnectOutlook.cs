/*
 * Acts as the COM entry point that Outlook loads through IDTExtensibility2, and supplies the
 * ribbon XML through IRibbonExtensibility. OnConnection wraps the Outlook application with
 * NetOffice and parses the major version. It also hooks the attachment context menu and
 * new-inspector events and wraps every inspector already open. OnStartupComplete adds the classic
 * explorer toolbar for versions below OV2010. The ribbon callbacks read and change
 * AddinManager.SettingsCreatePDF, mainly PDFDataSource and GroupingPDF, and handle the Outlook
 * control ids before falling back to ConnectBase. Explorer, inspector and editor events drop the
 * cached mail inspector and invalidate controls, so the next callback looks state up again.
 * Shutdown, disconnection and explorer close all end in CloseApp, which disposes the held COM
 * wrappers.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;

using NetOffice;
using _Exception = System.Exception;

using NetOffice.OfficeApi;
using NetOffice.OutlookApi.Enums;
using System.Windows.Forms.VisualStyles;

using NetOffice.OfficeApi.Enums;

using Welvitor.OfficeAddin.Net.AddinManager;
using Welvitor.OfficeAddin.Net.Common.Enums;
using Welvitor.OfficeAddin.Net.ClassicUI;
using Welvitor.OfficeAddin.Net.UI.Properties;
using Welvitor.OfficeAddin.Net.Common;
using Welvitor.OfficeAddin.Net.Common.Utils;
using Welvitor.OfficeAddin.Net.Common.PDFSettings;
using Welvitor.OfficeAddin.Net.Wrappers;
using Welvitor.OfficeAddin.Net.Wrappers.ComUtils;
using ComUtils = Welvitor.OfficeAddin.Net.Wrappers.ComUtils;
using Welvitor.OfficeAddin.Net.Utils;

namespace Welvitor.OfficeAddin.Net.Connect
{
    /// <summary>
    /// The Guid and ProgId identify this class when it is registered for COM. The ProgId string is
    /// the same as the ProdId constant below, so a change to one must be copied to the other.
    /// </summary>
    [ComVisible(true), Guid("18A1C24F-A89F-403C-AADD-D47713652988"), ProgId("WelvitorPDFProfessional.MSOutlookAddin12")]
    public class ConnectOutlook : ConnectBase, Extensibility.IDTExtensibility2, NetOffice.OfficeApi.IRibbonExtensibility
    {
        /// <summary>
        /// Holds the same text as the ProgId attribute, so code can use the registration name
        /// without reading attributes.
        /// </summary>
        public const string ProdId = "WelvitorPDFProfessional.MSOutlookAddin12";

        #region Fields

        /// <summary>
        /// Resource name appended to the ".UIResources.Ribbon." prefix in GetCustomUI and read
        /// through Utilities.ReadString.
        /// </summary>
        private const string RibbonUIXml = "RibbonOutlook.xml";

        /// <summary>
        /// Older customUI namespace. DowngradeRibbonXmlTo2007 substitutes it for every occurrence
        /// of the newer namespace below.
        /// </summary>
        private const string Office2007AndBelowSchema = "http://schemas.microsoft.com/office/2006/01/customui";
        private const string Office2010AndAboveSchema = "http://schemas.microsoft.com/office/2009/07/customui";

        /// <summary>
        /// GroupingPDF value saved by OnSelectionChange when multiple-email grouping becomes
        /// unavailable, and restored when it becomes available again. Until the first such switch
        /// it holds the enum's default value.
        /// </summary>
        private GroupingPDF beforeDisabledMultipleEmails;
        /// <summary>
        /// Created in OnConnection only for versions below OV2010, and set to null in CloseApp.
        /// </summary>
        private ContextMenuOutlook contextMenu;

        /// <summary>
        /// Inspectors collection whose NewInspectorEvent is routed to WrapInspector.
        /// OnBeginShutdown unsubscribes that handler and sets this field to null.
        /// </summary>
        private NetOffice.OutlookApi.Inspectors _inspectors = null;
        /// <summary>
        /// Inspector last reported by wrapper_Activated, read by GetActiveInspector and
        /// CommandBars_OnUpdateEvent. OnConnection also sets it when exactly one inspector is open,
        /// but leaves _activatedInspectorId at its default in that case.
        /// </summary>
        private NetOffice.OutlookApi.Inspector _activatedInspector;
        /// <summary>
        /// Matched in wrapper_Closed against the id of the closing wrapper, so that only closing
        /// the tracked inspector clears _activatedInspector.
        /// </summary>
        private Guid _activatedInspectorId;
        /// <summary>
        /// Wrappers keyed by their Id. Each assignment uses the indexer, so a wrapper whose Id is
        /// already present replaces the old entry instead of throwing. Entries are removed in
        /// wrapper_Closed and all cleared in OnBeginShutdown.
        /// </summary>
        private Dictionary<Guid, InspectorWrapper> _wrappedInspectors;
        /// <summary>
        /// Classic command-bar UI for the explorer, built in OnStartupComplete only for versions
        /// below OV2010.
        /// </summary>
        private UIClassicExplorer _explorerUI = null;

        /// <summary>
        /// Set before WrapMailInspector does its work and reset only when that work throws. After
        /// one successful call, later calls return at once.
        /// </summary>
        private bool bIsWrapMailInspector = false;
        /// <summary>
        /// Backing cache for MailInspector. ReleaseMailInspector and DisposeObjects dispose it and
        /// set it to null, so the next MailInspector access looks the inspector up again.
        /// </summary>
        private NetOffice.OutlookApi._Inspector mailInspector = null;
        /// <summary>
        /// Word editor document cached by WordEditorDoc. CloseApp disposes it.
        /// </summary>
        private NetOffice.WordApi.Document wordEditorDoc = null;
        /// <summary>
        /// HTML editor document cached by HTMLEditorDoc. CloseApp disposes it.
        /// </summary>
        private NetOffice.MSHTMLApi.HTMLDocument htmlEditorDoc = null;
        private NetOffice.OutlookApi.MailItem mailForHandlers = null;

        /// <summary>
        /// Read once in OnStartupComplete. When true, MailInspector does not take the inspector
        /// from the explorer selection. GetVisible then shows the text-selection button only in
        /// inspector windows.
        /// </summary>
        private bool bDisabledCreationFromSelectedText = false;

        /// <summary>
        /// Backing cache for ActiveExplorer. Its four event handlers are attached when the first
        /// lookup succeeds.
        /// </summary>
        private NetOffice.OutlookApi.Explorer _activeExplorer;

        /// <summary>
        /// Result of GetEnabledMultipleEmail as of the previous selection change. Because it starts
        /// as true, the first selection of fewer than two items counts as a change: the grouping is
        /// saved and switched to PDFFiles.
        /// </summary>
        private bool enabledMultipleEmails = true;
        #endregion

        #region Properties

        /// <summary>
        /// Lazily fetches the Word editor of MailInspector when that inspector uses the Word
        /// editor. The selection-change handler is attached once per cached document. When there is
        /// no inspector, or it uses another editor, null is returned without caching, so each
        /// access checks again. If the cast or the subscription throws, any document obtained is
        /// disposed and the field is reset to null, so the next access retries.
        /// </summary>
        public NetOffice.WordApi.Document WordEditorDoc
        {
            get
            {
                if (null == wordEditorDoc)
                {
                    try
                    {
                        if (null != MailInspector && OlEditorType.olEditorWord == MailInspector.EditorType)
                        {
                            wordEditorDoc = MailInspector.WordEditor as NetOffice.WordApi.Document;                            
                            // Word selection changes reach OnSelectionChangeWordDoc, which
                            // re-evaluates the ribbon, so the text-selection button can follow the
                            // selection.
                            wordEditorDoc.Application.WindowSelectionChangeEvent += new NetOffice.WordApi.Application_WindowSelectionChangeEventHandler(OnSelectionChangeWordDoc);
                        }
                    }
                    catch (Exception)
                    {
                        // Covers a failure after the cast succeeded, for example while attaching
                        // the handler. The half-set-up document is disposed rather than kept.
                        if (null != wordEditorDoc)
                        {
                            wordEditorDoc.Dispose();
                        }
                        wordEditorDoc = null;
                    }
                }

                return wordEditorDoc;
            }
        }

        /// <summary>
        /// Same lazy pattern as WordEditorDoc, for inspectors whose EditorType is olEditorHTML. The
        /// document's onselectionchange event is routed to OnSelectionChangeHTMLDoc. On failure,
        /// the document is disposed and the field is reset to null for a retry.
        /// </summary>
        public NetOffice.MSHTMLApi.HTMLDocument HTMLEditorDoc
        {
            get
            {
                if (null == htmlEditorDoc)
                {
                    try
                    {
                        if (null != MailInspector && OlEditorType.olEditorHTML == MailInspector.EditorType)
                        {
                            htmlEditorDoc = MailInspector.HTMLEditor as NetOffice.MSHTMLApi.HTMLDocument;                            
                            htmlEditorDoc.onselectionchangeEvent += new NetOffice.MSHTMLApi.HTMLDocument_onselectionchangeEventHandler(OnSelectionChangeHTMLDoc);
                        }
                    }
                    catch (Exception ex)
                    {
                        if (null != htmlEditorDoc)
                        {
                            htmlEditorDoc.Dispose();
                        }
                        htmlEditorDoc = null;
                    }
                }

                return htmlEditorDoc;
            }
        }

        /// <summary>
        /// Returns the Mail Inspector (if mail is opened in another window) or the inspector of the mail selected in the Explorer.
        /// </summary>
        public NetOffice.OutlookApi._Inspector MailInspector
        {
            get
            {
                // The inspector is cached after the first successful lookup. It is cleared when the
                // explorer selection changes, when an inspector is activated or closed, and when
                // the explorer is activated, so the next access looks it up again.
                if (null == mailInspector)
                {
                    try
                    {
                        try
                        {
                            // When the explorer is the active window, the first selected item is
                            // used. COM collections start at index 1. Otherwise, the inspector
                            // window that has focus is used.
                            if (IsActiveExplorerInFocus())
                            {
                                // The Selection object is wrapped in AutoReleaseNetOffice, so it
                                // is released when the using block ends, whatever the outcome.
                                using (var selection = new ComUtils.AutoReleaseNetOffice<NetOffice.OutlookApi.Selection>(ActiveExplorer.Selection))
                                {
                                    // With creation from selected text disabled, or with an empty
                                    // selection, the field stays null. The getter then returns
                                    // null and tries again on the next access.
                                    if (!bDisabledCreationFromSelectedText && selection.NetOfficeObject.Count > 0)
                                    {
                                        // Only a MailItem yields an inspector. Any other item type
                                        // in the first position leaves the result null.
                                        mailInspector = (selection.NetOfficeObject[1] as NetOffice.OutlookApi.MailItem) != null ? (selection.NetOfficeObject[1] as NetOffice.OutlookApi.MailItem).GetInspector : null;
                                    }
                                }
                            }
                            else
                            {
                                mailInspector = OutlookApplication.ActiveInspector();
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any failure of the lookup leaves the cache empty, so the next access
                            // tries again.
                            mailInspector = null;
                        }
                    }
                    catch (Exception ex)
                    {
                        if (null != mailInspector)
                        {
                            mailInspector.Dispose(true);
                        }
                        mailInspector = null;
                    }
                }
                return mailInspector;
            }
        }

        /// <summary>
        /// Set once in OnConnection from the raw application object. Every other COM lookup in this
        /// class starts from it.
        /// </summary>
        public NetOffice.OutlookApi.Application OutlookApplication { get; private set; }
        /// <summary>
        /// Lazily fetches the explorer and attaches the Activate, Deactivate, Close and
        /// SelectionChange handlers on the first successful lookup. A null result or an exception
        /// is logged and returned as null without caching, so the lookup is retried on the next
        /// access.
        /// </summary>
        public NetOffice.OutlookApi.Explorer ActiveExplorer 
        {
            get
            {
                if (null == _activeExplorer)
                {
                    try
                    {
                        // ActiveExplorer() returns null when Outlook has no explorer open.
                        _activeExplorer = (NetOffice.OutlookApi.Explorer)OutlookApplication.ActiveExplorer();
                        if (null != _activeExplorer)
                        {
                            Logger.Log(Level.Info, "\tActiveExplorer(NetOffice) created success: {0}", _activeExplorer);
                            // Activate goes to OnActivate, Deactivate to OnDeactivate, Close to
                            // OnClose and SelectionChange to OnSelectionChange.
                            _activeExplorer.ActivateEvent += new NetOffice.OutlookApi.Explorer_ActivateEventHandler(OnActivate);
                            _activeExplorer.DeactivateEvent += new NetOffice.OutlookApi.Explorer_DeactivateEventHandler(OnDeactivate);
                            _activeExplorer.CloseEvent += new NetOffice.OutlookApi.Explorer_CloseEventHandler(OnClose);
                            _activeExplorer.SelectionChangeEvent += new NetOffice.OutlookApi.Explorer_SelectionChangeEventHandler(OnSelectionChange);
                        }
                        else
                        {
                            Logger.Log(Level.Error, "\tActiveExplorer(NetOffice) created fail.");
                        }
                    }
                    catch (_Exception ex)
                    {
                        Logger.Log(Level.Error, "\tConnectOutlook.get_ActiveExplorer() exception: {0}", ex.Message);
                        return null;
                    }
                }
                return _activeExplorer;
            }
        }
        /// <summary>
        /// Filled by OnAttachmentContextMenuDisplay when the selection is not empty, or by the
        /// attachment case of OnAction. Disposed and set to null in OnContextMenuClose and after
        /// the PDF is created in OnAction.
        /// </summary>
        public NetOffice.OutlookApi._AttachmentSelection AttachmentSelection { get; private set; }

        #endregion

        #region IDTExtensibility2

        /// <summary>
        /// Only logs. The explicit interface implementation further down does the same.
        /// </summary>
        public void OnAddInsUpdate(ref Array custom)
        {
            Logger.LogStack(Level.Info);
        }

        /// <summary>
        /// Builds the state the rest of the class relies on. The order matters: OutlookApplication
        /// and ApplicationVersion are needed by everything below them. The inspector dictionary
        /// must exist before any inspector is wrapped. AddinManager comes before
        /// InitOfficeSettings.
        /// </summary>
        void Extensibility.IDTExtensibility2.OnConnection(object Application, Extensibility.ext_ConnectMode ConnectMode, object AddInInst, ref Array custom)
        {
            Logger.LogStack(Level.Info, Application, ConnectMode, AddInInst, custom);

            try
            {
                // Runs before the Outlook wrapper is created, so it only receives the COM add-in
                // instance and this object.
                InitExternalAddinObject(AddInInst, this);

                // Wraps the raw COM application object passed in by Outlook. The wrapper has no
                // parent object.
                OutlookApplication = new NetOffice.OutlookApi.Application(null, Application);
                Logger.Log(Level.Info, "Outlook NetOffice object: {0}", OutlookApplication);

                int version;
                // Only the part before the first dot is parsed. For example, "14.0.7015.1000"
                // gives 14. If parsing fails, version stays 0.
                int.TryParse(OutlookApplication.Version.Split(new char[] { '.' })[0], out version);
                // The cast does not check that the number matches a named OfficeVersion member.
                // Every later version test compares the integer values.
                ApplicationVersion = (OfficeVersion)version;
                Logger.Log(Level.Info, "Outlook NetOffice parsed version: {0}", ApplicationVersion);

                // FillStringMap copies the Strings resource values into mapStrings once, after the
                // culture set-up here. The labels therefore keep the culture in effect at this
                // point.
                CultureHelper.InitializeCulture();
                FillStringMap();

                // The attachment context menu handlers keep AttachmentSelection valid only while
                // that menu is open.
                OutlookApplication.AttachmentContextMenuDisplayEvent += new NetOffice.OutlookApi.Application_AttachmentContextMenuDisplayEventHandler(OnAttachmentContextMenuDisplay);
                OutlookApplication.ContextMenuCloseEvent += new NetOffice.OutlookApi.Application_ContextMenuCloseEventHandler(OnContextMenuClose);

                // Created before the NewInspectorEvent subscription and the loop below, because
                // WrapInspector writes into this dictionary.
                _wrappedInspectors = new Dictionary<Guid, InspectorWrapper>();
                _inspectors = OutlookApplication.Inspectors as NetOffice.OutlookApi.Inspectors;
                _inspectors.NewInspectorEvent += new NetOffice.OutlookApi.Inspectors_NewInspectorEventHandler(WrapInspector);
                Logger.Log(Level.Info, "Number of inspectors: {0}", _inspectors.Count);

                // Every inspector already open at connection time is wrapped. An inspector is
                // recorded as active only when exactly one is open. With several open, none is
                // active until a wrapper raises Activated.
                foreach (NetOffice.OutlookApi.Inspector inspector in _inspectors)
                {
                    WrapInspector(inspector);
                    if (_inspectors.Count == 1)
                    {
                        _activatedInspector = inspector;
                    }
                }

                // Created after the inspectors are wrapped. Later callbacks, and
                // InitOfficeSettings, reach the PDF settings through this manager.
                this.AddinManager = new AddinManagerOutlook(this);
                InitOfficeSettings();

                // Versions below OV2010 get the classic context menu object.
                if ((int)ApplicationVersion < (int)OfficeVersion.OV2010)
                {
                    contextMenu = new ContextMenuOutlook(this);
                }

                Logger.Log(Level.Info, "Outlook's OnConnection has completed successfully.");
            }
            catch (_Exception ex)
            {
                // Any failure shows the error in a message box and logs the full exception. Steps
                // after the failing one are skipped.
                MessageBox.Show(string.Format("{0}{1}{1}{2}", Strings.Msg_Error_ErrorOccured, Environment.NewLine, ex.Message), Strings.AddinFriendlyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logger.Log(Level.Error, "Exception: {0}", ex.ToString());
            }
        }

        /// <summary>
        /// CloseApp is also called from OnBeginShutdown and OnClose, so it can run more than once
        /// in a session.
        /// </summary>
        void Extensibility.IDTExtensibility2.OnDisconnection(Extensibility.ext_DisconnectMode RemoveMode, ref Array custom)
        {
            Logger.LogStack(Level.Info, RemoveMode, custom);
            CloseApp();
        }

        /// <summary>
        /// Runs after Outlook has finished loading its add-ins. It reads the text-selection flag,
        /// calls StartUpApp, and for versions below OV2010 builds the classic explorer toolbar.
        /// </summary>
        void Extensibility.IDTExtensibility2.OnStartupComplete(ref Array custom)
        {
            Logger.LogStack(Level.Info);

            try
            {
                // Read only here, so a change to this setting takes effect at the next startup.
                bDisabledCreationFromSelectedText = WelvitorAppData.IsDisabledOutlookCreationFromSelectedText();
                StartUpApp();

                if ((int)ApplicationVersion < (int)OfficeVersion.OV2010)
                {
                    _explorerUI = new UIClassicExplorer(new UIClassicEventHandler(this));
                    // Toolbar visibility comes from the saved SettingsOutlook value.
                    // ActiveExplorer may be null when no explorer is open.
                    _explorerUI.SetupGuiExplorer(ActiveExplorer, ApplicationVersion, (this.AddinManager.SettingsCreatePDF as SettingsOutlook).ToolBarVisible);
                }
            }
            catch (_Exception ex)
            {
                // Shows the inner exception's message when it has one and it is not empty.
                // Otherwise the outer message is shown.
                string message = (null != ex.InnerException && !string.IsNullOrEmpty(ex.InnerException.Message)) ? ex.InnerException.Message : ex.Message;
                MessageBox.Show(string.Format("{0}{1}{1}{2}", Strings.Msg_Error_ErrorOccured, Environment.NewLine, message), Strings.AddinFriendlyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logger.Log(Level.Error, "Exception: {0}", ex.ToString());
            }
        }

        void Extensibility.IDTExtensibility2.OnAddInsUpdate(ref Array custom)
        {
            Logger.LogStack(Level.Info);
        }

        /// <summary>
        /// Calls CloseApp, drops all inspector wrappers and stops listening for new inspectors. It
        /// then forces a garbage collection.
        /// </summary>
        void Extensibility.IDTExtensibility2.OnBeginShutdown(ref Array custom)
        {
            Logger.LogStack(Level.Info);

            CloseApp();

            _wrappedInspectors.Clear();
            // Removing a new delegate instance works because delegates compare equal when they
            // have the same target and method.
            _inspectors.NewInspectorEvent -= new NetOffice.OutlookApi.Inspectors_NewInspectorEventHandler(WrapInspector);
            _inspectors = null;

            // Forces a collection and waits for finalizers, so COM wrappers that are no longer
            // referenced are released now instead of at some later collection.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        #endregion

        #region IRibbonExtensibility

        /// <summary>
        /// Returns the same embedded XML for every RibbonID. For versions below OV2010 it is passed
        /// through DowngradeRibbonXmlTo2007. On failure the error is shown and logged, and an empty
        /// string is returned.
        /// </summary>
        public string GetCustomUI(string RibbonID)
        {
            Logger.LogStack(Level.Info, RibbonID);

            try
            {
                string ribbonXml = Utilities.ReadString(".UIResources.Ribbon." + RibbonUIXml);
                return ((int)ApplicationVersion < (int)OfficeVersion.OV2010) ? DowngradeRibbonXmlTo2007(ribbonXml) : ribbonXml;
            }
            catch (_Exception ex)
            {
                MessageBox.Show(string.Format("{0}{1}{1}{2}", Strings.Msg_Error_ErrorOccured, Environment.NewLine, ex.Message), Strings.AddinFriendlyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logger.Log(Level.Error, "Exception: {0}", ex.ToString());
                return string.Empty;
            }
        }

        #endregion

        /// <summary>
        /// Wraps an inspector the same way WrapInspector does, but passes true as the last
        /// GetWrapper argument, where WrapInspector passes false. The bIsWrapMailInspector guard
        /// limits it to one successful run.
        /// </summary>
        private void WrapMailInspector(NetOffice.OutlookApi._Inspector inspector)
        {
            if (bIsWrapMailInspector)
                return;
            Logger.LogStack(Level.Info, inspector);

            try
            {
                bIsWrapMailInspector = true;
                // GetWrapper can return null. In that case no handlers are attached and nothing is
                // stored.
                InspectorWrapper wrapper = InspectorWrapper.GetWrapper((inspector as NetOffice.OutlookApi.Inspector), RibbonUi, true);
                if (null != wrapper)
                {
                    Logger.Log(Level.Info, "InspectorWrapper : {0}", wrapper);
                    
                    // attach events
                    wrapper.Closed += new InspectorWrapperClosedEventHandler(wrapper_Closed);
                    wrapper.Activated += new InspectorWrapperActivatedEventHandler(wrapper_Activated);
                    wrapper.DeActivated += new InspectorWrapperDeActivatedEventHandler(wrapper_DeActivated);

                    // Keyed by the wrapper's Id, so wrapper_Closed can later remove it by the id
                    // it receives.
                    _wrappedInspectors[wrapper.Id] = wrapper;

                    // setup for Outlook 2003 and lower
                    if ((int)ApplicationVersion < (int)OfficeVersion.OV2007)
                    {
                        // Inspectors below OV2007 get a classic toolbar whose visibility comes
                        // from SettingsOutlook.
                        wrapper.SetupClassicGui(new UIClassicEventHandler(this), ((SettingsOutlook)this.AddinManager.SettingsCreatePDF).ToolBarVisible);
                    }
                }

                if (null != RibbonUi)
                {
                    Logger.Log(Level.Info, "Call RibbonUi.Invalidate(), Ribbon := {0}", RibbonUi);
                }
            }
            catch (_Exception ex)
            {
                // Resetting the guard lets a later call try again after a failure.
                bIsWrapMailInspector = false;

                string.Format("{0}{1}{1}{2}", Strings.Msg_Error_ErrorOccured, Environment.NewLine, ex.Message);
                Logger.Log(Level.Error, "Exception: {0}", ex.ToString());
            }
        }

        /// <summary>
        /// Handler for NewInspectorEvent. It is also called for every inspector open at connection
        /// time, and by GetVisible each time an inspector-context control is queried. Each
        /// successful call attaches the three wrapper handlers and stores the wrapper under its Id.
        /// Errors are only logged, so a failed wrap never stops the caller.
        /// </summary>
        private void WrapInspector(NetOffice.OutlookApi._Inspector inspector)
        {
            Logger.LogStack(Level.Info, inspector);
            
            try
            {
                // These wrappers are not mail-inspector wrappers. Closing them still clears the
                // cached MailInspector in wrapper_Closed.
                InspectorWrapper wrapper = InspectorWrapper.GetWrapper((inspector as NetOffice.OutlookApi.Inspector), RibbonUi, false);
                if (null != wrapper)
                {
                    Logger.Log(Level.Info, "InspectorWrapper : {0}", wrapper);
                    
                    // attach events
                    wrapper.Closed += new InspectorWrapperClosedEventHandler(wrapper_Closed);
                    wrapper.Activated += new InspectorWrapperActivatedEventHandler(wrapper_Activated);
                    wrapper.DeActivated += new InspectorWrapperDeActivatedEventHandler(wrapper_DeActivated);

                    _wrappedInspectors[wrapper.Id] = wrapper;

                    // setup for Outlook 2003 and lower
                    if ((int)ApplicationVersion < (int)OfficeVersion.OV2007)
                    {
                        // The settings cast reads AddinManager, so this branch depends on
                        // AddinManager already being set.
                        wrapper.SetupClassicGui(new UIClassicEventHandler(this), ((SettingsOutlook)this.AddinManager.SettingsCreatePDF).ToolBarVisible);
                    }
                }

                if (null != RibbonUi)
                {
                    Logger.Log(Level.Info, "Call RibbonUi.Invalidate(), Ribbon := {0}", RibbonUi);
                }
            }
            catch (_Exception ex)
            {
                string.Format("{0}{1}{1}{2}", Strings.Msg_Error_ErrorOccured, Environment.NewLine, ex.Message);
                Logger.Log(Level.Error, "Exception: {0}", ex.ToString());
            }
        }

        /// <summary>
        /// Deactivation changes no state. _activatedInspector keeps pointing to the last activated
        /// inspector until another one is activated or it closes.
        /// </summary>
        void wrapper_DeActivated(NetOffice.OutlookApi.Inspector inspector)
        {
        }

        /// <summary>
        /// Records the activated inspector and drops the cached mail inspector, so MailInspector
        /// resolves to the newly focused window. If the current data source is not available there,
        /// it falls back to Email. For example, with TextSelection chosen and no text selected in
        /// the new window, Email is chosen, and the controls are then invalidated.
        /// </summary>
        void wrapper_Activated(NetOffice.OutlookApi.Inspector inspector, Guid id)
        {
            _activatedInspector = inspector;
            _activatedInspectorId = id;
            ReleaseMailInspector();

            if (null != RibbonUi)
            {
                if (!this.GetPossibleDataSource(this.AddinManager.SettingsCreatePDF.PDFDataSource))
                {
                    this.AddinManager.SettingsCreatePDF.PDFDataSource = PDFDataSource.Email;
                }
                this.InvalidateControl();
            }
        }

        /// <summary>
        /// For versions below OV2007, the toolbar visibility is saved before the inspector goes
        /// away. The cached mail inspector is then released, the wrapper entry is removed and the
        /// active-inspector record is cleared if it matches. Dictionary.Remove on an id that is not
        /// present simply returns false.
        /// </summary>
        private void wrapper_Closed(Guid id, bool isMailInspector)
        {
            Logger.LogStack(Level.Info);

            if ((int)ApplicationVersion < (int)OfficeVersion.OV2007)
            {
                CommandBars_OnUpdateEvent();
            }

            // clean up
            if (isMailInspector)
            {
                // The mail inspector path also releases the raw COM object of the cached
                // MailInspector, so the next access looks it up again.
                DisposeObjects();
            }
            // After DisposeObjects this finds the field already null and does nothing. For other
            // inspectors it is what disposes the cached inspector.
            ReleaseMailInspector();
            _wrappedInspectors.Remove(id);
            // Closing an inspector that is not the tracked active one leaves _activatedInspector
            // unchanged.
            if (id.Equals(_activatedInspectorId))
            {
                _activatedInspector = null;
                _activatedInspectorId = Guid.Empty;
            }
        }

        /// <summary>
        /// Detect if the active inspector and its window in focus are displaying a new mail/reply/forward
        /// </summary>
        /// <param name="inspector">The active inspector</param>
        public bool IsComposedEmail(NetOffice.OutlookApi._Inspector inspector)
        {
            // True only when the inspector's current item is a MailItem whose Sent flag is false,
            // that is, an unsent message being edited. A received message that is open for reading
            // has Sent true and gives false. A null inspector, or a non-mail item, also gives
            // false.
            bool bIsComposedEmail = false;
            if (null != inspector && inspector.CurrentItem is NetOffice.OutlookApi.MailItem)
            {
                bIsComposedEmail = !(inspector.CurrentItem as NetOffice.OutlookApi.MailItem).Sent;
            }
            return bIsComposedEmail;
        }


        /// <summary>
        /// Returns the last activated inspector, or null when none is tracked or its window no
        /// longer shows an item.
        /// </summary>
        public NetOffice.OutlookApi._Inspector GetActiveInspector()
        {
            NetOffice.OutlookApi._Inspector inspector = _activatedInspector;
            if (null != inspector && inspector.CurrentItem == null)
            {
                inspector = null;
            }

            return inspector;
        }

        /// <summary>
        /// Says whether a data source can be used in the current state. Email needs an active
        /// document, MultipleEmails a selected folder, Attachments existing attachments, and
        /// TextSelection a current text selection. Any other source, OpenAttachments included, is
        /// always accepted. wrapper_Activated and InvalidateRibbon use a false result to fall back
        /// to Email.
        /// </summary>
        public override bool GetPossibleDataSource(PDFDataSource CurrentDataSource)
        {
            bool result = false;

            if (CurrentDataSource == PDFDataSource.Email)
            {
                result = (this.AddinManager as AddinManagerOutlook).ActiveDocumentExists();
            }
            else if (CurrentDataSource == PDFDataSource.MultipleEmails)
            {
                result = (this.AddinManager as AddinManagerOutlook).IsSelectedFolder();
            }
            else if (CurrentDataSource == PDFDataSource.Attachments)
            {
                result = (this.AddinManager as AddinManagerOutlook).IsExistsAttachments();
            }
            else if(CurrentDataSource == PDFDataSource.TextSelection)
            {
                // Only the ExistsSelection result counts. Every other ResultIsSelectedText value
                // makes the source unavailable.
                result = (ResultIsSelectedText.ExistsSelection == (this.AddinManager as AddinManagerOutlook).IsActiveMailItemTextSelected());
            } 
            else
            {
                result = true;
            }

            return result;
        }

        #region Event Handlers

        #region CommandBars events

        /// <summary>
        /// Copies the toolbar's current visibility into SettingsOutlook.ToolBarVisible. The
        /// explorer's toolbar is preferred. The last activated inspector's toolbar is used only
        /// when there is no explorer. If the toolbar is not found, false is stored. It runs when
        /// the explorer is deactivated below OV2010 and when an inspector closes below OV2007.
        /// Exceptions are only logged.
        /// </summary>
        public void CommandBars_OnUpdateEvent()
        {
            try
            {
                Logger.LogStack(Level.Info);

                NetOffice.OfficeApi.CommandBar commandBar = null;
                // Reading ActiveExplorer here can perform the lazy lookup and attach its event
                // handlers if that has not happened yet.
                NetOffice.OutlookApi._Explorer explorer = this.ActiveExplorer;
                if (null != explorer)
                {
                    // The toolbar is found by the name taken from the resource strings.
                    commandBar = explorer.CommandBars[Strings.WelvitorToolBar];
                }
                else if (null != _activatedInspector)
                {
                    commandBar = _activatedInspector.CommandBars[Strings.WelvitorToolBar];
                }

                if (null != commandBar)
                {
                    (this.AddinManager.SettingsCreatePDF as SettingsOutlook).ToolBarVisible = commandBar.Visible;                    
                }
                else
                {
                    (this.AddinManager.SettingsCreatePDF as SettingsOutlook).ToolBarVisible = false;
                    Logger.Log(Level.Info, "Cant find Toolbar {0}", Strings.WelvitorToolBar);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Exception CommandBars_OnUpdateEvent(): {0} ", ex.Message);
            }
        }

        #endregion

        /// <summary>
        /// Keeps the attachments the context menu was opened for, but only when there is at least
        /// one. The attachment case of OnAction uses this object while the menu is open.
        /// </summary>
        private void OnAttachmentContextMenuDisplay(NetOffice.OfficeApi.CommandBar commandBar, NetOffice.OutlookApi.AttachmentSelection attachmentSelection)
        {
            if (attachmentSelection.Count > 0)
            {
                this.AttachmentSelection = attachmentSelection;
            }
        }

        /// <summary>
        /// Runs for every context menu type. It disposes any stored attachment selection and forces
        /// a collection. If this has already happened, the attachment case of OnAction builds the
        /// selection again from the control context.
        /// </summary>
        private void OnContextMenuClose(NetOffice.OutlookApi.Enums.OlContextMenu olContextMenu)
        {
            if (null != this.AttachmentSelection)
            {
                this.AttachmentSelection.Dispose();
                this.AttachmentSelection = null;
            }

            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// When the explorer becomes active, the cached inspector may belong to another window. It
        /// is dropped, and the controls are re-queried.
        /// </summary>
        private void OnActivate()
        {
            Logger.LogStack(Level.Info);

            ReleaseMailInspector();
            InvalidateControl();
        }

        /// <summary>
        /// Disposes the cached mail inspector and logs any error. The field is set to null even
        /// when Dispose throws, so the next MailInspector access always performs a fresh lookup.
        /// </summary>
        private void ReleaseMailInspector()
        {
            try
            {
                if (null != mailInspector)
                {
                    mailInspector.Dispose(true);
                }
            }
            catch (_Exception e)
            {
                Logger.Log(Level.Error, e.Message);
            }
            mailInspector = null;
        }


        public override void InvalidateControl()
        {
            // outlook - update ribbon toggle button state
            base.InvalidateControl();
            if (null != this.RibbonUi)
            {
                // Invalidating these ids makes the ribbon call their get-callbacks again, such as
                // GetEnabled, GetLabel and UpdateImage, so they follow the new data source and
                // selection.
                this.RibbonUi.InvalidateControl("Button_CreatePDF");
                this.RibbonUi.InvalidateControl("Button_CreatePDFFromEmail");
                this.RibbonUi.InvalidateControl("Button_CreatePDFFromTextSelected");
                this.RibbonUi.InvalidateControl("Button_CreatePDFFromAttachments");
                this.RibbonUi.InvalidateControl("Button_CreatePDFFromFolder");
                this.RibbonUi.InvalidateControl("Outlook_Settings_EmailsTo_ComboBox");
            }
        }

        /// <summary>
        /// Does nothing when no ribbon is loaded, as in the classic command-bar UI. Otherwise it
        /// applies the same fallback to Email as wrapper_Activated, then refreshes the controls.
        /// </summary>
        public void InvalidateRibbon()
        {
            if (null != RibbonUi)
            {
                if (!this.GetPossibleDataSource(AddinManager.SettingsCreatePDF.PDFDataSource))
                {
                    AddinManager.SettingsCreatePDF.PDFDataSource = PDFDataSource.Email;
                }
                this.InvalidateControl();
            }
        }

        /// <summary>
        /// Keeps GroupingPDF consistent with the number of selected items. Suppose the grouping is
        /// PDFPackage. Selecting one mail makes the enabled state go from true to false, so
        /// PDFPackage is saved and PDFFiles is set. Selecting two mails makes it go from false to
        /// true, so PDFPackage is restored. Nothing changes while the enabled state stays the same.
        /// </summary>
        private void OnSelectionChange()
        {
            Logger.LogStack(Level.Info);

            // The selection decides MailInspector in the explorer, so the cached inspector is
            // stale once the selection changes.
            ReleaseMailInspector();
            bool currentEnabledMultipleEmails = this.GetEnabledMultipleEmail();
            if(currentEnabledMultipleEmails != this.enabledMultipleEmails)
            {
                this.enabledMultipleEmails = currentEnabledMultipleEmails;
                if (currentEnabledMultipleEmails)
                {
                    this.AddinManager.SettingsCreatePDF.GroupingPDF = this.beforeDisabledMultipleEmails;
                }
                else
                {
                    this.beforeDisabledMultipleEmails = this.AddinManager.SettingsCreatePDF.GroupingPDF;
                    this.AddinManager.SettingsCreatePDF.GroupingPDF = GroupingPDF.PDFFiles;
                }
            }

            InvalidateRibbon();
        }

        /// <summary>
        /// Fired through the handler attached in WordEditorDoc. A change in the Word selection can
        /// enable or disable text-selection creation.
        /// </summary>
        private void OnSelectionChangeWordDoc(NetOffice.WordApi.Selection Sel)
        {
            Logger.LogStack(Level.Info);

            InvalidateRibbon();
        }

        /// <summary>
        /// Fired through the handler attached in HTMLEditorDoc, with the same purpose as the Word
        /// handler.
        /// </summary>
        private void OnSelectionChangeHTMLDoc()
        {
            Logger.LogStack(Level.Info);

            InvalidateRibbon();
        }

        /// <summary>
        /// Below OV2010, the toolbar visibility is saved whenever the explorer loses focus, so a
        /// toolbar the user has hidden or shown is remembered.
        /// </summary>
        private void OnDeactivate()
        {
            Logger.LogStack(Level.Info);

            if ((int)ApplicationVersion < (int)OfficeVersion.OV2010)
            {
                CommandBars_OnUpdateEvent();
            }
        }


        /// <summary>
        /// Closing the explorer tears down the add-in's COM objects through CloseApp.
        /// </summary>
        private void OnClose()
        {
            Logger.LogStack(Level.Info);
            CloseApp();
        }
        
        #endregion

        #region OnAction

        /// <summary>
        /// First works out whether the ribbon was used from an inspector showing a composed mail.
        /// It then dispatches on the control id. Each data-source button stores its PDFDataSource,
        /// invalidates Button_CreatePDF so its image and supertip follow, and creates the PDF.
        /// Unknown ids go to the base class. Any exception is shown in a message box and logged.
        /// </summary>
        public override void OnAction(NetOffice.OfficeApi.IRibbonControl control)
        {
            Logger.LogStack(Level.Info, control);

            try
            {
                //open mail?
                string typeName = ComHelper.GetTypeName(control.Context);
                Logger.Log(Level.Info, "typeName:= {0}", typeName);

                bool isComposedEmail = false;
                // ComHelper.GetTypeName gives the COM type of the control's context. "_Inspector"
                // means the control lives in an inspector window.
                if (typeName.Equals("_Inspector"))
                {
                    NetOffice.OutlookApi._Inspector inspector = new NetOffice.OutlookApi.Inspector(null, control.Context);
                    if (null != inspector)
                    {
                        isComposedEmail = IsComposedEmail(inspector);

                        // The temporary wrapper is disposed and a collection is forced right away,
                        // so the inspector reference taken from the context is released before the
                        // PDF work starts.
                        inspector.Dispose();
                        inspector = null;
                        GC.Collect();
                        GC.WaitForPendingFinalizers();
                    }
                }          

                switch (control.Id)
                {
                    // //// CREATE PDF ////
                case "Button_CreatePDF":
                    {
                        this.AddinManager.CreatePDF();
                        break;
                    }
                case "Button_CreatePDFFromEmailSelected":
                case "Button_CreatePDFFromEmail":
                case "ContextMenuMultipleItemsCreatePDFFromEmail":
                case "ContextMenuMailItemCreatePDFFromEmail":
                    {
                        // PDFDataSource stays as stored after this call, so later clicks on
                        // Button_CreatePDF repeat the last chosen source.
                        this.AddinManager.SettingsCreatePDF.PDFDataSource = PDFDataSource.Email;
                        this.RibbonUi.InvalidateControl("Button_CreatePDF");
                        this.AddinManager.CreatePDF();
                        break;
                    }
                case "Button_CreatePDFFromFolderSelected":
                case "Button_CreatePDFFromFolder":
                case "ContextMenuFolderCreatePDFFromFolder":
                    {
                        this.AddinManager.SettingsCreatePDF.PDFDataSource = PDFDataSource.MultipleEmails;
                        this.RibbonUi.InvalidateControl("Button_CreatePDF");
                        this.AddinManager.CreatePDF();
                        break;
                    }
                case "Button_CreatePDFFromTextSelected":
                case "ContextMenuTextCreatePDFFromSelectedText":
                    {
                        this.AddinManager.SettingsCreatePDF.PDFDataSource = PDFDataSource.TextSelection;
                        this.RibbonUi.InvalidateControl("Button_CreatePDF");
                        this.AddinManager.CreatePDF();
                        break;
                    }
                case "Button_CreatePDFFromAttachmentsSelected":
                case "Button_CreatePDFFromAttachments":
                case "ContextMenuMultipleItemsCreatePDFFromAttachments":
                case "ContextMenuMailItemCreatePDFFromAttachments":
                    {
                        this.AddinManager.SettingsCreatePDF.PDFDataSource = PDFDataSource.Attachments;
                        this.RibbonUi.InvalidateControl("Button_CreatePDF");
                        this.AddinManager.CreatePDF();
                        break;
                    }
                // Uses the selection stored when the attachment menu opened. If that has already
                // been cleared, it is taken from the context: either the context is itself an
                // AttachmentSelection, or it is an explorer whose AttachmentSelection is read. Any
                // other context leaves it null and leads to the exception below.
                case "ContextMenuAttachmentsCreatePDFFromAttachments":
                    {
                        if (null == this.AttachmentSelection)
                        {
                            if (typeName.Equals("_AttachmentSelection"))
                            {
                                this.AttachmentSelection = new NetOffice.OutlookApi.AttachmentSelection(null, control.Context);
                            }
                            else if (typeName.Equals("_Explorer"))
                            {
                                NetOffice.OutlookApi.Explorer explorer = new NetOffice.OutlookApi.Explorer(null, control.Context);
                                if (null != explorer)
                                {
                                    this.AttachmentSelection = explorer.AttachmentSelection;
                                    explorer = null;
                                }
                            }
                        }

                        if (null == this.AttachmentSelection)
                        {
                            throw new System.Exception("Impossible to get an AttachmentSelection object.");
                        }

                        // This path uses OpenAttachments, a source separate from the Attachments
                        // buttons. AttachmentSelection stays set while CreatePDF runs and is
                        // disposed only afterwards.
                        this.AddinManager.SettingsCreatePDF.PDFDataSource = PDFDataSource.OpenAttachments;
                        this.RibbonUi.InvalidateControl("Button_CreatePDF");
                        this.AddinManager.CreatePDF();

                        if (null != this.AttachmentSelection)
                        {
                            this.AttachmentSelection.Dispose();
                            this.AttachmentSelection = null;

                            GC.Collect();
                            GC.WaitForPendingFinalizers();
                        }
                        break;
                    }
                    // //// EMAIL ////
                case "Button_AttachFileAsPDF":
                    {
                        // Only acts on composed mail. From an explorer context, or for a sent
                        // item, isComposedEmail is false and the click does nothing.
                        if (false == isComposedEmail)
                            break;
                        this.AddinManager.CreatePDFAndAttach();
                        break;
                    }
                default:
                    base.OnAction(control);
                    break;
                }
            }
            catch (_Exception ex)
            {
                MessageBox.Show(string.Format("{0}{1}{1}{2}", Strings.Msg_Error_ErrorOccured, Environment.NewLine, ex.Message), Strings.AddinFriendlyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logger.Log(Level.Error, "Exception: {0}", ex.ToString());
            }
        }

        /// <summary>
        /// This event fires when a change is made to the state of an element in the Ribbon. 
        /// When the event fires, the CheckBox is updated with values from GetLabel, GetScreentip, and GetSupertip.
        /// Events that work in a similar way to this event are TextBox_OnChangeEvent,
        /// DropDown_OnChangeEvent, and ComboBox_OnChange Event. Additionally, a Button, 
        /// Pop-up Menu, Group, or Tab can be enabled or disabled. 
        /// </summary>
        public override void CheckBoxAction(NetOffice.OfficeApi.IRibbonControl control, bool pressed)
        {
            // Stores the two Outlook check boxes in the PDF settings and passes the others to the
            // base class. It then invalidates the control, so GetPressed is asked again.
            // Exceptions are only logged.
            try
            {
                switch (control.Id)
                {
                    case "Office_Settings_Links_CheckBox":
                        {
                            this.AddinManager.SettingsCreatePDF.ConvertLinks = pressed;
                            break;
                        }
                    case "Outlook_Settings_Attachments_CheckBox":
                        {
                            (this.AddinManager.SettingsCreatePDF as SettingsOutlook).EmbedAttachments = pressed;
                            break;
                        }
                    default:
                        base.CheckBoxAction(control, pressed);
                        break;
                }

                RibbonUi.InvalidateControl(control.Id);                
            }
            catch (_Exception ex)
            {
                string errMsg = string.Format("{0}{1}{1}{2}", Strings.Msg_Error_ErrorOccured, Environment.NewLine, ex.Message);
                Logger.Log(Level.Error, "Exception: {0}", ex.ToString());
            }
        }

        /// <summary>
        /// Reads the values written by CheckBoxAction for the two Outlook check boxes. On an
        /// exception the box is shown unpressed.
        /// </summary>
        public override bool GetPressed(NetOffice.OfficeApi.IRibbonControl control)
        {
            try
            {
                switch (control.Id)
                {
                    case "Office_Settings_Links_CheckBox":
                        return this.AddinManager.SettingsCreatePDF.ConvertLinks;
                    case "Outlook_Settings_Attachments_CheckBox":
                        {
                            return (this.AddinManager.SettingsCreatePDF as SettingsOutlook).EmbedAttachments;
                        }
                    default:
                        return base.GetPressed(control);
                }
            }
            catch (_Exception ex)
            {
                string errMsg = string.Format("{0}{1}{1}{2}", Strings.Msg_Error_ErrorOccured, Environment.NewLine, ex.Message);
                Logger.Log(Level.Error, "Exception: {0}", ex.ToString());
            }

            return false;
        }

        /// <summary>
        /// This event is fired when a user selects an item in a DropDown control. 
        /// Note: This event will only fire when the user selects an item a second time.
        /// Users can select the first item in the DropDown control without firing the event.
        /// This behavior is different in Microsoft Office Outlook, which always generates the action event 
        /// when the user selects an item from the DropDown and the control is not in a Ribbon group.
        /// </summary>
        /// <param name="control">Returns an IRibbonControl that represents the drop-down.</param>
        /// <param name="selectedId">Returns the id attribute of the selected item.</param>
        /// <param name="selectedIndex">Returns the position of the selected item.</param>
        public override void DropDownAction(NetOffice.OfficeApi.IRibbonControl control, string selectedId, int selectedIndex)
        {
            // Handles the grouping combo box and passes every other control to the base class.
            // Exceptions are only logged.
            try
            {

                string buffer = control.Id;
                switch (buffer)
                {
                    case "Outlook_Settings_EmailsTo_ComboBox":
                        {
                            // The index is converted to GroupingPDF by number, so index 0 gives
                            // the member with value 0. GetItemLabel lists PDFFiles, PDFPackage and
                            // Portfolio at 0, 1 and 2, and that order must match the enum values.
                            // Enum.ToObject does not reject numbers without a named member.
                            this.AddinManager.SettingsCreatePDF.GroupingPDF = (GroupingPDF)Enum.ToObject(typeof(GroupingPDF), selectedIndex);
                            RibbonUi.InvalidateControl(control.Id);
                            break;
                        }
                    default:
                        base.DropDownAction(control, selectedId, selectedIndex);
                        break;
                }
            }
            catch (_Exception ex)
            {
                string errMsg = string.Format("{0}{1}{1}{2}", Strings.Msg_Error_ErrorOccured, Environment.NewLine, ex.Message);
                Logger.Log(Level.Error, "Exception: {0}", ex.ToString());
            }
        }

        #endregion

        #region On(Update/Get)Something
        /// <summary>
        /// The main button and the creation group show an image chosen by the current data source.
        /// Email, OpenAttachments and every other control id fall through to the email image.
        /// Failures are logged and give no image.
        /// </summary>
        public override Bitmap UpdateImage(NetOffice.OfficeApi.IRibbonControl control)
        {
            try
            {
                string fileName = "create_pdf_from_email.png";
                switch (control.Id)
                {
                    case "Creation_Group":
                    case "Button_CreatePDF":
                        {
                            switch (this.AddinManager.SettingsCreatePDF.PDFDataSource)
                            {
                                case PDFDataSource.MultipleEmails:
                                    fileName = "create_pdf_from_folder.png";
                                    break;
                                case PDFDataSource.TextSelection:
                                    fileName = "create_pdf_from_selected_text.png";
                                    break;
                                case PDFDataSource.Attachments:
                                    fileName = "create_pdf_from_attachments.png";
                                    break;                               
                            }

                            break;
                        }
                }

                // The image is read from the same resource folder as the ribbon XML.
                return ImageUtilities.ReadBitmap(".UIResources.Ribbon." + fileName);
            }
            catch (_Exception ex)
            {
                string errMsg = string.Format("{0}{1}{1}{2}", Strings.Msg_Error_ErrorOccured, Environment.NewLine, ex.Message);
                Logger.Log(Level.Error, "Exception: {0}", ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// In an explorer, the email, folder and attachment buttons use the "Selected" wording. For
        /// example, Button_CreatePDFFromEmail in an explorer gets the text stored under
        /// Button_CreatePDFFromEmailSelected. Other ids take the base class label, and failures
        /// give an empty label.
        /// </summary>
        public override string GetLabel(NetOffice.OfficeApi.IRibbonControl control)
        {
            try
            {
                string buffer = string.Empty;

                string typeName = ComHelper.GetTypeName(control.Context);

                bool isExplorer = false;
                if (typeName.Equals("_Explorer"))
                {
                    isExplorer = true;
                }

                switch (control.Id)
                {
                    case "Button_CreatePDFFromEmail":
                        {
                            buffer = isExplorer ? "Button_CreatePDFFromEmailSelected" : "Button_CreatePDFFromEmail";
                            buffer = this.mapStrings[buffer];
                            break;
                        }
                    case "Button_CreatePDFFromFolder":
                        {
                            buffer = isExplorer ? "Button_CreatePDFFromFolderSelected" : "Button_CreatePDFFromFolder";
                            buffer = this.mapStrings[buffer];
                            break;
                        }
                    case "ContextMenuFolderCreatePDFFromFolder":
                        {
                            buffer = "ContextMenuFolderCreatePDFFromFolder";
                            // Appends the current folder's name in quotes when an explorer exists.
                            // A folder named Inbox gives the mapped text followed by a space and
                            // "Inbox" in quotes.
                            string postfix = (null != ActiveExplorer) ? string.Format(" \"{0}\"", (this.ActiveExplorer as NetOffice.OutlookApi._Explorer).CurrentFolder.Name) : string.Empty;
                            buffer = this.mapStrings[buffer] + postfix;
                            break;
                        }
                    case "Button_CreatePDFFromAttachments":
                        {
                            buffer = isExplorer ? "Button_CreatePDFFromAttachmentsSelected" : "Button_CreatePDFFromAttachments";
                            buffer = this.mapStrings[buffer];
                            break;
                        }
                    default:
                        buffer = base.GetLabel(control);
                        break;
                }

                return buffer;
            }
            catch (_Exception ex)
            {
                string errMsg = string.Format("{0}{1}{1}{2}", Strings.Msg_Error_ErrorOccured, Environment.NewLine, ex.Message);
                Logger.Log(Level.Error, "Exception: {0}", ex.ToString());
                return string.Empty;
            }
        }

        /// <summary>
        /// Starts from the base supertip and, for the main button only, appends the text of the
        /// current data source. Email and any source without its own case, OpenAttachments
        /// included, append the email text.
        /// </summary>
        public override string GetSupertip(NetOffice.OfficeApi.IRibbonControl control)
        {
            try
            {
                string buffer = base.GetSupertip(control);
                switch (control.Id)
                {
                    case "Button_CreatePDF":
                        {
                            switch (this.AddinManager.SettingsCreatePDF.PDFDataSource)
                            {
                                case PDFDataSource.MultipleEmails:
                                    {
                                        buffer += mapStrings["Button_CreatePDFFromFolder"];
                                        break;
                                    }
                                case PDFDataSource.TextSelection:
                                    {
                                        buffer += mapStrings["Button_CreatePDFFromTextSelected"];
                                        break;
                                    }
                                case PDFDataSource.Attachments:
                                    {
                                        buffer += mapStrings["Button_CreatePDFFromAttachments"];
                                        break;
                                    }
                                default:
                                    {
                                        buffer += mapStrings["Button_CreatePDFFromEmail"];
                                        break;
                                    }
                            }

                            break;
                        }
                }

                return buffer;
            }
            catch (_Exception ex)
            {
                string errMsg = string.Format("{0}{1}{1}{2}", Strings.Msg_Error_ErrorOccured, Environment.NewLine, ex.Message);
                Logger.Log(Level.Error, "Exception: {0}", ex.ToString());
                return string.Empty;
            }
        }

        /// <summary>
        /// This event is received in conjunction with the updateText attribute.
        /// It fires during each paint event to get the number of item in a DropDown.
        /// If the number of items has already been set and you add more items, new items will be rendered
        /// with the attributes defined in the buttons for getItemLabel and getItemImage.
        /// </summary>
        /// <param name="control">Returns an IRibbonControl that represents the dropdown control.</param>
        /// <returns>Returns an int that represents the number of items in the dropdown.</returns>
        public override int GetItemCount(NetOffice.OfficeApi.IRibbonControl control)
        {
            // Ids are matched by suffix, so ids that only end with these names match too. Both
            // combo boxes have three items, which must agree with the three cases in GetItemLabel.
            // Every other control reports zero items.
            int itemCount = 0;
            try
            {
                if (control.Id.EndsWith("Outlook_Settings_EmailsTo_ComboBox"))
                {
                    itemCount = 3;
                }
                else if (control.Id.EndsWith("General_Settings_TargetPath_ComboBox"))
                {
                    itemCount = 3;
                }
            }
            catch (_Exception ex)
            {
                string errMsg = string.Format("{0}{1}{1}{2}", Strings.Msg_Error_ErrorOccured, Environment.NewLine, ex.Message);
                Logger.Log(Level.Error, "Exception: {0}", ex.ToString());
            }
            return itemCount;

        }

        /// <summary>
        /// This event is a nested attribute of the dropDown, ComboBox, and box control. 
        /// It is received in conjunction with the updateText attribute.
        /// It fires during each paint event to get the values for the item labels in the specified containing control 
        /// and renders each item with the getItemLabel and getItemImage.
        /// </summary>
        /// <param name="control">Returns an IRibbonControl that represents the containing control for the items in the dropdown,
        /// combo box, or box controls.</param>
        /// <param name="index">Returns an int that is the zero-based position of the item in the container.</param>
        /// <returns>Returns a string that is the value of the item's label.</returns>
        public override string GetItemLabel(NetOffice.OfficeApi.IRibbonControl control, int index)
        {
            // Labels for indexes 0 to 2 of the two combo boxes. Any other index, or another
            // control, gives an empty string.
            string result = string.Empty;
            try
            {
                if (control.Id.EndsWith("Outlook_Settings_EmailsTo_ComboBox"))
                {
                    switch (index)
                    {
                        case 0:
                            result = Strings.Outlook_Settings_EmailsTo_PDFFiles;
                            break;
                        case 1:
                            result = Strings.Outlook_Settings_EmailsTo_PDFPackage;
                            break;
                        case 2:
                            result = Strings.Outlook_Settings_EmailsTo_Portfolio;
                            break;
                    }
                }
                else if (control.Id.EndsWith("General_Settings_TargetPath_ComboBox"))
                {
                    switch (index)
                    {
                        case 0:
                            result = mapStrings["General_Settings_TargetPath_SystemFolder"];
                            break;
                        case 1:
                            result = mapStrings["General_Settings_TargetPath_SpecificFolder"];
                            break;
                        case 2:
                            result = mapStrings["General_Settings_TargetPath_RecentFolder"];
                            break;
                    }
                }

            }
            catch (_Exception ex)
            {
                string errMsg = string.Format("{0}{1}{1}{2}", Strings.Msg_Error_ErrorOccured, Environment.NewLine, ex.Message);
                Logger.Log(Level.Error, "Exception: {0}", ex.ToString());
            }
            return result;
        }

        /// <summary>
        /// This event is a nested attribute of the dropDown, ComboBox, and box control. 
        /// It is received in conjunction with the updateText property.
        /// It fires during each paint event to get the values for the item ids in the specified control 
        /// and renders each item with the getItemLabel and getItemImage callbacks.
        /// </summary>
        /// <param name="control">Returns an IRibbonControl that represents the containing control for the items 
        /// in the drop-down, box, or combo-box controls.</param>
        /// <param name="index">Returns an int that is the zero-based position of the item in the container.</param>
        /// <returns>Returns a string that is the value of the item's id.</returns>
        public override string GetItemID(NetOffice.OfficeApi.IRibbonControl control, int index)
        {
            string result = string.Empty;
            try
            {
                if (control.Id.EndsWith("Outlook_Settings_EmailsTo_ComboBox"))
                {
                    // The item id is the control name followed by the index. For example, index 2
                    // gives "Outlook_Settings_EmailsTo_ComboBox2", which is the form
                    // GetSelectedItemID produces.
                    result = "Outlook_Settings_EmailsTo_ComboBox" + index;
                }
                else
                {
                    result = base.GetItemID(control, index);
                }
            }
            catch (_Exception ex)
            {
                string errMsg = string.Format("{0}{1}{1}{2}", Strings.Msg_Error_ErrorOccured, Environment.NewLine, ex.Message);
                Logger.Log(Level.Error, "Exception: {0}", ex.ToString());
            }
            return result;
        }

        public override string GetSelectedItemID(NetOffice.OfficeApi.IRibbonControl control)
        {
            try
            {
                // Uses the numeric value of GroupingPDF, formatted with the invariant culture so
                // the digits do not depend on the user's culture. A value of 1 selects the item
                // with index 1. It is computed before the id check, so an exception reading the
                // settings also affects the base-class path.
                string selected = ((int)this.AddinManager.SettingsCreatePDF.GroupingPDF).ToString(CultureInfo.InvariantCulture);
                if (control.Id.EndsWith("Outlook_Settings_EmailsTo_ComboBox"))
                {
                    return "Outlook_Settings_EmailsTo_ComboBox" + selected;
                }

                selected = base.GetSelectedItemID(control);
                return selected;
            }
            catch (_Exception ex)
            {
                string errMsg = string.Format("{0}{1}{1}{2}", Strings.Msg_Error_ErrorOccured, Environment.NewLine, ex.Message);
                Logger.Log(Level.Error, "Exception: {0}", ex.ToString());
                return string.Empty;
            }
        }

        /// <summary>
        /// Enables the Outlook buttons according to the current state. Unlisted ids, and any
        /// exception, leave the control enabled.
        /// </summary>
        public override bool GetEnabled(NetOffice.OfficeApi.IRibbonControl control)
        {
            try
            {
                switch (control.Id)
                {
                    case "SplitButton_CreatePDF":
                        return true;
                    case "Button_CreatePDFFromEmail":
                        return (this.AddinManager as AddinManagerOutlook).ActiveDocumentExists();
                    case "Button_CreatePDFFromFolder":
                        {
                            // The folder button is enabled only while the explorer is the active
                            // window.
                            bool enabled = IsActiveExplorerInFocus();
                            return enabled;
                        }
                    case "Button_CreatePDFFromTextSelected":
                        return (ResultIsSelectedText.ExistsSelection == (this.AddinManager as AddinManagerOutlook).IsActiveMailItemTextSelected());
                    case "Button_CreatePDFFromAttachments":
                    case "ContextMenuMultipleItemsCreatePDFFromAttachments":
                    case "ContextMenuMailItemCreatePDFFromAttachments":
                        return (this.AddinManager as AddinManagerOutlook).IsExistsAttachments();
                    case "Outlook_Settings_EmailsTo_ComboBox":
                        // The grouping combo box is enabled only when more than one item is
                        // selected in the explorer.
                        return this.GetEnabledMultipleEmail();
                    default:
                        break;
                }
            }
            catch (_Exception ex)
            {
                string errMsg = string.Format("{0}{1}{1}{2}", Strings.Msg_Error_ErrorOccured, Environment.NewLine, ex.Message);
                Logger.Log(Level.Error, "Exception: {0}", ex.ToString());
            }

            return true;
        }

        /// <summary>
        /// Works out the context type: inspector, explorer or composed mail. An inspector context
        /// is also wrapped here through WrapInspector. Visibility is then chosen per id. Ids not
        /// listed use the base class, and an exception makes the control visible.
        /// </summary>
        public override bool GetVisible(NetOffice.OfficeApi.IRibbonControl control)
        {
            Logger.LogStack(Level.Info, control);

            try
            {
                //open mail?
                string typeName = ComHelper.GetTypeName(control.Context);
                Logger.Log(Level.Info, "typeName:= {0}", typeName);

                bool isComposedEmail = false;
                bool isInspector = false;
                bool isExplorer = false;
                if (typeName.Equals("_Inspector"))
                {
                    isInspector = true;
                    NetOffice.OutlookApi._Inspector inspector = new NetOffice.OutlookApi.Inspector(null, control.Context);
                    if (null != inspector)
                    {
                        isComposedEmail = IsComposedEmail(inspector);
                        WrapInspector(inspector);
                    }
                }

                if (typeName.Equals("_Explorer"))
                {
                    isExplorer = true;
                }

                switch (control.Id)
                {
                    case "Button_AttachFileAsPDF":
                        // Visible only in an inspector showing an unsent mail. For example, a
                        // reply being written shows it, while a received mail opened for reading
                        // hides it.
                        return (isInspector && isComposedEmail) ? true : false;
                    case "WelvitorTab":
                        if (isExplorer)
                            return true;
                        return isInspector;
                    case "SplitButton_CreatePDF":
                        // Hidden in compose windows and shown everywhere else, explorer included,
                        // since isComposedEmail is false there.
                        return !isComposedEmail;
                    case "Button_CreatePDFFromFolder":
                        // The folder button is always hidden in this UI.
                        return false;
                    case "Button_CreatePDFFromTextSelected":
                        // Always visible in inspectors. Elsewhere it is visible only while
                        // creation from selected text is not disabled.
                        return isInspector || false == bDisabledCreationFromSelectedText;
                    case "ContextMenuFolderCreatePDFFromFolder":
                    case "ContextMenuMailItemCreatePDFFromEmail":
                    case "ContextMenuMailItemCreatePDFFromAttachments":
                    case "ContextMenuMultipleItemsCreatePDFFromEmail":
                    case "ContextMenuMultipleItemsCreatePDFFromAttachments":
                        // The context-menu entries are shown only from OV2010 on. For lower
                        // versions DowngradeRibbonXmlTo2007 strips the context menu section.
                        return ((int)ApplicationVersion >= (int)OfficeVersion.OV2010); 
                    default:
                        return base.GetVisible(control);
                }
            }
            catch (_Exception ex)
            {
                string errMsg = string.Format("{0}{1}{1}{2}", Strings.Msg_Error_ErrorOccured, Environment.NewLine, ex.Message);
                Logger.Log(Level.Error, "Exception: {0}", ex.ToString());
            }

            return true;
        }

        /// <summary>
        /// True when the active window, compared with ==, is the active explorer. MailInspector and
        /// GetEnabled use it to choose between the explorer selection and the focused inspector.
        /// </summary>
        public bool IsActiveExplorerInFocus()
        {
            return this.OutlookApplication.ActiveExplorer() == this.OutlookApplication.ActiveWindow();
        }
        
        /// <summary>
        /// True only when an explorer exists and more than one item is selected. One selected item
        /// gives false, and so does any exception.
        /// </summary>
        public bool GetEnabledMultipleEmail()
        {
            try
            {
                return (null != this.ActiveExplorer && this.ActiveExplorer.Selection.Count > 1);
            }
            catch
            {
            }

            return false;
        }
        #endregion

        /// <summary>
        /// Fills the base map first, then adds or overwrites the Outlook keys. The context-menu
        /// labels are the create-PDF text, a space, and the source text. GetLabel, GetSupertip and
        /// GetItemLabel look these keys up.
        /// </summary>
        protected override void FillStringMap()
        {
            Logger.LogStack(Level.Info);

            base.FillStringMap();
            this.mapStrings["SplitButton_CreatePDF"] = Strings.Button_SplitButtonCreatePDF;
            this.mapStrings["SplitButton_CreatePDF_Description"] = Strings.Button_SplitButtonCreatePDF_Description;
            this.mapStrings["Button_CreatePDF"] = Strings.Button_CreatePDF;
            this.mapStrings["Button_CreatePDF_Description"] = Strings.Button_CreatePDF_Description;

            this.mapStrings["Button_CreatePDFFromEmail"] = Strings.Button_CreatePDFFromEmail;
            this.mapStrings["Button_CreatePDFFromEmailSelected"] = Strings.Button_CreatePDFFromEmailSelected;
            this.mapStrings["ContextMenuMultipleItemsCreatePDFFromEmail"] = Strings.Button_CreatePDF + " " + Strings.Button_CreatePDFFromEmailSelected;
            this.mapStrings["ContextMenuMailItemCreatePDFFromEmail"] = Strings.Button_CreatePDF + " " + Strings.Button_CreatePDFFromEmail;

            this.mapStrings["Button_CreatePDFFromFolder"] = Strings.Button_CreatePDFFromFolder;
            this.mapStrings["Button_CreatePDFFromFolderSelected"] = Strings.Button_CreatePDFFromFolderSelected;
            this.mapStrings["ContextMenuFolderCreatePDFFromFolder"] = Strings.Button_CreatePDF + " " + Strings.Button_CreatePDFFromFolder;

            this.mapStrings["Button_CreatePDFFromTextSelected"] = Strings.Button_CreatePDFFromTextSelected;

            this.mapStrings["Button_CreatePDFFromAttachments"] = Strings.Button_CreatePDFFromAttachments;
            this.mapStrings["Button_CreatePDFFromAttachmentsSelected"] = Strings.Button_CreatePDFFromAttachmentsSelected;
            this.mapStrings["ContextMenuMultipleItemsCreatePDFFromAttachments"] = Strings.Button_CreatePDF + " " + Strings.Button_CreatePDFFromAttachmentsSelected;
            this.mapStrings["ContextMenuMailItemCreatePDFFromAttachments"] = Strings.Button_CreatePDF + " " + Strings.Button_CreatePDFFromAttachments;
            this.mapStrings["ContextMenuAttachmentsCreatePDFFromAttachments"] = Strings.Button_CreatePDFFromSelectedAttachments;
            this.mapStrings["ContextMenuTextCreatePDFFromSelectedText"] = Strings.Button_CreatePDF + " " + Strings.Button_CreatePDFFromTextSelected;
            
            this.mapStrings["Button_AttachFileAsPDF"] = Strings.Button_AttachFileAsPDF;
            this.mapStrings["Button_AttachFileAsPDF_Description"] = Strings.Button_AttachFileAsPDF_Description;
            this.mapStrings["Outlook_Settings_Group"] = Strings.Outlook_Settings_Group;
            this.mapStrings["Office_Settings_Links_CheckBox"] = Strings.Office_Settings_Links_CheckBox;
            this.mapStrings["Office_Settings_Links_CheckBox_Description"] = Strings.Office_Settings_Links_CheckBox_Description;
            this.mapStrings["Outlook_Settings_Attachments_CheckBox"] = Strings.Outlook_Settings_Attachments_CheckBox;
            this.mapStrings["Outlook_Settings_EmailsTo_ComboBox"] = Strings.Outlook_Settings_EmailsTo_ComboBox;
            this.mapStrings["Outlook_Settings_EmailsTo_PDFPackage"] = Strings.Outlook_Settings_EmailsTo_PDFPackage;
            this.mapStrings["Outlook_Settings_EmailsTo_PDFFiles"] = Strings.Outlook_Settings_EmailsTo_PDFFiles;
            this.mapStrings["Outlook_Settings_EmailsTo_Portfolio"] = Strings.Outlook_Settings_EmailsTo_Portfolio;
            Logger.Log(Level.Info, "FillStringMap completed");
        }

        /// <summary>
        /// Only defers to the base class.
        /// </summary>
        protected override void StartUpApp()
        {
            base.StartUpApp();
        }

        /// <summary>
        /// Calls base cleanup, then releases the add-in manager and the cached COM objects. The
        /// editor documents and the mail inspector are disposed before ActiveExplorer and
        /// OutlookApplication, from which they were obtained. Any exception is shown in a message
        /// box and logged.
        /// </summary>
        protected override void CloseApp()
        {
            Logger.LogStack(Level.Info);

            try
            {
                base.CloseApp();

                (this.AddinManager as AddinManagerOutlook).Release();
                // The editor documents are set to null after disposal, so a later CloseApp call
                // skips them.
                if (null != this.wordEditorDoc)
                {
                    this.wordEditorDoc.Dispose();
                    this.wordEditorDoc = null;
                }
                if (null != this.htmlEditorDoc)
                {
                    this.htmlEditorDoc.Dispose();
                    this.htmlEditorDoc = null;
                }
                if (null != this.mailForHandlers)
                {
                    this.mailForHandlers.Delete();
                    this.mailForHandlers = null;
                }
                if (null != this.mailInspector)
                {
                    this.mailInspector.Dispose(true);
                }
                // Reading ActiveExplorer goes through the lazy property.
                if (null != this.ActiveExplorer)
                {
                    this.ActiveExplorer.Dispose(true);
                }
                if (null != this.OutlookApplication)
                {
                    this.OutlookApplication.Dispose(true);
                }

                this.contextMenu = null;

            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("{0}{1}{1}{2}", Strings.Msg_Error_ErrorOccured, Environment.NewLine, ex.Message), Strings.AddinFriendlyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logger.Log(Level.Error, "Exception: {0}", ex.ToString());
            }
        }

        /// <summary>
        /// Disposes the cached mail inspector and releases its underlying COM object, then sets the
        /// field to null. Errors from Dispose are only logged. Afterwards it collects, waits for
        /// finalizers and collects again, so objects freed by those finalizers are also reclaimed.
        /// </summary>
        private void DisposeObjects()
        {
            try
            {
                if (null != mailInspector)
                {
                    mailInspector.Dispose(true);
                }
            }
            catch (_Exception e)
            {
                Logger.Log(Level.Error, e.Message + "     " + e.InnerException);
            }
            finally
            {
                if (null != mailInspector && null != MailInspector.UnderlyingObject)
                {
                    Marshal.ReleaseComObject(MailInspector.UnderlyingObject);
                }

                mailInspector = null;

            }

            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }

        /// <summary>
        /// Outlook 2007 doesn't understand the newer customUI schema (introduced in Office 2010),
        /// so if the Outlook version is 2007 or below it will fail at loading the ribbon panel. As a workaround,
        /// the Ribbon XML is switched to the older namespace and its context menu part is removed.
        /// </summary>
        private string DowngradeRibbonXmlTo2007(string ribbonXml)
        {
            Logger.LogStack(Level.Info, ribbonXml);

            // switch to the older namespace
            ribbonXml = ribbonXml.Replace(Office2010AndAboveSchema, Office2007AndBelowSchema);

            // remove all statements referring to context menus, since apparently Office 2007 doesn't support both contextMenus and contextMenu elements
            return ribbonXml.Split(new string[] { "<contextMenus>" }, StringSplitOptions.RemoveEmptyEntries)[0] + "</customUI>";
        }

        #region RegisterFunctions
        /// <summary>
        /// Called by the .NET COM registration tools when the assembly is registered. The body is
        /// empty, so only the default class registration built from the Guid and ProgId attributes
        /// takes place.
        /// </summary>
        [ComRegisterFunction()]
        public static void RegisterFunction(Type type)
        {
        }

        /// <summary>
        /// Called when the assembly is unregistered. The body is empty, so only the default class
        /// registration entries are removed.
        /// </summary>
        [ComUnregisterFunction()]
        public static void UnregisterFunction(Type type)
        {
        }
        #endregion
    }
}
