/*
 * Reads a presentation's built-in Title, Subject, Author and Hyperlink base values and passes each
 * non-empty one to the converter settings. It does nothing when the host Office version is older
 * than 2007. A presentation object supplied by the caller is wrapped as is; a path instead starts
 * a hidden PowerPoint instance that this method opens and later shuts down. Any exception ends in
 * an error message box and a log entry, not in a throw.
 */
using System;
using System.Windows.Forms;
using Welvitor.OfficeAddin.Net.AddinManager;
using Welvitor.OfficeAddin.Net.Common;
using Welvitor.OfficeAddin.Net.UI.Properties;
using NetOffice.PowerPointApi;
using NetOffice.PowerPointApi.Enums;
using NetOffice.OfficeApi.Enums;
using Application = NetOffice.PowerPointApi.Application;
using Strings = Welvitor.OfficeAddin.Net.UI.Properties.Strings;

namespace Welvitor.OfficeAddin.Net.OfficeDocumentProperties
{
    public class PowerPointPropertiesExtractor : PropertiesExtractor
    {
        public PowerPointPropertiesExtractor (String sourceFullName)
            : base (sourceFullName)
        {
        }

        public PowerPointPropertiesExtractor (object sourceDocument)
            : base (sourceDocument)
        {
        }

        public override void ApplyToPDFCreator (IConverterSettings converterSettings, AddinManagerBase addinManager)
        {
            Logger.LogStack (Level.INFO, converterSettings, addinManager);

            Application app = null;
            Presentation document = null;

            try
            {
                if (addinManager.ConnectBase.ApplicationVersion >= Wrappers.OfficeVersion.Office2007)
                {
                    // Wrapping the caller's object opens nothing, so finally has nothing to close
                    // on this path.
                    if (null != sourceDocument)
                        document = new Presentation (null, sourceDocument);
                    else
                    {
                        app = new Application ();
                        // PowerPoint takes enum values here: alerts off and visibility set to
                        // msoFalse, so the background instance shows no dialogs or window.
                        app.DisplayAlerts = PpAlertLevel.ppAlertsNone;
                        app.Visible = MsoTriState.msoFalse;
                        document = app.Presentations.Open (sourceFullName);
                    }

                    foreach (NetOffice.OfficeApi.DocumentProperty p in (NetOffice.OfficeApi.DocumentProperties)document.BuiltInDocumentProperties)
                    {
                        // Each of the four names is matched exactly; null or empty values are
                        // skipped and leave the setting unchanged.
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
                // The method then returns normally with whatever settings were already applied.
                MessageBox.Show (Strings.Msg_Error_ErrorOccured + Environment.NewLine + Environment.NewLine + ex.Message, Strings.AddinFriendlyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logger.Log (Level.ERROR, "Exception: {0}", ex);
            }
            finally
            {
                if (null == sourceDocument)
                {
                    // The presentation is closed and disposed before the application quits and is
                    // disposed. If opening failed, only the application is shut down.
                    if (null != document)
                    {
                        document.Close ();
                        document.Dispose ();
                    }
                    if (null != app)
                    {
                        app.Quit ();
                        app.Dispose ();
                    }
                }
                else
                    document = null;
            }
        }
    }
}
