/*
 * Serves the PDF scripting layer's application hooks by forwarding them to an IXfaHostDocument. It
 * handles menu commands, URL launches, dialogs and alerts, and logs script errors. It also holds
 * the runtime highlight switch and colour. Each change to either sends both values to the
 * document, with the colour converted to hex.
 */
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using CaldaTra.Messages;
using Serilog;
using TallComponents.PDF.JavaScript.Scripting;
using TallComponents.PDF.JavaScript.Scripting.Dialog;

namespace CaldaTra
{
    /// <summary>
    /// An app proxy for the PDF Library to be used by WelvitorX
    /// </summary>
    class WelvitorJSApp : App
    {
        private IXfaHostDocument doc;

        /// <summary>
        /// Creates a new instance of <see cref="WelvitorJSApp"/>
        /// </summary>
        public WelvitorJSApp(IXfaHostDocument doc)
        {
            this.doc = doc;
        }

        #region Methods

        /// <summary>
        /// Executes the provided menu item
        /// </summary>
        /// <param name="menuItem">Menu item to execute</param>
        protected override void ExecuteMenuItem(string menuItem)
        {
            // Both attachment item names toggle the panel, and AddFileAttachment shows it with
            // true. Any other name must parse as a MenuItem; Enum.TryParse is case-sensitive here
            // and also accepts numeric strings.
            switch (menuItem)
            {
                case "ShowHideFileAttachment":
                case "ShowHideAttachments":
                    doc.RequestShowAttachments(AttachmentsPanelAction.Toggle, false);
                    break;
                case "AddFileAttachment":
                    doc.RequestShowAttachments(AttachmentsPanelAction.Show, true);
                    break;
                default:
                    if (Enum.TryParse(menuItem, out MenuItem item))
                    {
                        doc.ExecuteMenuItem(item);
                    }
                    else
                    {
                        Log.Warning("Menu item not recognized: {MenuItem}", menuItem);
                    }
                    break;
            }
        }

        protected override void LaunchURL(string url, bool newFrame)
        {
            // Sent to the document as a URI navigation.
            doc.RequestNavigation(NavigationType.Uri, url);
        }

        /// <summary>
        /// Executes the specified dialog
        /// </summary>
        /// <param name="description">The dialog description to display</param>
        protected override void ExecDialog(DialogDescription description)
        {
            // A null description is logged and ignored, so no dialog request reaches the document.
            if (description == null)
            {
                Log.Warning("app.execDialog called without a dialog description");
                return;
            }

            doc.RequestExecDialog(Converters.ConvertDialogDescription(description));
        }

        /// <summary>
        /// Handles a script error
        /// </summary>
        /// <param name="message">Error message</param>
        protected override void OnError(string message)
        {
            Log.Error("JavaScript Error: {Message}", message);
        }

        protected override AlertResult Alert(string message, AlertIcon icon, AlertButtons buttons, string title, TallComponents.PDF.Document document, AlertCheckbox checkbox)
        {
            // Uses the same button-name split as the host's MessageBox, for example YesNo becomes
            // Yes, No.
            var split = Regex.Split(buttons.ToString(), @"(?<!^)(?=[A-Z])");
            var result = doc.RequestMessageBox(icon.ToString(), title, message, split);
            return result;
        }
        #endregion

        #region RuntimeHighlight

        protected override bool RuntimeHighlight
        {
            get
            {
                return runtimeHighlight;
            }
            set
            {
                runtimeHighlight = value;
                // Sends the new switch value together with the current colour, which is null until
                // a script sets one.
                doc.NotifyRuntimeHighlightChanged(value, ConvertColorToHex(runtimeHighlightColor));
            }
        }

        protected override string RuntimeHighlightColor
        {
            get
            {
                return runtimeHighlightColor;
            }
            set
            {
                runtimeHighlightColor = value;
                // Sends the current switch value together with the new colour converted to hex.
                doc.NotifyRuntimeHighlightChanged(runtimeHighlight, ConvertColorToHex(value));
            }
        }

        private string runtimeHighlightColor = null;

        /// <summary>
        /// Highlighting starts switched on, with no colour.
        /// </summary>
        private bool runtimeHighlight = true;

        /// <summary>
        /// Converts a color to hex string
        /// </summary>
        /// <param name="rgbString">Color to convert</param>
        /// <returns>The hex string, or null if the color cannot be read</returns>
        private static string ConvertColorToHex(string rgbString)
        {
            // For example, "255, 0, 128" gives #ff0080. Anything other than three comma-separated
            // integers gives null. The x2 format pads to at least two digits, so 256 becomes 100
            // and the result is longer than seven characters.
            if (string.IsNullOrEmpty(rgbString))
            {
                return null;
            }

            var rgb = rgbString.Split(',');
            if (rgb.Length == 3 && int.TryParse(rgb[0].Trim(), out int red) && int.TryParse(rgb[1].Trim(), out int green) && int.TryParse(rgb[2].Trim(), out int blue))
            {
                return $"#{red:x2}{green:x2}{blue:x2}";
            }

            return null;
        }

        #endregion
    }
}
