/*
 * Abstract base for an Office add-in connector that answers the host's ribbon callbacks and keeps
 * the add-in's PDF settings in step with the ribbon controls. FillStringMap fills mapStrings with
 * display text keyed by control id, and GetLabel, GetScreentip, GetSupertip and GetItemLabel read
 * from it. Checkbox and drop-down callbacks write into AddinManager.SettingsCreatePDF, GetPressed
 * and GetSelectedItemID read those values back, and CheckBoxAction uses the IRibbonUI stored by
 * OnLoadRibbon to refresh a control. AddinManager and ApplicationVersion must be set and
 * FillStringMap run before the callbacks are used. Callback failures are logged and turned into a
 * fallback value; only OnAction, CloseApp and StartUpApp show the user a message box.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Security.Permissions;
using System.Windows.Forms;
using NetOffice.OfficeApi.Enums;
using NetOffice;
using NetOffice.OfficeApi;
using Welvitor.OfficeAddin.Net.Common.Utils;
using Welvitor.OfficeAddin.Net.AddinManager;
using Welvitor.OfficeAddin.Net.Common;
using Welvitor.OfficeAddin.Net.Utils;
using Welvitor.OfficeAddin.Net.Wrappers;
using Welvitor.OfficeAddin.Net.Common.PDFSettings;
using stdole;

namespace Welvitor.OfficeAddin.Net.Connect
{
    /// <remarks/>
    public abstract class ConnectBase
    {
        /// <summary>
        /// Maps a ribbon control id to its display text, for example "Button_Advanced" to its label
        /// and "Button_Advanced_Description" to its supertip. It stays null until FillStringMap
        /// runs. Lookups through the indexer throw KeyNotFoundException for an unknown id, and the
        /// callbacks catch that and return an empty string.
        /// </summary>
        protected Dictionary<string, string> mapStrings;
        /// <summary>
        /// Starts as Unknown and is read by FillStringMap and InitOfficeSettings, so a subclass
        /// must set ApplicationVersion before calling either of them, or the version-specific
        /// branches are skipped.
        /// </summary>
        private OfficeVersion applicationVersion = OfficeVersion.Unknown;
        public bool Is64BitProcess
        {
            // IntPtr.Size is 8 in a 64-bit process and 4 in a 32-bit one.
            get { return IntPtr.Size == 8; }
        }

        /// <summary>
        /// No member here checks this for null. Every settings callback dereferences it, so it must
        /// be assigned before the ribbon starts calling in; InitOfficeSettings also uses it without
        /// any exception handling.
        /// </summary>
        public AddinManagerBase AddinManager
        {
            get;
            set;
        }

        /// <remarks/>
        public IRibbonUI RibbonUi
        {
            // Assigned only by OnLoadRibbon; until then it is null.
            get;
            private set;
        }


        /// <remarks/>
        public OfficeVersion ApplicationVersion
        {
            get
            {
                return this.applicationVersion;
            }
            // Protected so that only the host-specific subclass can record which Office version it
            // is running in.
            protected set
            {
                this.applicationVersion = value;
            }
        }

        /// <remarks/>
        public void InitExternalAddinObject(Object AddInInstance, ConnectBase Connect)
        {
           // Logs the call and its arguments before the late-bound call, which can throw.
           Logger.LogStack(Level.INFO,AddInInstance,Connect);
            // Uses late binding to set the "Object" property of the host's add-in instance to a
            // new OfficeAddinUtilities wrapping Connect. Code that reads that property on the
            // add-in then reaches this wrapper. Failures of the reflection call are not caught
            // here and go to the caller.
            AddInInstance.GetType().InvokeMember("Object",
                System.Reflection.BindingFlags.SetProperty,
                null,
                AddInInstance,
                new Object[] { new OfficeAddinUtilities(Connect) });
        }

        /// <remarks/>
        public static void RegisterFunction(Type type, String addinOfficeRegistryKey, String prodId)
        {
        }

        /// <remarks/>
        public static void UnregisterFunction(Type type, String addinOfficeRegistryKey, String prodId)
        {
        }

        /// <remarks/>
        public static long S_OK = 0;
        public static long S_FALSE = 1;
        public static long E_FAIL = -2147352567;


        #region COMAddIn

        /// <remarks/>
       [PermissionSet(SecurityAction.LinkDemand, XML = "<PermissionSet class=\"System.Security.PermissionSet\"\r\nversion=\"1\">\r\n<IPermission class=\"System.Security.Permissions.FileIOPermission, mscorlib, Version=1.0.3300.0, Culture=neutral, PublicKeyToken=b77a5c561934e089\"\r\nversion=\"1\"\r\nPathDiscovery=\"c:\" />\r\n</PermissionSet>\r\n")]
        public bool Suppress64BitHostApplication()
        {
            // Returns false on every call. It is not virtual, so subclasses cannot change the
            // answer.
            return false;
        }

        #endregion


        #region ICustomUI

        /// <remarks/>
        [PermissionSet(SecurityAction.LinkDemand, XML = "<PermissionSet class=\"System.Security.PermissionSet\"\r\nversion=\"1\">\r\n<IPermission class=\"System.Security.Permissions.FileIOPermission, mscorlib, Version=1.0.3300.0, Culture=neutral, PublicKeyToken=b77a5c561934e089\"\r\nversion=\"1\"\r\nPathDiscovery=\"c:\" />\r\n</PermissionSet>\r\n")]
        public virtual void OnAction(IRibbonControl control)
        {
            // Every ribbon button click is logged with its control before dispatch.
            Logger.LogStack(Level.INFO, control);
            try
            {
                // Only "Button_Advanced" is handled here. Any other id does nothing unless a
                // subclass overrides the method.
                switch (control.Id)
                {
                    case "Button_Advanced":
                        AddinManager.ShowAdvancedSettingsDialog();
                        break;
                }

            }
            catch (Exception exception)
            {
                // The format puts the generic error text, a blank line, then the exception
                // message. For example, "Error occurred" and "Access denied" become "Error
                // occurred", an empty line, "Access denied". The dialog is titled with the
                // add-in's friendly name.
                MessageBox.Show(string.Format("{0}{1}{1}{2}", Welvitor.OfficeAddin.Net.UI.Properties.Strings.Msg_Error_ErrorOccured, Environment.NewLine, exception.Message), Welvitor.OfficeAddin.Net.UI.Properties.Strings.AddinFriendlyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logger.Log(Level.ERROR, "Exception: {0}", exception.ToString());
            }
        }


        /// <remarks/>
        [PermissionSet(SecurityAction.LinkDemand, XML = "<PermissionSet class=\"System.Security.PermissionSet\"\r\nversion=\"1\">\r\n<IPermission class=\"System.Security.Permissions.FileIOPermission, mscorlib, Version=1.0.3300.0, Culture=neutral, PublicKeyToken=b77a5c561934e089\"\r\nversion=\"1\"\r\nPathDiscovery=\"c:\" />\r\n</PermissionSet>\r\n")]
        public virtual void CheckBoxAction(IRibbonControl control, bool pressed)
        {
            // The ids in this switch must stay the same as those in GetPressed. Otherwise a click
            // would store a value that the ribbon never reads back, or the reverse.
            try
            {
                switch (control.Id)
                {
                    case "Creation_Secure_CheckBox":
                        AddinManager.SettingsCreatePDF.CreationSecure = pressed;
                        break;
                    case "Creation_PDFA_CheckBox":
                        AddinManager.SettingsCreatePDF.CreationPDFA = pressed;
                        break;
                    case "General_Settings_Open_CheckBox":
                        AddinManager.SettingsCreatePDF.OpenPDFFileAfterCreation = pressed;
                        break;
                    case "General_Settings_Prompt_CheckBox":
                        AddinManager.SettingsCreatePDF.PromptForFilename = pressed;
                        break;
                    case "General_Settings_Summary_CheckBox":
                        AddinManager.SettingsCreatePDF.ConvertDocumentSummary = pressed;
                        break;
                }
                // Invalidating the control makes the ribbon call GetPressed again, so the checkbox
                // shows the stored value. This runs for unknown ids as well. If OnLoadRibbon has
                // not run yet, this line throws after the setting has already been changed, and
                // the catch below only logs it.
                this.RibbonUi.InvalidateControl(control.Id);
            }
            catch (Exception exception)
            {
                String message = string.Format("{0}{1}{1}{2}", Welvitor.OfficeAddin.Net.UI.Properties.Strings.Msg_Error_ErrorOccured, Environment.NewLine, exception.Message);
                // Failures are only logged here; unlike OnAction, the user sees no dialog.
                Logger.Log(Level.ERROR, "Exception: {0}", exception.ToString());
            }
        }


        /// <remarks/>
        [PermissionSet(SecurityAction.LinkDemand, XML = "<PermissionSet class=\"System.Security.PermissionSet\"\r\nversion=\"1\">\r\n<IPermission class=\"System.Security.Permissions.FileIOPermission, mscorlib, Version=1.0.3300.0, Culture=neutral, PublicKeyToken=b77a5c561934e089\"\r\nversion=\"1\"\r\nPathDiscovery=\"c:\" />\r\n</PermissionSet>\r\n")]
        public virtual bool GetPressed(IRibbonControl control)
        {
            // Reads the same five settings that CheckBoxAction writes, keyed by the same control
            // ids.
            try
            {
                switch (control.Id)
                {
                    case "Creation_Secure_CheckBox":
                        return AddinManager.SettingsCreatePDF.CreationSecure;
                    case "Creation_PDFA_CheckBox":
                        return AddinManager.SettingsCreatePDF.CreationPDFA;
                    case "General_Settings_Open_CheckBox":
                        return AddinManager.SettingsCreatePDF.OpenPDFFileAfterCreation;
                    case "General_Settings_Prompt_CheckBox":
                        return AddinManager.SettingsCreatePDF.PromptForFilename;
                    case "General_Settings_Summary_CheckBox":
                        return AddinManager.SettingsCreatePDF.ConvertDocumentSummary;
                }
            }
            catch (Exception exception)
            {
                String message = string.Format("{0}{1}{1}{2}", Welvitor.OfficeAddin.Net.UI.Properties.Strings.Msg_Error_ErrorOccured, Environment.NewLine, exception.Message);
                Logger.Log(Level.ERROR, "Exception: {0}", exception.ToString());
            }
            // Reached for an unknown id or after an exception, so such checkboxes show as
            // unchecked.
            return false;
        }

        public virtual bool GetPossibleDataSource(Welvitor.OfficeAddin.Net.Common.Enums.PDFDataSource currentDataSource)
        {
            // The base class reports false for every data source; subclasses override this to
            // allow some sources.
            return false;
        }

        /// <remarks/>
        [PermissionSet(SecurityAction.LinkDemand, XML = "<PermissionSet class=\"System.Security.PermissionSet\"\r\nversion=\"1\">\r\n<IPermission class=\"System.Security.Permissions.FileIOPermission, mscorlib, Version=1.0.3300.0, Culture=neutral, PublicKeyToken=b77a5c561934e089\"\r\nversion=\"1\"\r\nPathDiscovery=\"c:\" />\r\n</PermissionSet>\r\n")]
        public virtual void DropDownAction(IRibbonControl control, string selectedId, int selectedIndex)
        {
            try
            {
                // EndsWith lets prefixed ids match as well, such as a host-specific prefix placed
                // before "General_Settings_TargetPath_ComboBox". GetItemCount, GetItemLabel,
                // GetItemID and GetSelectedItemID use the same test.
                if (control.Id.EndsWith("General_Settings_TargetPath_ComboBox"))
                {
                    // The selected index is cast straight to the enum with no range check. The
                    // item order in GetItemLabel therefore has to match the enum's numeric values,
                    // and GetSelectedItemID relies on the same mapping when it turns the stored
                    // value back into an item id.
                    AddinManager.SettingsCreatePDF.TargetFolderType = (Welvitor.PdfCommon.Net.Enums.Creator.PDFTargetFolderType)selectedIndex;
                }
            }
            catch (Exception exception)
            {
                String message = string.Format("{0}{1}{1}{2}", Welvitor.OfficeAddin.Net.UI.Properties.Strings.Msg_Error_ErrorOccured, Environment.NewLine, exception.Message);
                Logger.Log(Level.ERROR, "Exception: {0}", exception.ToString());
            }
        }

        /// <remarks/>
        [PermissionSet(SecurityAction.LinkDemand, XML = "<PermissionSet class=\"System.Security.PermissionSet\"\r\nversion=\"1\">\r\n<IPermission class=\"System.Security.Permissions.FileIOPermission, mscorlib, Version=1.0.3300.0, Culture=neutral, PublicKeyToken=b77a5c561934e089\"\r\nversion=\"1\"\r\nPathDiscovery=\"c:\" />\r\n</PermissionSet>\r\n")]
        public virtual Bitmap UpdateImage(IRibbonControl control)
        {
            try
            {
                // The same image name is used for every control, whatever its id.
                String imageName = "create_pdf_from_email.png";
                // The resource path becomes ".UIResources.Ribbon.create_pdf_from_email.png". If it
                // cannot be read, the catch returns null.
                return Welvitor.OfficeAddin.Net.Utils.ImageUtilities.ReadBitmap(".UIResources.Ribbon." + imageName);
            }
            catch (Exception exception)
            {
                String message = string.Format("{0}{1}{1}{2}", Welvitor.OfficeAddin.Net.UI.Properties.Strings.Msg_Error_ErrorOccured, Environment.NewLine, exception.Message);
                Logger.Log(Level.ERROR, "Exception: {0}", exception.ToString());
                return null;

            }
        }


        /// <remarks/>
        [PermissionSet(SecurityAction.LinkDemand, XML = "<PermissionSet class=\"System.Security.PermissionSet\"\r\nversion=\"1\">\r\n<IPermission class=\"System.Security.Permissions.FileIOPermission, mscorlib, Version=1.0.3300.0, Culture=neutral, PublicKeyToken=b77a5c561934e089\"\r\nversion=\"1\"\r\nPathDiscovery=\"c:\" />\r\n</PermissionSet>\r\n")]
        public IPictureDisp GetImage( String imageName)
        {
            try
            {

                // Names that begin with "context" are loaded from the context-menu resource folder
                // and all others from the ribbon folder. For example, "context_x.png" resolves to
                // ".UIResources.ContextMenu.context_x.png". A null imageName throws here, and the
                // outer catch turns that into null.
                String imagePath =
                    imageName.StartsWith("context")
                        ? ".UIResources.ContextMenu."
                        : ".UIResources.Ribbon.";

                IPictureDisp pictureDisp = null;
                // The inner try catches failures while reading or converting the bitmap and leaves
                // pictureDisp null, so the caller gets null rather than an exception.
                try
                {
                    pictureDisp =
                        Welvitor.OfficeAddin.Net.Utils.ImageUtilities.ImageToPictureDisp(
                            Welvitor.OfficeAddin.Net.Utils.ImageUtilities.ReadBitmap(imagePath + imageName));
                }
                catch (Exception exception)
                {
                    String message = string.Format("{0}{1}{1}{2}",
                           Welvitor.OfficeAddin.Net.UI.Properties.Strings.Msg_Error_ErrorOccured, Environment.NewLine,
                           exception.Message);
                    Logger.Log(Level.ERROR, "Exception: {0}", exception.ToString());
                }

                return pictureDisp;
            }
            catch (Exception exception)
            {
                String message = string.Format("{0}{1}{1}{2}",
                     Welvitor.OfficeAddin.Net.UI.Properties.Strings.Msg_Error_ErrorOccured, Environment.NewLine,
                     exception.Message);
                Logger.Log(Level.ERROR, "Exception: {0}", exception.ToString());
                return null;
            }

        }

        /// <remarks/>
        [PermissionSet(SecurityAction.LinkDemand, XML = "<PermissionSet class=\"System.Security.PermissionSet\"\r\nversion=\"1\">\r\n<IPermission class=\"System.Security.Permissions.FileIOPermission, mscorlib, Version=1.0.3300.0, Culture=neutral, PublicKeyToken=b77a5c561934e089\"\r\nversion=\"1\"\r\nPathDiscovery=\"c:\" />\r\n</PermissionSet>\r\n")]
        public virtual string GetLabel(IRibbonControl control)
        {
            try
            {
                string controlId;
                // The tab label is the only one that can be overridden. A tab name stored for the
                // current host replaces the default text.
                if (control.Id == "WelvitorTab")
                {
                    string strRibbonTabName = "";
                    // The host is chosen by the runtime type of this object, and each host passes
                    // its own registry key. A subclass not listed here keeps the empty name and
                    // falls back to the default.
                    if (this is ConnectOutlook)
                    {
                        strRibbonTabName = WelvitorAppData.GetRibbonTabName(WelvitorAppData.OutlookRegKey);
                    }
                    else if (this is ConnectWord)
                    {
                        strRibbonTabName = WelvitorAppData.GetRibbonTabName(WelvitorAppData.WordRegKey);
                    }
                    else if (this is ConnectExcel)
                    {
                        strRibbonTabName = WelvitorAppData.GetRibbonTabName(WelvitorAppData.ExcelRegKey);
                    }
                    else if (this is ConnectPowerPoint)
                    {
                        strRibbonTabName = WelvitorAppData.GetRibbonTabName(WelvitorAppData.PowerPointRegKey);
                    }

                    controlId = "WelvitorTab";
                    // A null or empty configured name falls back to mapStrings["WelvitorTab"].
                    // FillStringMap upper-cases that value when running under Office 2013.
                    if (!String.IsNullOrEmpty(strRibbonTabName))
                    {
                        return strRibbonTabName;
                    }
                    else
                    {
                        return this.mapStrings[controlId];
                    }
                }
                else
                {
                    // Every other control id must be a key in mapStrings. A missing key throws, is
                    // caught below, and the label comes back empty.
                    controlId = control.Id;
                    return this.mapStrings[controlId];
                }
            }
            catch (Exception exception)
            {
                String message = string.Format("{0}{1}{1}{2}", Welvitor.OfficeAddin.Net.UI.Properties.Strings.Msg_Error_ErrorOccured, Environment.NewLine, exception.Message);
                Logger.Log(Level.ERROR, "Exception: {0}", exception.ToString());
            }
            return string.Empty;
        }


        /// <remarks/>
        [PermissionSet(SecurityAction.LinkDemand, XML = "<PermissionSet class=\"System.Security.PermissionSet\"\r\nversion=\"1\">\r\n<IPermission class=\"System.Security.Permissions.FileIOPermission, mscorlib, Version=1.0.3300.0, Culture=neutral, PublicKeyToken=b77a5c561934e089\"\r\nversion=\"1\"\r\nPathDiscovery=\"c:\" />\r\n</PermissionSet>\r\n")]
        public virtual string GetScreentip(IRibbonControl control)
        {
            try
            {
                // Uses the same text as the control's label, but without the tab-name override
                // that GetLabel applies. A missing key gives an empty screentip.
                return this.mapStrings[control.Id];
            }
            catch (Exception exception)
            {
                String message = string.Format("{0}{1}{1}{2}", Welvitor.OfficeAddin.Net.UI.Properties.Strings.Msg_Error_ErrorOccured, Environment.NewLine, exception.Message);
                Logger.Log(Level.ERROR, "Exception: {0}", exception.ToString());
            }
            return string.Empty;
        }


        /// <remarks/>
        [PermissionSet(SecurityAction.LinkDemand, XML = "<PermissionSet class=\"System.Security.PermissionSet\"\r\nversion=\"1\">\r\n<IPermission class=\"System.Security.Permissions.FileIOPermission, mscorlib, Version=1.0.3300.0, Culture=neutral, PublicKeyToken=b77a5c561934e089\"\r\nversion=\"1\"\r\nPathDiscovery=\"c:\" />\r\n</PermissionSet>\r\n")]
        public virtual string GetSupertip(IRibbonControl control)
        {
            try
            {
                // The supertip key is the control id plus "_Description". For example,
                // "Button_Advanced" looks up "Button_Advanced_Description". FillStringMap adds
                // keys following this pattern.
                String supertipIdParam = string.Format("{0}_Description", control.Id);
                // ContainsKey avoids the exception path, so controls without a description are not
                // logged as errors.
                String supertip = mapStrings.ContainsKey(supertipIdParam) ? mapStrings[supertipIdParam] : string.Empty;
                // A space is always appended. A control without a description therefore gets " "
                // rather than an empty string, and a found text gets a trailing space.
                return supertip + " ";
            }
            catch (Exception exception)
            {
                String message = string.Format("{0}{1}{1}{2}", Welvitor.OfficeAddin.Net.UI.Properties.Strings.Msg_Error_ErrorOccured, Environment.NewLine, exception.Message);
                Logger.Log(Level.ERROR, "Exception: {0}", exception.ToString());
            }
            return string.Empty;
        }


        /// <remarks/>
        [PermissionSet(SecurityAction.LinkDemand, XML = "<PermissionSet class=\"System.Security.PermissionSet\"\r\nversion=\"1\">\r\n<IPermission class=\"System.Security.Permissions.FileIOPermission, mscorlib, Version=1.0.3300.0, Culture=neutral, PublicKeyToken=b77a5c561934e089\"\r\nversion=\"1\"\r\nPathDiscovery=\"c:\" />\r\n</PermissionSet>\r\n")]
        public virtual int GetItemCount(IRibbonControl control)
        {
            int itemCount = 0;
            try
            {
                if (control.Id.EndsWith("General_Settings_TargetPath_ComboBox"))
                {
                    // The count of 4 matches the four cases in GetItemLabel, and both must change
                    // together. Every other control reports no items.
                    itemCount = 4;
                }
            }
            catch (Exception exception)
            {
                String message = string.Format("{0}{1}{1}{2}", Welvitor.OfficeAddin.Net.UI.Properties.Strings.Msg_Error_ErrorOccured, Environment.NewLine, exception.Message);
                Logger.Log(Level.ERROR, "Exception: {0}", exception.ToString());
            }
            return itemCount;
        }


        /// <remarks/>
        [PermissionSet(SecurityAction.LinkDemand, XML = "<PermissionSet class=\"System.Security.PermissionSet\"\r\nversion=\"1\">\r\n<IPermission class=\"System.Security.Permissions.FileIOPermission, mscorlib, Version=1.0.3300.0, Culture=neutral, PublicKeyToken=b77a5c561934e089\"\r\nversion=\"1\"\r\nPathDiscovery=\"c:\" />\r\n</PermissionSet>\r\n")]
        public virtual string GetItemLabel(IRibbonControl control, int index)
        {
            string itemLabel = string.Empty;
            try
            {
                if (control.Id.EndsWith("General_Settings_TargetPath_ComboBox"))
                {
                    // An index outside 0 to 3 matches no case and yields an empty label. The order
                    // here is the order the ribbon shows and the index DropDownAction receives.
                    switch (index)
                    {
                        case 0:
                            itemLabel = mapStrings["General_Settings_TargetPath_SystemFolder"];
                            break;
                        case 1:
                            itemLabel = mapStrings["General_Settings_TargetPath_SpecificFolder"];
                            break;
                        case 2:
                            itemLabel = mapStrings["General_Settings_TargetPath_RecentFolder"];
                            break;
                        case 3:
                            itemLabel = mapStrings["General_Settings_TargetPath_OriginalFileFolder"];
                            break;

                    }
                }
            }
            catch (Exception exception)
            {
                String message = string.Format("{0}{1}{1}{2}", Welvitor.OfficeAddin.Net.UI.Properties.Strings.Msg_Error_ErrorOccured, Environment.NewLine, exception.Message);
                Logger.Log(Level.ERROR, "Exception: {0}", exception.ToString());
            }
            return itemLabel;
        }


        /// <remarks/>
        [PermissionSet(SecurityAction.LinkDemand, XML = "<PermissionSet class=\"System.Security.PermissionSet\"\r\nversion=\"1\">\r\n<IPermission class=\"System.Security.Permissions.FileIOPermission, mscorlib, Version=1.0.3300.0, Culture=neutral, PublicKeyToken=b77a5c561934e089\"\r\nversion=\"1\"\r\nPathDiscovery=\"c:\" />\r\n</PermissionSet>\r\n")]
        public virtual string GetItemID(IRibbonControl control, int index)
        {
            string itemId = string.Empty;
            try
            {
                if (control.Id.EndsWith("General_Settings_TargetPath_ComboBox"))
                {
                    // The item id is built from the fixed suffix and the index, not from
                    // control.Id. For example, index 2 gives
                    // "General_Settings_TargetPath_ComboBox2" even for a prefixed control id.
                    // GetSelectedItemID builds ids in the same form.
                    itemId = "General_Settings_TargetPath_ComboBox" + index;
                }
            }
            catch (Exception exception)
            {
                String message = string.Format("{0}{1}{1}{2}", Welvitor.OfficeAddin.Net.UI.Properties.Strings.Msg_Error_ErrorOccured, Environment.NewLine, exception.Message);
                Logger.Log(Level.ERROR, "Exception: {0}", exception.ToString());
            }
            return itemId;
        }

        /// <remarks/>
        [PermissionSet(SecurityAction.LinkDemand, XML = "<PermissionSet class=\"System.Security.PermissionSet\"\r\nversion=\"1\">\r\n<IPermission class=\"System.Security.Permissions.FileIOPermission, mscorlib, Version=1.0.3300.0, Culture=neutral, PublicKeyToken=b77a5c561934e089\"\r\nversion=\"1\"\r\nPathDiscovery=\"c:\" />\r\n</PermissionSet>\r\n")]
        public virtual string GetSelectedItemID(IRibbonControl control)
        {
            try
            {
                // The stored enum value is turned into its number using the invariant culture, so
                // the digits do not depend on the user's locale. This runs before the id check, so
                // if the settings cannot be read, every control ends up in the catch and gets an
                // empty string.
                string selectedItemID = ((int)AddinManager.SettingsCreatePDF.TargetFolderType).ToString(System.Globalization.CultureInfo.InvariantCulture);

                if (control.Id.EndsWith("General_Settings_TargetPath_ComboBox"))
                {
                    // For example, a stored value of 1 gives
                    // "General_Settings_TargetPath_ComboBox1". This must equal one of the ids from
                    // GetItemID for the ribbon to select that item.
                    return "General_Settings_TargetPath_ComboBox" + selectedItemID;
                }
                // Other controls get only the bare number.
                return selectedItemID;
            }
            catch (Exception exception)
            {
                String message = string.Format("{0}{1}{1}{2}", Welvitor.OfficeAddin.Net.UI.Properties.Strings.Msg_Error_ErrorOccured, Environment.NewLine, exception.Message);
                Logger.Log(Level.ERROR, "Exception: {0}", exception.ToString());
            }
            return string.Empty;
        }

        /// <summary>
        /// The base class enables every control; subclasses override this to disable some.
        /// </summary>
        [PermissionSet(SecurityAction.LinkDemand, XML = "<PermissionSet class=\"System.Security.PermissionSet\"\r\nversion=\"1\">\r\n<IPermission class=\"System.Security.Permissions.FileIOPermission, mscorlib, Version=1.0.3300.0, Culture=neutral, PublicKeyToken=b77a5c561934e089\"\r\nversion=\"1\"\r\nPathDiscovery=\"c:\" />\r\n</PermissionSet>\r\n")]
        public virtual bool GetEnabled(IRibbonControl control)
        {
            return true;
        }

        /// <remarks/>
        [PermissionSet(SecurityAction.LinkDemand, XML = "<PermissionSet class=\"System.Security.PermissionSet\"\r\nversion=\"1\">\r\n<IPermission class=\"System.Security.Permissions.FileIOPermission, mscorlib, Version=1.0.3300.0, Culture=neutral, PublicKeyToken=b77a5c561934e089\"\r\nversion=\"1\"\r\nPathDiscovery=\"c:\" />\r\n</PermissionSet>\r\n")]
        public virtual bool GetVisible(IRibbonControl control)
        {

            Logger.LogStack(Level.INFO, control);
            try
            {
                // Every path through this method, including the catch, returns true, so the base
                // class shows all controls. Subclasses override this to hide some.
                switch (control.Id)
                {
                    case "WelvitorTab":
                        return true;
                }

            }
            catch (Exception exception)
            {
                String message = string.Format("{0}{1}{1}{2}", Welvitor.OfficeAddin.Net.UI.Properties.Strings.Msg_Error_ErrorOccured, Environment.NewLine, exception.Message);
                Logger.Log(Level.ERROR, "Exception: {0}", exception.ToString());
            }
            return true;

        }

        /// <remarks/>
       [PermissionSet(SecurityAction.LinkDemand, XML = "<PermissionSet class=\"System.Security.PermissionSet\"\r\nversion=\"1\">\r\n<IPermission class=\"System.Security.Permissions.FileIOPermission, mscorlib, Version=1.0.3300.0, Culture=neutral, PublicKeyToken=b77a5c561934e089\"\r\nversion=\"1\"\r\nPathDiscovery=\"c:\" />\r\n</PermissionSet>\r\n")]
        public void OnLoadRibbon(IRibbonUI ribbon)
        {
            Logger.LogStack(Level.INFO, ribbon);
            // Stores the ribbon so CheckBoxAction can invalidate controls later. The host calls
            // this once when it loads the ribbon, before that handler can run.
            this.RibbonUi = ribbon;
        }

        #endregion
        #region Virtual Members
        /// <remarks/>
        public virtual void InvalidateControl()
        {
        }

        #endregion

        #region Protected Members
        /// <remarks/>
        protected virtual void FillStringMap()
        {
            // A new dictionary replaces any earlier one on each call. Entries added before this
            // call are lost, so an override that adds its own entries must add them after the base
            // method has run.
            mapStrings = new Dictionary<string, string>();
            mapStrings["WelvitorToolBar"] = Welvitor.OfficeAddin.Net.UI.Properties.Strings.WelvitorToolBar;
            // This depends on ApplicationVersion having been set first; while it is Unknown, the
            // tab keeps its normal casing.
            if (applicationVersion == OfficeVersion.Office2013)
            {
                // ToUpper uses the current culture, so the upper-cased tab text follows the user's
                // locale rules.
                mapStrings["WelvitorTab"] = Welvitor.OfficeAddin.Net.UI.Properties.Strings.WelvitorTab.ToUpper();
            }
            else
            {
                mapStrings["WelvitorTab"] = Welvitor.OfficeAddin.Net.UI.Properties.Strings.WelvitorTab;
            }
            mapStrings["Creation_Group"] = Welvitor.OfficeAddin.Net.UI.Properties.Strings.Creation_Group;
            mapStrings["Creation_Secure_CheckBox"] = Welvitor.OfficeAddin.Net.UI.Properties.Strings.Creation_Secure_CheckBox;
            // Description keys follow the "<control id>_Description" pattern that GetSupertip
            // builds at runtime.
            mapStrings["Creation_Secure_CheckBox_Description"] = Welvitor.OfficeAddin.Net.UI.Properties.Strings.Creation_Secure_CheckBox_Description;
            mapStrings["Creation_PDFA_CheckBox"] = Welvitor.OfficeAddin.Net.UI.Properties.Strings.Creation_PDFA_CheckBox;
            mapStrings["Creation_PDFA_CheckBox_Description"] = Welvitor.OfficeAddin.Net.UI.Properties.Strings.Creation_PDFA_CheckBox_Description;


            mapStrings["General_Settings_Group"] = Welvitor.OfficeAddin.Net.UI.Properties.Strings.General_Settings_Group;

            mapStrings["General_Settings_Open_CheckBox"] = Welvitor.OfficeAddin.Net.UI.Properties.Strings.General_Settings_Open_CheckBox;
            mapStrings["General_Settings_Open_CheckBox_Description"] = Welvitor.OfficeAddin.Net.UI.Properties.Strings.General_Settings_Open_CheckBox_Description;

            mapStrings["General_Settings_Prompt_CheckBox"] = Welvitor.OfficeAddin.Net.UI.Properties.Strings.General_Settings_Prompt_CheckBox;
            mapStrings["General_Settings_Prompt_CheckBox_Description"] = Welvitor.OfficeAddin.Net.UI.Properties.Strings.General_Settings_Prompt_CheckBox_Description;

            mapStrings["General_Settings_Summary_CheckBox"] = Welvitor.OfficeAddin.Net.UI.Properties.Strings.General_Settings_Summary_CheckBox;
            mapStrings["General_Settings_Summary_CheckBox_Description"] = Welvitor.OfficeAddin.Net.UI.Properties.Strings.General_Settings_Summary_CheckBox_Description;

            // These are the combo box's own label and supertip; its items use the separate keys
            // below.
            mapStrings["General_Settings_TargetPath_ComboBox"] = Welvitor.OfficeAddin.Net.UI.Properties.Strings.General_Settings_TargetPath_ComboBox;
            mapStrings["General_Settings_TargetPath_ComboBox_Description"] = Welvitor.OfficeAddin.Net.UI.Properties.Strings.General_Settings_TargetPath_ComboBox_Description;

            // GetItemLabel reads these four item labels by index. Their order here does not
            // matter; the switch in GetItemLabel sets the order.
            mapStrings["General_Settings_TargetPath_OriginalFileFolder"] = Welvitor.OfficeAddin.Net.UI.Properties.Strings.General_Settings_TargetPath_OriginalFileFolder;
            mapStrings["General_Settings_TargetPath_SpecificFolder"] = Welvitor.OfficeAddin.Net.UI.Properties.Strings.General_Settings_TargetPath_SpecificFolder;
            mapStrings["General_Settings_TargetPath_SystemFolder"] = Welvitor.OfficeAddin.Net.UI.Properties.Strings.General_Settings_TargetPath_SystemFolder;
            mapStrings["General_Settings_TargetPath_RecentFolder"] = Welvitor.OfficeAddin.Net.UI.Properties.Strings.General_Settings_TargetPath_RecentFolder;


            mapStrings["Button_Advanced"] = Welvitor.OfficeAddin.Net.UI.Properties.Strings.Button_Advanced;
            mapStrings["Button_Advanced_Description"] = Welvitor.OfficeAddin.Net.UI.Properties.Strings.Button_Advanced_Description;

            /*ContextMenu*/
            mapStrings["Menu_Welvitor"] = Welvitor.OfficeAddin.Net.UI.Properties.Strings.Menu_Welvitor;
            // Entries for the context menu. They are read through the same lookups as the ribbon
            // controls.
            mapStrings["Menu_CreatePDF"] = Welvitor.OfficeAddin.Net.UI.Properties.Strings.Menu_CreatePDF;
            mapStrings["Menu_CreateSecurePDF"] = Welvitor.OfficeAddin.Net.UI.Properties.Strings.Menu_CreateSecurePDF;
            mapStrings["Menu_CreatePDFAndEmail"] = Welvitor.OfficeAddin.Net.UI.Properties.Strings.Menu_CreatePDFAndEmail;
            mapStrings["Menu_Settings"] = Welvitor.OfficeAddin.Net.UI.Properties.Strings.Menu_Settings;
            // Logs the end of the base map so an override's later log entries can be told apart
            // from it.
            Logger.Log(Level.INFO, "base FillStringMap completed");
        }
        #endregion

        #region Protected Methods

        protected virtual void InitOfficeSettings()
        {
            // Logs entry with the call stack, as the other lifecycle hooks do.
            Logger.LogStack(Level.INFO);
            // These values are assigned before Load runs, so anything Load reads replaces them. A
            // value Load leaves alone keeps the default set here.
            AddinManager.SettingsCreatePDF.DocumentAuthor = null;
            AddinManager.SettingsCreatePDF.OpenPDFFileAfterCreation = true;
            AddinManager.SettingsCreatePDF.PromptForFilename = true;
            AddinManager.SettingsCreatePDF.PDFDataSource = Welvitor.OfficeAddin.Net.Common.Enums.PDFDataSource.DOCUMENT;
            // The create and secure settings are loaded separately. There is no try block, so a
            // failure here goes to whoever called InitOfficeSettings.
            AddinManager.SettingsCreatePDF.Load();
            AddinManager.SettingsSecurePDF.Load();
            // Under Office 2003, secure creation is switched off after loading. This overrides
            // whatever value was stored.
            if (applicationVersion == OfficeVersion.Office2003)
            {
                // Because this runs after Load, a stored true is replaced here.
                AddinManager.SettingsCreatePDF.CreationSecure = false;
            }
        }

        protected virtual void CloseApp()
        {
            Logger.LogStack(Level.INFO);
            try
            {
                // Both steps share one try block. If deleting the temporary help file throws, Save
                // is skipped and the settings changes made in this session are not written.
                HelpFileHelper.DeleteTempHelpFile();
                AddinManager.SettingsCreatePDF.Save();
            }
            catch (Exception exception)
            {
                // Shutdown errors are shown with the same blank-line message layout as OnAction,
                // then logged.
                MessageBox.Show(
                    string.Format("{0}{1}{1}{2}",
                        Welvitor.OfficeAddin.Net.UI.Properties.Strings.Msg_Error_ErrorOccured,
                        Environment.NewLine,
                        exception.Message),
                    Welvitor.OfficeAddin.Net.UI.Properties.Strings.AddinFriendlyName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                Logger.Log(Level.ERROR, "Exception: {0}", exception.ToString());
            }
        }


        protected virtual void StartUpApp()
        {
            // Counterpart of CloseApp: this prepares the help file that CloseApp later deletes.
            Logger.LogStack(Level.INFO);
            try
            {
                // A failure here is reported and logged, but it is not rethrown, so the add-in
                // keeps starting up without the help file.
                HelpFileHelper.PrepareHelpFile();
            }
            catch (Exception exception)
            {
                MessageBox.Show(
                    string.Format("{0}{1}{1}{2}",
                        Welvitor.OfficeAddin.Net.UI.Properties.Strings.Msg_Error_ErrorOccured,
                        Environment.NewLine,
                        exception.Message),
                    Welvitor.OfficeAddin.Net.UI.Properties.Strings.AddinFriendlyName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                // The full exception, including its stack trace, goes to the log, while the dialog
                // shows only its message.
                Logger.Log(Level.ERROR, "Exception: {0}", exception.ToString());
            }
        }

        #endregion


    }
}
