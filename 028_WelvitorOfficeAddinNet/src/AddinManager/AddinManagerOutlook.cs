/*
 * Connects the add-in's PDF commands to Outlook's explorer, inspector and mail editors. CreatePDF
 * checks that something is selected or open, then dispatches on the configured data source to
 * helpers that gather mail items, folder items, selected text or attachments and hand them, with
 * this manager, to list convertor classes. The public per-item methods follow one order: save the
 * item to a temp file, convert that file, then move the PDF to its target. OpenDocument turns an
 * Outlook file on disk into an HTML file plus extracted attachments. Temp files are handed to the
 * shared oDeletingThread for later deletion, and Release stops that worker.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using Welvitor.OfficeAddin.Net.Common;
using Microsoft.Win32;
using extOutlook = NetOffice.OutlookApi;
using extWord = NetOffice.WordApi;
using extMSHTML = NetOffice.MSHTMLApi;
using Welvitor.OfficeAddin.Net.Utils;
using Welvitor.OfficeAddin.Net.UI.Win32Forms;
using Welvitor.OfficeAddin.Net.Convertor.MSOutlook;
using Welvitor.OfficeAddin.Net.Common.PDFSettings;
using Welvitor.OfficeAddin.Net.UI.Properties;
using Welvitor.OfficeAddin.Net.Wrappers;

namespace Welvitor.OfficeAddin.Net.AddinManager
{
	/// <summary>
	/// Outlook-specific manager; every ConnectBase cast below assumes the connect object is a
	/// ConnectOutlook.
	/// </summary>
	public class AddinManagerOutlook : AddinManagerBase
	{
		#region Constants

		/// <summary>
		/// File name handed to SettingsIniFile, which backs the Outlook PDF settings.
		/// </summary>
		private const string WelvitorOutlookAddinIni = "WelvitorOutlookAddin.ini";

		#endregion

		#region Members

		/// <summary>
		/// Worker that receives file paths through EnqueueForDelayedDeletion, such as attachment
		/// temp files and the input file of OpenDocument.
		/// </summary>
		public WorkerThread oDeletingThread;

		private object externalOutlookItem;
		#endregion

		#region Initialization
		
		public AddinManagerOutlook(Welvitor.OfficeAddin.Net.Connect.ConnectBase theAddin) :
                  base(theAddin)
		{
			// The storage is created first because SettingsOutlook is built on top of it.
			SettingsCreatePDFStorage = new SettingsIniFile(WelvitorOutlookAddinIni);

			SettingsCreatePDF = new SettingsOutlook(SettingsCreatePDFStorage);

			CaptionDialog = "Welvitor Pro Outlook Addin";

			oDeletingThread = new WorkerThread(true);
		}

		/// <summary>
		/// Asks the delayed-deletion worker to stop; nothing here waits for it to finish.
		/// </summary>
		public void Release()
		{
			oDeletingThread.RequestStop();
		}

		#endregion

		#region Methods

		public override bool CreatePDF()
		{
			Logger.LogStack();

			// The base check runs first; if it refuses, nothing Outlook-specific is touched.
			if (!base.CreatePDF())
				return false;

			extOutlook.Explorer activeExplorer = ((Welvitor.OfficeAddin.Net.Connect.ConnectOutlook)ConnectBase).ActiveExplorer;
			extOutlook._Inspector activeInspector = ((Welvitor.OfficeAddin.Net.Connect.ConnectOutlook)ConnectBase).GetActiveInspector();

			// Returns false in three cases: the explorer has an empty selection, there is no
			// explorer but the inspector has no current item, or there is neither. An explorer
			// whose Selection is null does not match and falls through.
			if (((null != activeExplorer) && (null != activeExplorer.Selection) && (0 == activeExplorer.Selection.Count)) ||
				((null == activeExplorer) && (null != activeInspector) && (null == activeInspector.CurrentItem)) ||
				((null == activeExplorer) && (null == activeInspector)))
			{
				return false;
			}

			try
			{
				// PrintOption matches a case that does nothing, so the method still raises the
				// event and returns true for it.
				switch (SettingsCreatePDF.PDFDataSource)
				{
					// Convert emails to pdfs
					case Welvitor.OfficeAddin.Net.Common.Enums.PDFDataSource.Email:
						ConvertSelectedEmailsToPDF();
						break;
    									
					// Convert folder to pdfs
					case Welvitor.OfficeAddin.Net.Common.Enums.PDFDataSource.Folder:
						ConvertSelectedFolderToPDF();
						break;

					// Convert selected Text to pdfs
					case Welvitor.OfficeAddin.Net.Common.Enums.PDFDataSource.Text:
						ConvertSelectedTextToPDF();
						break;

					// Convert any attachments in emails to pdfs
					case Welvitor.OfficeAddin.Net.Common.Enums.PDFDataSource.Attachment:
						ConvertAttachmentsInSelectedEmailsToPDF();
						break;

					// Convert any attachments selected in emails to pdfs
					case Welvitor.OfficeAddin.Net.Common.Enums.PDFDataSource.AttachmentSelection:
						ConvertAttachmentSelectionToPDF();
						break;

					case Welvitor.OfficeAddin.Net.Common.Enums.PDFDataSource.PrintOption:
						break;
				}
			}
            catch (Exception exp)
			{
				// Any exception thrown by a helper is shown to the user, logged, and makes the
				// method return false before the creation event is raised.
				MessageBox.Show(
					string.Format("{0}{1}{1}{2}",
						Strings.Msg_Error_ErrorOccured,
						Environment.NewLine,
						exp.Message),
						Strings.AddinFriendlyName,
						MessageBoxButtons.OK, MessageBoxIcon.Stop);

				Logger.Log(Level.Error, "Exception: {0}", exp.ToString());

				return false;
			}

            // Reached only when the chosen conversion returned without throwing.
            RaiseEventByName(new Welvitor.PdfCommon.Net.Api.Creator.CreatorIdentification(), "ProOutlookAddinPDFCreated");

			return true;
		}

		public override bool CreatePDFAndAttach()
		{
			Logger.LogStack();

			try
			{
				if (!base.CreatePDFAndAttach())
					return false;

				// An empty list means the dialog was cancelled; the method then returns true
				// without attaching anything.
				List<string> fileList = new List<string>(
										FileUtilities.ChooseFileInOpenFileDialog(SettingsCreatePDF,
																				 string.Empty, "*.*",
																				 Strings.Dlg_ChooseFileInOpenFileDialog_Filter));

				if (fileList.Count > 0)
				{
					string tmpDirectory = FileUtilities.CreateTempDirectory();

					// The base overload converts the chosen files into the fresh temp directory
					// and returns the resulting paths.
					List<string> tempFiles = CreatePDF(fileList, tmpDirectory, true);
					AttachToEmail(tempFiles);

					// The temp directory is deleted only after AttachToEmail returns; if anything
					// throws first, the directory is left and false is returned.
					Directory.Delete(tmpDirectory, true);
				}
			}
			catch (Exception exp)
			{
				Logger.Log(Level.Error, "Exception: {0}", exp.ToString());
				return false;
			}

			return true;
		}

		/// <summary>
		/// True when the inspector has a current item or the explorer selection is non-empty; any
		/// COM failure while checking counts as false.
		/// </summary>
		public override bool ActiveDocumentExists()
		{
			try
			{
                extOutlook.Explorer activeExplorer = ((Welvitor.OfficeAddin.Net.Connect.ConnectOutlook)ConnectBase).ActiveExplorer;
                extOutlook._Inspector inspector = ((Welvitor.OfficeAddin.Net.Connect.ConnectOutlook)ConnectBase).GetActiveInspector();

				return ((null != inspector && null != inspector.CurrentItem)
					|| (null != activeExplorer && null != activeExplorer.Selection && activeExplorer.Selection.Count > 0));
			}
			catch (Exception)
			{
				return false;
			}
		}
		
		public bool ConvertOutlookItemToPDF(object Item, ConvertedFileInfo cfi)
		{
			if (cfi == null || Item == null)
				return false;

			// Short-circuits: if saving fails, conversion is not tried, and the move runs only
			// when both steps succeed.
			if (!SaveItemToTempFile(Item, cfi) ||
				!ConvertTempFileToPDF(cfi))
				return false;

			MoveTempPDFToTargetPDF(cfi);

			return true;
		}

		public bool ConvertMailItemSelectionToPDF(extOutlook.MailItem mailItem, ConvertedFileInfo cfi)
		{
			if (cfi == null || mailItem == null)
				return false;

			// The HTML editor document is checked before the Word editor. If neither is set, no
			// temp file is written here and the method goes straight to conversion.
			if(null != ((Welvitor.OfficeAddin.Net.Connect.ConnectOutlook)ConnectBase).HTMLEditorDoc)
			{
				// The text range comes from the editor's current selection, so it reflects
				// whatever the user has highlighted at call time.
				extMSHTML.IHTMLTxtRange range = (extMSHTML.IHTMLTxtRange)((extMSHTML.DispHTMLDocument)((Welvitor.OfficeAddin.Net.Connect.ConnectOutlook)ConnectBase).HTMLEditorDoc).selection.createRange();

				if (!SaveSelectionToTempFile(mailItem, range, cfi))
					return false;
			}
			else if (null != ((Welvitor.OfficeAddin.Net.Connect.ConnectOutlook)ConnectBase).WordEditorDoc)
			{
                extWord.Document doc = ((Welvitor.OfficeAddin.Net.Connect.ConnectOutlook)ConnectBase).WordEditorDoc;

				if (!SaveSelectionToTempFile(doc.Application.Selection, cfi))
					return false;
			}

			if (!ConvertTempFileToPDF(cfi))
				return false;

			MoveTempPDFToTargetPDF(cfi);

			return true;
		}

		public bool ConvertAttachmentToPDF(extOutlook.Attachment attachment, ConvertedFileInfo cfi)
		{
			if (cfi == null || attachment == null)
				return false;

			bool bResult = false;
			try
			{
				// The return value of the save is not checked here; the extension is read from
				// cfi.TempFullName either way.
				SaveAttachmentToTempFile(attachment, cfi);

				// Lowercased first, so ".PDF" and ".pdf" are treated alike by
				// AllowableExtToCreatePDF.
				string ext = Path.GetExtension(cfi.TempFullName.ToLower());
				// When the extension is not allowed, the result is true without any conversion;
				// otherwise it is the outcome of ConvertTempFileToPDF.
				bResult =	!AllowableExtToCreatePDF(ext)
						|| ConvertTempFileToPDF(cfi);
			}
			finally
			{
				// Runs even when saving or conversion throws, so the saved attachment file is
				// always queued for deletion; errors from the move are logged instead of thrown.
				oDeletingThread.EnqueueForDelayedDeletion(cfi.OutlookTempFileName);
				try
				{
					MoveTempPDFToTargetPDF(cfi);
				}
				catch(Exception exp)
				{
					Logger.Log(Level.Error, @"Error deleting file/folder: " + exp.Message);
				}
			}

			return bResult;
		}

		public extOutlook.MailItem GetActiveMailItem()
		{
			extOutlook.MailItem mailItem = null;

			extOutlook._Inspector inspector = ((Welvitor.OfficeAddin.Net.Connect.ConnectOutlook)ConnectBase).GetActiveInspector();
			// Prefers the inspector's item only when the explorer is not in focus and that item is
			// a MailItem; otherwise falls back to the explorer selection.
			if (!((Welvitor.OfficeAddin.Net.Connect.ConnectOutlook)ConnectBase).IsActiveExplorerInFocus() &&
				(null != inspector) &&
				(inspector.CurrentItem is extOutlook.MailItem))
			{
				mailItem = inspector.CurrentItem as extOutlook.MailItem;
			}
			else
			{
				try
				{
					// Outlook collections are 1-based, so index 1 is the first selected item. An
					// empty selection or missing explorer throws and leaves null; a non-mail item
					// becomes null through the as cast.
					mailItem = ((Welvitor.OfficeAddin.Net.Connect.ConnectOutlook)ConnectBase).ActiveExplorer.Selection[1] as extOutlook.MailItem;
				}
				catch
				{
				}
			}

			return mailItem;
		}

		/// <summary>
		/// Gives NoSelection for an empty range, NotSupported when neither editor document exists
		/// or a COM call fails, and ExistsSelection otherwise.
		/// </summary>
		public Welvitor.OfficeAddin.Net.Wrappers.ResultIsSelectedText IsActiveMailItemTextSelected()
		{
			try
			{
				if (null != ((Welvitor.OfficeAddin.Net.Connect.ConnectOutlook)ConnectBase).HTMLEditorDoc)
				{
					extMSHTML.IHTMLTxtRange range = (extMSHTML.IHTMLTxtRange)((extMSHTML.DispHTMLDocument)((Welvitor.OfficeAddin.Net.Connect.ConnectOutlook)ConnectBase).HTMLEditorDoc).selection.createRange();

					if (string.IsNullOrEmpty(range.text))
						return ResultIsSelectedText.NoSelection;
				}
				else if (null != ((Welvitor.OfficeAddin.Net.Connect.ConnectOutlook)ConnectBase).WordEditorDoc)
				{
					extWord.Document doc = (ConnectBase as Welvitor.OfficeAddin.Net.Connect.ConnectOutlook).WordEditorDoc;

					// A Word selection whose Start equals End is only a caret, so it counts as no
					// selection.
					if ((null == doc.Application.Selection) || (doc.Application.Selection.Start == doc.Application.Selection.End))
						return ResultIsSelectedText.NoSelection;
				}
				else
				{
					return ResultIsSelectedText.NotSupported;
				}
			}
			catch
			{
				return Welvitor.OfficeAddin.Net.Wrappers.ResultIsSelectedText.NotSupported;
			}

			return Welvitor.OfficeAddin.Net.Wrappers.ResultIsSelectedText.ExistsSelection;
		}

		/// <summary>
		/// Reads Attachments by reflection, so any item type with that property works; a missing or
		/// differently typed value yields false.
		/// </summary>
		private bool HasNonEmbeddedAttachment(object OutlookItem)
		{
			if (OutlookItem != null)
			{
				using (Welvitor.OfficeAddin.Net.Wrappers.ComUtils.AutoReleaseNetOffice<extOutlook.Attachments> attachments = new Welvitor.OfficeAddin.Net.Wrappers.ComUtils.AutoReleaseNetOffice<extOutlook.Attachments>(ObjectReflection.GetPropertyValue(OutlookItem, "Attachments") as extOutlook.Attachments))
				{
					if ((attachments.NetOfficeObject != null) && (attachments.NetOfficeObject.Count > 0))
					{
						// Walks from Count down to 1 and returns at the first non-embedded
						// attachment; each wrapper is released by its using block.
						for (int i = attachments.NetOfficeObject.Count; i > 0; i--)
						{
							using (Welvitor.OfficeAddin.Net.Wrappers.ComUtils.AutoReleaseNetOffice<extOutlook.Attachment> attachmentItem = new Welvitor.OfficeAddin.Net.Wrappers.ComUtils.AutoReleaseNetOffice<extOutlook.Attachment>(attachments.NetOfficeObject[i]))
							{
								if (!IsEmbeddedAttachment(attachmentItem.NetOfficeObject))
								{
									return true;
								}
							}
						}
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Passes false so that no message box appears while probing; an exception part way keeps
		/// whatever result was reached so far.
		/// </summary>
		public bool IsExistsAttachments()
		{
			bool bResult = false;
			try
			{
				List<object> selectedItems = GetOutlookSelectedItemList(false);
				if (null != selectedItems)
				{
					for (int i = 0; i < selectedItems.Count; i++)
					{
						// Each selected item is wrapped so its COM reference is released after the
						// check.
						using (Welvitor.OfficeAddin.Net.Wrappers.ComUtils.AutoReleaseNetOffice<object> selectedItem = new Welvitor.OfficeAddin.Net.Wrappers.ComUtils.AutoReleaseNetOffice<object>(selectedItems[i]))
						{
							if (HasNonEmbeddedAttachment(selectedItem.NetOfficeObject)) 
							{
								bResult = true;
							}
						}
					}
					selectedItems.Clear();
					selectedItems = null;
				}
			}
			catch
			{

			}

			return bResult;
		}

		public bool IsSelectedFolder()
		{
			try
			{
				// A null ActiveExplorer throws here and is caught, giving false.
				if (null != ((Welvitor.OfficeAddin.Net.Connect.ConnectOutlook)ConnectBase).ActiveExplorer.CurrentFolder)
				{
					return true;
				}
			}
			catch
			{
				return false;
			}

			return false;
		}

		protected override void LoadSpecificSettings(SettingsPane settingsPane)
		{
			// The cast holds because the constructor always assigns a SettingsOutlook to
			// SettingsCreatePDF.
			SettingsGroupOutlook settings = new SettingsGroupOutlook((SettingsOutlook)SettingsCreatePDF);

			settings.EnableMultupleEmailToOptions(((Welvitor.OfficeAddin.Net.Connect.ConnectOutlook)ConnectBase).GetEnabledMultipleEmail());

			settingsPane.AddControl(settings);
		}

		protected override void ApplySpecificSettings(IConverterSettings pdfCreatorSettings)
		{
			// Only converter settings of the Outlook provider type are changed; other types pass
			// through untouched.
			if ((null != pdfCreatorSettings) &&
				(CPrintProviderType.Outlook == pdfCreatorSettings.SettingsType()))
			{
				SettingsOutlook outlookSettings = SettingsCreatePDF as SettingsOutlook;

				if (null != outlookSettings)
				{
					// With EmbedAttachments on, the temp directory path is passed; otherwise an
					// empty string is passed.
					pdfCreatorSettings.SetAttachOriginalFile(outlookSettings.EmbedAttachments ? FileUtilities.GetTempDirectoryPath() : string.Empty);

					// If the cast yields null, link and bookmark options are skipped.
					IOutlookConverterSettings outlookConverterSettings = SWIG_ConverterSettingsCaster.CastOutlook(pdfCreatorSettings);

					if (null != outlookConverterSettings)
					{
						outlookConverterSettings.SetLinks(outlookSettings.ConvertLinks);
						outlookConverterSettings.SetBookmarks(outlookSettings.ConvertLinks);
					}
				}
			}
		}

		protected override void AttachToEmail(List<string> fileList)
		{
			// Attaches to the item open in the active inspector; if that item is not a MailItem,
			// null is passed on to the per-file overload.
			extOutlook.MailItem activeMailItem = ((Welvitor.OfficeAddin.Net.Connect.ConnectOutlook)ConnectBase).OutlookApplication.ActiveInspector().CurrentItem as extOutlook.MailItem;

			foreach (string fileName in fileList)
				AttachToEmail(fileName, activeMailItem);
		}

		/// <summary>
		/// inFileNames[0] is the Outlook file; an optional inFileNames[1] is a folder for extracted
		/// attachments. The result holds the HTML path in slot 0 and the attachment names joined by
		/// "|" in slot 1, both empty when nothing was produced.
		/// </summary>
		public override object OpenDocument(string[] inFileNames)
		{
			Logger.LogStack(Level.Info, inFileNames);

			string[] result = { string.Empty, string.Empty };
			try
			{
				if (inFileNames.Length == 0)
					return result;

				//item file name
				string fileName = inFileNames[0];

				// For "C:\t\meet.msg" this gives strFName "meet" and strDir "C:\t", used later to
				// build the HTML name beside the input.
				string strFName = System.IO.Path.GetFileNameWithoutExtension(fileName),
					strDir = System.IO.Path.GetDirectoryName(fileName);

				if (!String.IsNullOrEmpty(fileName))
				{
					object oItem = null;

					extOutlook._NameSpace objNS = (ConnectBase as Welvitor.OfficeAddin.Net.Connect.ConnectOutlook).OutlookApplication.GetNamespace("MAPI");
					try
					{
						try
						{
							// Opening is tried in order: OpenSharedItem, then
							// CreateItemFromTemplate, then OpenSharedFolder, then a rewritten .ics
							// file; each step runs only while oItem is still null.
							oItem = objNS.OpenSharedItem(fileName);
						}
						catch(Exception exc)
						{
							Logger.Log(Level.Error, "Failed OpenSharedItem (try CreateItemFromTemplate): {0}", exc.ToString());
						}

						if (oItem == null)
							oItem = (ConnectBase as Welvitor.OfficeAddin.Net.Connect.ConnectOutlook).OutlookApplication.CreateItemFromTemplate(fileName);
					}
					catch (Exception excOSI)
					{
						Logger.Log(Level.Error, "Failed OpenSharedItem (try OpenSharedFolder): {0}", excOSI.ToString());
					}

					if (oItem == null)
					{
						try
						{
							oItem = objNS.OpenSharedFolder(fileName, Type.Missing, Type.Missing, Type.Missing);
							// A shared folder that opens as a Folder is replaced by a
							// daily-schedule iCalendar item from its calendar exporter, so the
							// later steps get an item rather than a folder.
							if (oItem is extOutlook.Folder)
								oItem = (oItem as extOutlook.Folder).GetCalendarExporter().ForwardAsICal(extOutlook.Enums.OlCalendarMailFormat.olCalendarMailFormatDailySchedule);
						}
						catch (Exception excOSF)
						{
							Logger.Log(Level.Error, "Failed OpenSharedFolder (try open calendar as Appointment): {0}", excOSF.ToString());
						}

						// Last resort only for files ending in ".ics", in any case.
						if ((oItem == null) && (@".ics" == System.IO.Path.GetExtension(fileName).ToLower()))
						{
							string content = File.ReadAllText(fileName);
							// The whole text is uppercased before the replace, so any casing of
							// the METHOD line matches, and the file is written back in uppercase
							// with the extra header line in front of it.
							content = content.ToUpper();
							content = content.Replace("METHOD:PUBLISH", "X-MS-OLK-FORCEINSPECTOROPEN:TRUE\r\nMETHOD:PUBLISH");
							File.WriteAllText(fileName, content);

							oItem = objNS.OpenSharedItem(fileName);
						}
					}

					if (oItem != null)
					{
						Type itemType = oItem.GetType();
						try
						{
							// Attachments are extracted only when a second argument names an
							// existing directory and the item is a NetOffice COMObject.
							if ((inFileNames.Length > 1) && (Directory.Exists(inFileNames[1])) && (null != (oItem as NetOffice.COMObject)))
							{
								List<extOutlook.Attachment> attachments = GetAttachmentsFromItem(oItem);

								List<string> fnames = new List<string>();
								foreach (extOutlook.Attachment att in attachments)
								{
									// Names that are empty, "." or "..", or that resolve outside
									// the folder come back null and are skipped.
									string attPath = GetAttachmentPathInFolder(inFileNames[1], att.FileName);
									if (null == attPath)
									{
										Logger.Log(Level.Error, "Skipped attachment with invalid file name: {0}", att.FileName);
										continue;
									}

									att.SaveAsFile(attPath);

									// Only the bare file name is recorded, not the full path.
									fnames.Add(Path.GetFileName(attPath));
								}

								result[1] = string.Join("|", fnames.ToArray());
							}
						}
						catch (Exception)
						{
							// A failure here is logged and leaves result[1] as it was; the HTML
							// save is still attempted.
							Logger.Log(Level.Error, "Failed extract attachments from file: {0}", fileName);
						}

						try
						{
							// The runtime type name is added so items of different kinds do not
							// collide; a type named MailItem turns "meet" into
							// "meet_MailItem.html".
							strFName = strFName + "_" + itemType.Name + ".html";
							strFName = System.IO.Path.Combine(strDir, strFName);

							if (SaveOutlookItem(oItem, strFName))
							{
								result[0] = strFName;
							}
						}
						finally
						{
							// The item is closed even when saving throws.
							CloseOutlookItem(oItem);
						}
					}
					else
					{
						Logger.Log(Level.Error, "Failed create html document from file: {0}", fileName);
					}
				}

				// The input file is queued for deletion whether or not conversion succeeded, but
				// is skipped when an exception reaches the outer catch.
				oDeletingThread.EnqueueForDelayedDeletion(fileName);
			}
			catch (Exception exp)
			{
				Logger.Log(Level.Error, "Exception: {0}", exp.ToString());
				// On an exception the attachment list is cleared, while any HTML path already set
				// in result[0] is kept.
				result[1] = string.Empty; // error info
			}

			return result;
		}

		/// <summary>
		/// Releases externalOutlookItem and forces two collections with a finalizer wait in
		/// between, so released COM wrappers are finalized before returning; any error is
		/// swallowed.
		/// </summary>
		private void OutlookItem_CloseEvent(ref bool Cancel)
		{
			try
			{
				if (externalOutlookItem != null)
				{
					Marshal.ReleaseComObject(externalOutlookItem);

					externalOutlookItem = null;

					GC.Collect();
					GC.WaitForPendingFinalizers();
					GC.Collect();
				}
			}
			catch
			{
			}
		}

		private bool SaveOutlookItem(object oItem, string strFileName)
		{
			bool bResult = false;

			if (String.IsNullOrEmpty(strFileName))
				return false;

			try
			{
				// Looks up the SaveAs(string, OlSaveAsType) overload by reflection, so any item
				// type exposing it can be saved; a type without it returns false without logging.
				MethodInfo mi = oItem.GetType().GetMethod("SaveAs", new Type[] { typeof(string), typeof(extOutlook.Enums.OlSaveAsType) });

				if (mi != null)
				{
					try
					{
						// Always saves as HTML, whatever the item type.
						mi.Invoke(oItem, new object[] { strFileName, extOutlook.Enums.OlSaveAsType.olHTML });
						bResult = true;
					}
					catch (Exception)
					{
						Logger.Log(Level.Error, "Failed SaveAs ({0}, OlSaveAsType.olHTML)", strFileName);
						bResult = false;
					}
				}
			}
			catch (Exception exp)
			{
				Logger.Log(Level.Error, "Exception: SaveOutlookItem {0}", exp.Message);
				bResult = false;
			}

			return bResult;
		}

		private bool CloseOutlookItem(object item)
		{
			bool bResult = false;
			try
			{
				Type itemType = item.GetType();

				// Close is called with olDiscard, so unsaved changes to the item are dropped. If
				// the type has several Close overloads, GetMethod throws AmbiguousMatchException
				// and the method logs and returns false.
				MethodInfo mi = itemType.GetMethod("Close");
				if (mi != null)
				{
					mi.Invoke(item, new object[] { extOutlook.Enums.OlInspectorClose.olDiscard });
					bResult = true;
				}

				// Only a parameterless Dispose is looked up; the result reflects whether Close was
				// found, not Dispose.
				MethodInfo dispose = itemType.GetMethod("Dispose", Type.EmptyTypes);
				if (null != dispose)
				{
					dispose.Invoke(item, null);
				}

				item = null;
			}
			catch (Exception exp)
			{
				Logger.Log(Level.Error, "Exception: CloseOutlookItem {0}", exp.Message);
				bResult = false;
			}

			return bResult;
		}

		private void ConvertSelectedEmailsToPDF()
		{
			// A null list means nothing was selected and the user has already been told.
			List<object> selectedItems = GetOutlookSelectedItemList();

			if (null != selectedItems)
			{
				new ListOfItemConvertor(selectedItems, SettingsCreatePDF, this).Convert();
			}
		}

        private void ConvertSelectedFolderToPDF()
        {
            extOutlook.MAPIFolder currentFolder = ((Welvitor.OfficeAddin.Net.Connect.ConnectOutlook)ConnectBase).ActiveExplorer.CurrentFolder;
            extOutlook._Items items = currentFolder.Items;

            // An empty folder returns silently, before any confirmation prompt.
            if (items.Count == 0)
                return;

            // The prompt shows the item count and folder name; anything other than Yes cancels.
            if (MessageBox.Show(string.Format(Strings.Msg_Info_ConvertSelectedFolderToPDF, items.Count, currentFolder.Name),
                Strings.Msg_Info_ConfirmToCreatePDFFiles,
                MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;

            // Every item in the folder is converted, not only the selected ones.
            new ListOfItemConvertor(new List<object>((IEnumerable<object>)items), SettingsCreatePDF, this).Convert();
        }

		private void ConvertSelectedTextToPDF()
		{
			Welvitor.OfficeAddin.Net.Wrappers.ResultIsSelectedText result = IsActiveMailItemTextSelected();
			
			if (Welvitor.OfficeAddin.Net.Wrappers.ResultIsSelectedText.ExistsSelection == result)
			{
				// Converts only the single active mail item; the selection itself is read later
				// through the editor documents.
				new ListOfMailItemWithSelectionConvertor(
					new List<extOutlook.MailItem>(
					new extOutlook.MailItem[] { GetActiveMailItem() }),
					SettingsCreatePDF, this).Convert();
			}
			else
			{
				string sError = string.Empty;

				// NoSelection and NotSupported get different messages; both use the same stop
				// icon.
				if (Welvitor.OfficeAddin.Net.Wrappers.ResultIsSelectedText.NoSelection == result)
				{
					sError = string.Format(Strings.Msg_Info_SelectTextOnEmailToCreatePDF);
				}
				else
				{
					sError = string.Format(Strings.Msg_Info_SelectTextOnEmailNoSupportedToCreatePDF);
				}

				MessageBox.Show(sError,
					Strings.AddinFriendlyName, MessageBoxButtons.OK, MessageBoxIcon.Stop);

				(ConnectBase as Welvitor.OfficeAddin.Net.Connect.ConnectOutlook).InvalidateRibbon();
			}

		}

		private void ConvertAttachmentsInSelectedEmailsToPDF()
		{
			// Collects the non-embedded attachments of every selected item into one list.
			new ListOfAttachmentConvertor(GetListOfSelectedItemsAttachments(), SettingsCreatePDF, this).Convert();
		}

		private void ConvertAttachmentSelectionToPDF()
		{
			new ListOfAttachmentConvertor(
					new List<extOutlook.Attachment>((IEnumerable<extOutlook.Attachment>)((Welvitor.OfficeAddin.Net.Connect.ConnectOutlook)ConnectBase).AttachmentSelection),
					SettingsCreatePDF, this).Convert();
		}

		/// <summary>
		/// Returns null or a non-empty list, never an empty one. An empty result shows a message
		/// only when bShowErrorMessage is true; having neither inspector nor explorer returns null
		/// without a message.
		/// </summary>
		private List<object> GetOutlookSelectedItemList(bool bShowErrorMessage = true)
		{
			List<object> selectedItems = new List<object>();

			try
			{
                extOutlook.Explorer activeExplorer = ((Welvitor.OfficeAddin.Net.Connect.ConnectOutlook)ConnectBase).ActiveExplorer;
                extOutlook._Inspector inspector = ((Welvitor.OfficeAddin.Net.Connect.ConnectOutlook)ConnectBase).GetActiveInspector();

				// An inspector wins only while the explorer is not in focus, so an open mail
				// window is used instead of the explorer selection behind it.
				if ((null != inspector) &&
					!((Welvitor.OfficeAddin.Net.Connect.ConnectOutlook)ConnectBase).IsActiveExplorerInFocus())
				{
					selectedItems.Add(inspector.CurrentItem);
				}
				else if (null != activeExplorer)
				{
					// The Selection wrapper is released after its items are copied into the list.
					using (Welvitor.OfficeAddin.Net.Wrappers.ComUtils.AutoReleaseNetOffice<extOutlook.Selection> selection = new Welvitor.OfficeAddin.Net.Wrappers.ComUtils.AutoReleaseNetOffice<extOutlook.Selection>(activeExplorer.Selection))
						selectedItems.AddRange((IEnumerable<object>)selection.NetOfficeObject);
				}
				else
                    return null;
			}
			catch
			{
			}

			if (selectedItems.Count == 0)
			{
				// Show Error
				if (bShowErrorMessage)
				{
					MessageBox.Show(
						string.Format(Strings.Msg_Info_SelectAnEmailToCreatePDF),
						Strings.AddinFriendlyName, MessageBoxButtons.OK, MessageBoxIcon.Information);
				}

				selectedItems = null;
			}

			return selectedItems;
		}

		private bool IsEmbeddedAttachment(extOutlook.Attachment attachment)
		{
			try
			{
				// First test: the attachment is treated as embedded when this property reads back
				// as 4. If it cannot be read, the HTML-body check below is used instead.
				object attachExtensionProp =
					attachment.PropertyAccessor.GetProperty(@"http://schemas.microsoft.com/mapi/proptag/0x37140003");

				return ((int)attachExtensionProp == 4);

			}
			catch (Exception) { }

			try
			{
				//ExcludeInlineFiles:
				//Works greetest - if we found 'img src = cid' tag in HTML body and fileName is the same as found in attachment filename;
				//This method works greatests for inline attachemnts in emails
				string HTMLBody = ObjectReflection.GetPropertyValue(attachment.Parent, "HTMLBody") as string;

				// Only the HTMLBody is lowercased, not the file name, before searching for "cid:"
				// followed by the name.
				return (null != HTMLBody) && HTMLBody.ToLower().Contains("cid:" + attachment.FileName);
			}
			catch (Exception) { }

			return false;
		}

		private List<extOutlook.Attachment> GetListOfSelectedItemsAttachments()
		{
			List<extOutlook.Attachment> listOfAttachments = new List<extOutlook.Attachment>();

			List<object> selectedItems = GetOutlookSelectedItemList();

			if (null != selectedItems)
			{
				for (int i = 0; i < selectedItems.Count; i++ )
				{
					listOfAttachments.AddRange(GetAttachmentsFromItem(selectedItems[i]));
				}
			}

			return listOfAttachments;
		}

		/// <summary>
		/// Skips embedded attachments and walks indexes from Count down to 1; if the Attachments
		/// value is not an Attachments collection, the list is empty.
		/// </summary>
		private List<extOutlook.Attachment> GetAttachmentsFromItem(object item)
		{
			List<extOutlook.Attachment> listOfAttachments = new List<extOutlook.Attachment>();

			extOutlook.Attachments attachments = ObjectReflection.GetPropertyValue(item, "Attachments") as extOutlook.Attachments;

			if (null != attachments)
			{
				for (int i = attachments.Count; i > 0; i--)
				{
					if (!IsEmbeddedAttachment(attachments[i]))
					{
						listOfAttachments.Add(attachments[i]);
					}
				}
			}

			return listOfAttachments;
		}

		private bool SaveSelectionToTempFile(extWord.Selection selection, ConvertedFileInfo cfi)
		{
			Logger.LogStack(Level.Info, selection, cfi);

			if (null == selection || cfi == null)
			{
				Logger.Log(Level.Error, "SaveSelectionToTempFile failed: no Selection or invalid target name");
				return false;
			}

			// The extension is set before cfi.TempFullName is read below.
			cfi.TempFileExt = FileUtilities.GetDefaultFormatDoc(ConnectBase.ApplicationVersion);

			extWord.Application app = null;
			extWord.Document doc = null;

			try
			{
				// A separate hidden Word instance with alerts turned off holds the copied
				// selection, so the user's open document is not changed.
				app = new extWord.Application();
				app.DisplayAlerts = extWord.Enums.WdAlertLevel.wdAlertsNone;
				app.Visible = false;
				doc = app.Documents.Add();

				// Copy goes through the system clipboard, so its previous contents are replaced.
				selection.Copy();
				app.Selection.Paste();
				app.ActiveDocument.Select();
				// After selecting the whole new document, its line spacing is copied from the
				// source selection, and the space before and after paragraphs is set to 0.01 line
				// units.
				app.Selection.ParagraphFormat.LineSpacing = selection.ParagraphFormat.LineSpacing;
				app.Selection.ParagraphFormat.LineUnitBefore = 0.01F;
				app.Selection.ParagraphFormat.LineUnitAfter = 0.01F;
				doc.SaveAs(cfi.TempFullName, extWord.Enums.WdSaveFormat.wdFormatDocumentDefault);

			}
			catch (Exception exc)
			{
				MessageBox.Show(
					string.Format("{0}{1}{1}{2}",
					Strings.Msg_Error_ErrorOccured,
					Environment.NewLine,
					exc.Message),
					Strings.AddinFriendlyName,
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);

				Logger.Log(Level.Error, "Exception: {0}", exc.ToString());
				return false;
			}
			finally
			{
				// The temp document and Word instance are closed whether saving succeeded or not.
				ExtensionMethods.DocumentExt.CloseDoc(doc);
				ExtensionMethods.ApplicationExt.CloseApp(app);
			}

			return true;
		}

		private bool SaveSelectionToTempFile(extOutlook.MailItem mailItem, extMSHTML.IHTMLTxtRange range, ConvertedFileInfo cfi)
		{
			Logger.LogStack(Level.Info, range, cfi);

			if (null == range || cfi == null)
				return false;

			cfi.TempFileExt = @".html";

			try
			{
				// Keeps the original head and body tag but replaces the body content with the
				// selected HTML, inserted as it is, so the page styles still apply.
				string newHtml = Regex.Replace(mailItem.HTMLBody, @"(<body[^>]*>)(.*?)(<\/body>)", m => m.Groups[1].Value + range.htmlText + m.Groups[3].Value, RegexOptions.Singleline | RegexOptions.IgnoreCase);

				// The writer is opened with OpenOrCreate, so an existing file at the same path is
				// overwritten from the start.
				StreamWriter sw = new StreamWriter(new FileStream(cfi.TempFullName, FileMode.OpenOrCreate, FileAccess.Write));
				sw.Write(newHtml);
				sw.Close();

				// Every attachment is saved into the temp folder beside the HTML file, skipping
				// names that GetAttachmentPathInFolder rejects.
				foreach (extOutlook.Attachment attachment in mailItem.Attachments)
				{
					string attPath = GetAttachmentPathInFolder(cfi.TempFolder, attachment.FileName);
					if (null == attPath)
					{
						Logger.Log(Level.Error, "Skipped attachment with invalid file name: {0}", attachment.FileName);
						continue;
					}

					attachment.SaveAsFile(attPath);
				}
			}
			catch (Exception exc)
			{
				MessageBox.Show(
					string.Format("{0}{1}{1}{2}",
					Strings.Msg_Error_ErrorOccured,
					Environment.NewLine,
					exc.Message),
					Strings.AddinFriendlyName,
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);

				Logger.Log(Level.Error, "Exception: {0}", exc.ToString());
				return false;
			}

			return true;
		}

		/// <summary>
		/// Returns a path in the folder, or null when the name is unusable. GetFileName drops any
		/// directory part first, so "..\x.txt" in folder "C:\tmp" becomes "C:\tmp\x.txt".
		/// </summary>
		private static string GetAttachmentPathInFolder(string folder, string fileName)
		{
			try
			{
				string name = Path.GetFileName(fileName ?? string.Empty);
				if (string.IsNullOrEmpty(name) || name == "." || name == "..")
					return null;

				string path = Path.Combine(folder, name);
				// A separator is appended to the resolved folder so that "C:\tmp" does not accept
				// paths under "C:\tmp2"; an empty folder means the current directory.
				string fullFolder = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder)
					.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;

				if (!Path.GetFullPath(path).StartsWith(fullFolder, StringComparison.OrdinalIgnoreCase))
					return null;

				return path;
			}
			catch (ArgumentException)
			{
				return null;
			}
		}

		private bool SaveAttachmentToTempFile(extOutlook.Attachment attachment, ConvertedFileInfo cfi)
		{
			Logger.LogStack(Level.Info, attachment, cfi);

			if (attachment == null || cfi == null)
				return false;

			// The path is recorded before saving, so ConvertAttachmentToPDF can queue it for
			// deletion even when the save fails.
			cfi.OutlookTempFileName = cfi.TempFullName;

			try
			{
				attachment.SaveAsFile(cfi.TempFullName);
			}
			catch (Exception exc)
			{
				MessageBox.Show(
					string.Format("{0}{1}{1}{2}",
					Strings.Msg_Error_ErrorOccured,
					Environment.NewLine,
					exc.Message),
					Strings.AddinFriendlyName,
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);

				Logger.Log(Level.Error, "Exception: {0}", exc.ToString());
				return false;
			}

			return true;
		}

		public bool SaveItemToTempFile(object Item, ConvertedFileInfo cfi)
		{
			Logger.LogStack(Level.Info, Item, cfi);

			if (Item == null || cfi == null)
				return false;

			try
			{
				// Contacts are saved as vCard with ".vcf"; every other item is saved as Unicode
				// MSG with ".msg". The extension is set before cfi.TempFullName is read.
				extOutlook.Enums.OlSaveAsType itemType = DetectSaveAsType(Item);
				cfi.TempFileExt = (extOutlook.Enums.OlSaveAsType.olVCard == itemType) ? ".vcf" : ".msg";

				// SaveAs is invoked by reflection with explicit parameter types, so any item type
				// exposing that overload works.
				ObjectReflection.InvokeMethod(Item,
										"SaveAs", new object[] { cfi.TempFullName, itemType },
										new Type[] { typeof(string), typeof(extOutlook.Enums.OlSaveAsType) });

				Logger.Log(Level.Info, "OutlookItem.SaveAs({0}, {1})", cfi.TempFullName, cfi.TempFileExt);
			}
			catch (Exception exc)
			{
				MessageBox.Show(
					string.Format("{0}{1}{1}{2}",
					Strings.Msg_Error_ErrorOccured,
					Environment.NewLine,
					exc.Message),
					Strings.AddinFriendlyName,
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);

				Logger.Log(Level.Error, "Exception: {0}", exc.ToString());
				return false;
			}

			return true;
		}

		public static extOutlook.Enums.OlSaveAsType DetectSaveAsType(object ItemObject)
		{
			// Null and any non-contact object both map to Unicode MSG.
			if (null == ItemObject || !(ItemObject is extOutlook.ContactItem))
				return extOutlook.Enums.OlSaveAsType.olMSGUnicode;

			return extOutlook.Enums.OlSaveAsType.olVCard;
		}

		/// <summary>
		/// No document container is supplied for Outlook; callers always receive null.
		/// </summary>
		protected override object GetDocumentContainer()
		{
			return null;
		}

		#endregion
	}
}
