using System;
using NetOffice.OfficeApi;
using _Word = NetOffice.WordApi;
using Welvitor.OfficeAddin.Net.Common.Exceptions;
using Welvitor.OfficeAddin.Net.UI.Properties;
using Welvitor.OfficeAddin.Net.Utils;
using Welvitor.OfficeAddin.Net.Common.Enums;
using Welvitor.OfficeAddin.Net.Common;
using NetOffice.OfficeApi.Enums;
using NetOffice.WordApi;
using Welvitor.OfficeAddin.Net.Connect;

namespace Welvitor.OfficeAddin.Net.ClassicUI
{
    /// <summary>
    /// The ClassicUI is the "traditional" UI of Office (command bars/ toolbars/ menubars). 
    /// The ClassicUI for Word contains 
    ///   - Toolbar Buttons that create a PDF, a secure PDF, a PDF attached to an email, and one that opens the Addin Properties Window.
    ///   - A Welvitor PDF Tools Menu with the same options as the Toolbar Buttons.
    ///   - normalDotTemplate, a template containing UI settings that are applied to the active document on startup
    /// </summary>
    public class ClassicUIWord : ClassicUI
    {
        /// <summary>
        /// objects contains the normal.dot template that is associated with the account from which the Word Add-In 
        /// is started. This template contains document independent UI settings that are re-applied to the active
        /// document on startup of the Add-In.
        /// </summary>
        private _Word.Template normalDotTemplate;

        /// <summary>
        /// creates new ClassicUIWord object
        /// </summary>
        /// <param name="connectBase"></param>
        public ClassicUIWord(ConnectBase connectBase)
            : base(connectBase)
        {
        }

        /// <summary>
        /// The order matters: the template must be found first, because RemoveGui and SetupGui both
        /// set it as CustomizationContext, and old controls are removed before new ones are added
        /// so the menu is not duplicated.
        /// </summary>
        public void SetupClassicGui()
        {
            GetNormalDotTemplate();
            RemoveGui();
            SetupGui();
        }

        /// <summary>
        /// Creates the gui for generic actions
        /// </summary>
        private void SetupGui()
        {
            Logger.LogStack(Level.Debug);
            _Word.Application application = ((ConnectWord)connectBase).WordApplication;
            // Word stores command bar changes in the CustomizationContext; pointing it at the
            // normal template keeps the changes out of the open document.
            application.CustomizationContext = normalDotTemplate;

            CreateWelvitorCommandBar(application);
            CreateWelvitorMenu(application);
            // Marks the template unchanged so Word does not ask to save the normal template
            // because of these controls.
            normalDotTemplate.Saved = true;
        }

        /// <summary>
        /// Removes the existing ClassicUI from the menu bar
        /// </summary>
        private void RemoveGui()
        {
            Logger.LogStack(Level.Debug);
            _Word.Application application = ((ConnectWord)connectBase).WordApplication;
            // Must be the same context that SetupGui writes to, or the controls added in an
            // earlier run would not be found.
            application.CustomizationContext = normalDotTemplate;

            CommandBar menuBar = null;
            try
            {
                // The indexer throws if the bar is missing; menuBar then stays null and is passed
                // on as null.
                menuBar = application.CommandBars["Menu Bar"];
            }
            catch
            {
            }

            // Calls the overload that takes the bar; that overload receives null when the menu bar
            // was not found.
            RemoveGui(menuBar);
        }

        /// <summary>
        /// Get the normal dot template. If there are several matching a search for "normal" the first is taken.
        /// </summary>
        private void GetNormalDotTemplate()
        {
            // Templates are visited in Word's order, and the first one whose name starts with
            // "normal", in any case, is taken.
            foreach (_Word.Template template in ((_Word.Application) ((ConnectWord) connectBase).WordApplication).Templates)
            {
                if (template.Name.StartsWith("normal", StringComparison.InvariantCultureIgnoreCase))
                {
                    // If no template matches, the field stays null and the later
                    // CustomizationContext assignments get null.
                    normalDotTemplate = template;
                    break;
                }
                // dispose all other templates
                else
                {
                    // Templates that are not kept are disposed right away. The chosen one is kept
                    // for the whole session, and the loop stops there.
                    template.Dispose();
                }
            }
        }

        /// <summary>
        /// Create a command bar to the commandbar collection when it does not exist.
        /// This method adds the "Welvitor Buttons" (Create PDF, Create Secure PDF, Create PDF and Email, Settings)
        /// </summary>
        private void CreateWelvitorCommandBar(Application wordApplication)
        {
            Logger.LogStack(Level.Debug, wordApplication);
            CommandBar commandBar = null;
            try
            {
                // Add throws when a bar with this name already exists in the context, for example
                // one saved in the template.
                commandBar = wordApplication.CommandBars.Add(Strings.WelvitorToolBar, MsoBarPosition.msoBarTop, Type.Missing, true);
                commandBar.Visible = true;
                CreateWelvitorToolbarButton(commandBar, Strings.Button_CreatePDF, @".UIResources.ContextMenu.create_pdf.png", @".UIResources.ContextMenu.create_pdf_mask.bmp", OnClickCreatePDFFromActiveDocument);
                CreateWelvitorToolbarButton(commandBar, Strings.Button_CreateSecurePDF, @".UIResources.ContextMenu.create_secure_pdf.png", @".UIResources.ContextMenu.create_secure_pdf_mask.bmp", OnClickCreateSecurePDFFromActiveDocument);
                CreateWelvitorToolbarButton(commandBar, Strings.Button_CreatePDFAndEmail, @".UIResources.ContextMenu.context_create_pdf_from_email.png", @".UIResources.ContextMenu.context_create_pdf_from_email_mask.bmp", OnClickCreatePDFFromAttachments);
                CreateWelvitorToolbarButton(commandBar, Strings.Menu_Settings, @".UIResources.ContextMenu.settings.png", @".UIResources.ContextMenu.settings_mask.bmp", OnClickSettingsButton);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Exception: {0}", ex.ToString());
                //We couldn't add the CommandBar (probably already exists)
                if (commandBar != null)
                {
                    // A partly built bar is deleted so users never see some buttons without the
                    // others.
                    commandBar.Delete();
                }
            }

        }

