/*
 * Transfers the non-empty built-in Title, Subject, Author and Hyperlink base properties of a Word
 * document into the converter settings when the host Office version is 2007 or later. A document
 * object from the caller is wrapped directly; a path starts a hidden Word instance and opens the
 * file through OpenNoRepairDialog. Failures are reported in a message box and logged instead of
 * being thrown. Cleanup runs only for a document this method opened, closing the document before
 * the application.
 */
using System;
using System.Windows.Forms;
using Welvitor.OfficeAddin.Net.AddinManager;
using Welvitor.OfficeAddin.Net.Common;
using Welvitor.OfficeAddin.Net.Utils;
using Welvitor.OfficeAddin.Net.UI.Properties;
using NetOffice.WordApi;
using NetOffice.WordApi.Enums;
using NetOffice.OfficeApi.Enums;
using Application = NetOffice.WordApi.Application;
using Strings = Welvitor.OfficeAddin.Net.UI.Properties.Strings;

namespace Welvitor.OfficeAddin.Net.OfficeDocumentProperties
{
    public class WordPropertiesExtractor : PropertiesExtractor
    {
        public WordPropertiesExtractor (string sourceFullName)
            : base (sourceFullName)
        {
        }

        public WordPropertiesExtractor (object sourceDocument)
            : base (sourceDocument)
        {
        }

        public override void ApplyToPDFCreator (IConverterSettings converterSettings, AddinManagerBase addinManager)
        {
            Logger.LogStack (Level.INFO, converterSettings, addinManager);

            Application wdApp = null;
            Document wdDoc = null;

            try
            {
                if (addinManager.ConnectBase.ApplicationVersion >= Wrappers.OfficeVersion.Office2007)
                {
                    if (null != sourceDocument)
                        wdDoc = new Document (null, sourceDocument);
                    else
                    {
                        wdApp = new Application ();
                        // Alerts off and an invisible instance keep the background open from
                        // showing any UI.
                        wdApp.DisplayAlerts = WdAlertLevel.wdAlertsNone;
                        wdApp.Visible = false;
                        wdDoc = wdApp.Documents.OpenNoRepairDialog (sourceFullName);
                    }

                    foreach (NetOffice.OfficeApi.DocumentProperty p in (NetOffice.OfficeApi.DocumentProperties)wdDoc.BuiltInDocumentProperties)
                    {
                        // Only exact name matches count; null or empty values do not overwrite the
                        // setting.
                        if (p.Name == "Title" && !String.IsNullOrEmpty ((string)p.Value))
                            converterSettings.SetTitle ((string)p.Value);
                        if (p.Name == "Subject" && !String.IsNullOrEmpty ((string)p.Value))
                            converterSettings.SetSubject ((string)p.Value);
                        if (p.Name == "Author" && !String.IsNullOrEmpty ((string)p.Value))
                            converterSettings.SetAuthor ((string)p.Value);
                        if (p.Name == "Hyperlink base" && !String.IsNullOrEmpty ((string)p.Value))
                            converterSettings.SetHyperlinkBase ((string)p.Value);
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is not rethrown, so the caller carries on with any settings
                // applied before the error.
                MessageBox.Show ( Strings.Msg_Error_ErrorOccured + Environment.NewLine + Environment.NewLine + ex.Message, Strings.AddinFriendlyName, MessageBoxButtons.OK, MessageBoxIcon.Error );
                Logger.Log (Level.ERROR, "Exception: {0}", ex);
            }
            finally
            {
                if (null == sourceDocument)
                {
                    // Closing is left to helper methods, document first, then the application.
                    ExtensionMethods.DocumentExt.CloseDoc (wdDoc);
                    ExtensionMethods.ApplicationExt.CloseApp (wdApp);
                }
                else
                    wdDoc = null;
            }
        }
    }
}
