/*
 * Copies a workbook's built-in Title, Subject, Author and Hyperlink base properties into the
 * converter settings, skipping empty ones, but only when the host Office version is 2007 or later.
 * It either wraps a workbook object the caller already has or starts a hidden Excel instance to
 * open the file by path. Errors are shown to the user and logged rather than thrown. The finally
 * block closes only what this method opened.
 */
using System;
using System.Windows.Forms;
using Welvitor.OfficeAddin.Net.AddinManager;
using Welvitor.OfficeAddin.Net.Common;
using Welvitor.OfficeAddin.Net.UI.Properties;
using NetOffice.ExcelApi;
using NetOffice.ExcelApi.Enums;
using NetOffice.OfficeApi.Enums;
using Application = NetOffice.ExcelApi.Application;
using Strings = Welvitor.OfficeAddin.Net.UI.Properties.Strings;

namespace Welvitor.OfficeAddin.Net.OfficeDocumentProperties
{
    public class ExcelPropertiesExtractor : PropertiesExtractor
    {
        public ExcelPropertiesExtractor (String sourceFullName)
            : base (sourceFullName)
        {}

        public ExcelPropertiesExtractor (object sourceDocument)
            : base (sourceDocument)
        {
        }

        public override void ApplyToPDFCreator (IConverterSettings converterSettings, AddinManagerBase addinManager)
        {
            Logger.LogStack (Level.INFO, converterSettings, addinManager);

            Application mApp = null;
            Workbook excelDoc = null;

            try
            {
                if (addinManager.ConnectBase.ApplicationVersion >= Wrappers.OfficeVersion.Office2007)
                {
                    // A workbook object passed in is wrapped without opening anything; otherwise a
                    // separate hidden Excel instance is started.
                    if (null != sourceDocument)
                        excelDoc = new Workbook (null, sourceDocument);
                    else
                    {
                        mApp = new Application ();
                        // Alerts are switched off and the instance is hidden, so opening the file
                        // shows no dialogs or windows.
                        mApp.DisplayAlerts = false;
                        mApp.Visible = false;
                        excelDoc = mApp.Workbooks.Open (sourceFullName);
                    }

                    foreach (NetOffice.OfficeApi.DocumentProperty p in (NetOffice.OfficeApi.DocumentProperties)excelDoc.BuiltinDocumentProperties)
                    {
                        // Names are compared exactly. A null value casts to null and is skipped by
                        // IsNullOrEmpty, leaving the setting as it was.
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
                // Settings applied before the failure are kept, and the method then returns
                // normally.
                MessageBox.Show (Strings.Msg_Error_ErrorOccured + Environment.NewLine + Environment.NewLine + ex.Message, Strings.AddinFriendlyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logger.Log (Level.ERROR, "Exception: {0}", ex);
            }
            finally
            {
                // The workbook is closed before Excel quits. A caller's workbook is left open and
                // only the local reference is dropped.
                if (null == sourceDocument)
                {
                    if (null != excelDoc)
                    {
                        excelDoc.Close ();
                        excelDoc.Dispose ();
                    }
                    if (null != mApp)
                    {
                        mApp.Quit ();
                        mApp.Dispose ();
                    }
                }
                else
                    excelDoc = null;
            }
        }
    }
}