        /// <summary>
        /// Creates the Welvitor menu
        /// </summary>
        private void CreateWelvitorMenu(Application wordApplication)
        {
            Logger.LogStack(Level.Debug, wordApplication);
            CommandBarPopup popup = null;
            try
            {
                // Add a popup to the top level menu bar
                popup = (CommandBarPopup)wordApplication.CommandBars["Menu Bar"].Controls.Add(MsoControlType.msoControlPopup, Type.Missing, Type.Missing, Type.Missing, true);
                // Same caption and tag as the other hosts, so code looking for the menu by its
                // caption finds it.
                popup.Caption = Strings.Menu_Welvitor;
                popup.Tag = Strings.Menu_Welvitor;

                CreateWelvitorMenuItem(popup, Strings.Button_CreatePDF, @".UIResources.ContextMenu.create_pdf.png",@".UIResources.ContextMenu.create_pdf_mask.bmp" , OnClickCreatePDFFromActiveDocument);
                CreateWelvitorMenuItem(popup, Strings.Button_CreateSecurePDF, @".UIResources.ContextMenu.create_secure_pdf.png",@".UIResources.ContextMenu.create_secure_pdf_mask.bmp" , OnClickCreateSecurePDFFromActiveDocument);
                CreateWelvitorMenuItem(popup, Strings.Button_CreatePDFAndEmail, @".UIResources.ContextMenu.context_create_pdf_from_email.png", @".UIResources.ContextMenu.context_create_pdf_from_email_mask.bmp" , OnClickCreatePDFFromAttachments);
                CreateWelvitorMenuItem(popup, Strings.Menu_Settings, @".UIResources.ContextMenu.settings.png",@".UIResources.ContextMenu.settings_mask.bmp" , OnClickSettingsButton);

            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Exception: {0}", ex.ToString());
                // Something went horribly wrong here, we could not add the menu item we need to remove the popup
                // so the UI is not messed up!
                if (popup != null)
                {
                    // The popup is removed so the menu bar is not left with an empty or
                    // half-filled entry.
                    popup.Delete();
                }
            }
        }

        /// <summary>
        /// Creates a context menu in word. The context menu is added to the context menu shown 
        /// when the user right-clicks on text (CommandBar with name "Text").
        /// </summary>
        private void CreateWelvitorContextMenu(Application wordApplication)
        {
            Logger.LogStack(Level.Debug, wordApplication);
            CommandBarPopup popup = null;
            try
            {
                // "Text" is the Word bar shown when the user right-clicks on text.
                popup = (CommandBarPopup)wordApplication.CommandBars["Text"].Controls.Add(MsoControlType.msoControlPopup, Type.Missing, Type.Missing, Type.Missing, true);
                popup.Caption = ContextName;
                popup.Tag = ContextName;

                // This entry reuses the active-document handler despite its e-mail caption, so it
                // makes a PDF of the current document.
                CreateWelvitorMenuItem(popup, Strings.Button_CreatePDF + " " + Strings.Button_CreatePDFFromEmail, @".UIResources.ContextMenu.context_create_pdf_from_email.png", @".UIResources.ContextMenu.context_create_pdf_from_email_mask.bmp" , OnClickCreatePDFFromActiveDocument);
                CreateWelvitorMenuItem(popup, Strings.Button_CreatePDF + " " + Strings.Button_CreatePDFFromAttachments, @".UIResources.ContextMenu.context_create_pdf_from_email.png", @".UIResources.ContextMenu.context_create_pdf_from_email_mask.bmp" , OnClickCreatePDFFromAttachments);
                CreateWelvitorMenuItem(popup, Strings.Menu_Settings, @".UIResources.ContextMenu.settings.png", @".UIResources.ContextMenu.settings_mask.bmp" , OnClickSettingsButton);

            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Exception: {0}", ex.ToString());
                //Something went horribly wrong here, as we couldnt add the menu item, we need to remove the popup
                if (popup != null)
                {
                    popup.Delete();
                }
            }
        }

        private void OnClickCreatePDFFromAttachments(CommandBarButton button, ref bool CancelDefault)
        {
            // Word's "PDF and e-mail" uses the Email source with CreatePDFAndAttach, unlike
            // Outlook, where "Attachments" means converting the mail's attachments.
            connectBase.AddinManager.SettingsCreatePDF.PDFDataSource = PDFDataSource.Email;
            connectBase.AddinManager.CreatePDFAndAttach();
        }
    }
}
