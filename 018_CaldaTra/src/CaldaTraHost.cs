/*
 * Connects the XFA scripting host's callbacks for page moves, focus, message boxes, printing and
 * file picking to an IXfaHostDocument. The host keeps its own page counter and changes it only
 * when the document accepts the navigation request. If a focus request fails, its target is stored
 * and retried once on the document's next state change.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using CaldaTra.Messages;
using Serilog;
using TallComponents.PDF.JavaScript.Scripting;

namespace CaldaTra
{
    public class CaldaTraHost : XFAHost
    {
        /// <summary>
        /// Subscribing here lets a focus request that could not be met be retried once the document
        /// reports a state change.
        /// </summary>
        public CaldaTraHost(IXfaHostDocument doc)
        {
            this.doc = doc;
            doc.DocumentStateChanged += OnDocumentStateChanged;
        }

        void OnDocumentStateChanged(object sender, DocumentUpdatedEventArgs eventArgs)
        {
            if (deferredNavigationTarget != null)
            {
                // Try to perform the deferred navigation
                if (!doc.RequestNavigation(NavigationType.SetFocus, deferredNavigationTarget, deferredNavigationWidgetIndex))
                {
                    Log.Warning("Navigation destination does not exist: " + deferredNavigationTarget);
                }
            }
            // The target is cleared whether or not the retry succeeded, so each deferred focus is
            // attempted once only.
            deferredNavigationTarget = null;
        }

        private readonly IXfaHostDocument doc;
        private string deferredNavigationTarget;
        private int? deferredNavigationWidgetIndex;

        protected override int CurrentPage
        {
            get
            {
                return currentPage;
            }
            set
            {
                // Negative pages are ignored. The counter moves only when the document accepts the
                // request, so setting 3 on a refused request leaves currentPage unchanged.
                if (value >= 0 && doc.RequestNavigation(NavigationType.ToPage, null, pageNumber: value))
                {
                    currentPage = value;
                }
            }
        }
        int currentPage;

        protected override void PageUp()
        {
            // The request is sent before the bound check, so on page 0 it still goes out but the
            // counter stays at 0.
            if (doc.RequestNavigation(NavigationType.PageUp, "") && currentPage > 0)
            {
                currentPage--;
            }
        }

        protected override void PageDown()
        {
            // No upper bound is checked here; the counter rises each time the document accepts the
            // request.
            if (doc.RequestNavigation(NavigationType.PageDown, ""))
            {
                currentPage++;
            }
        }

        /// <summary>
        /// Navigates to the element specified by the SOM expression, or the closest element to it
        /// </summary>
        /// <param name="somExpression">SOM-Expression of the element to navigate to (or close to it)</param>
        /// <param name="widgetIndex">Index of the desired widget</param>
        protected override void SetFocus(string somExpression, int widgetIndex)
        {
            // A success clears any stored target, so an older deferred focus is not replayed over
            // this one.
            if (!doc.RequestNavigation(NavigationType.SetFocus, somExpression, widgetIndex))
            {
                // Cannot find the specified item. Set it up to be executed later:
                deferredNavigationTarget = somExpression;
                deferredNavigationWidgetIndex = widgetIndex;
            }
            else
            {
                deferredNavigationTarget = null;
            }
        }


        protected override AlertResult MessageBox(string message, string title, AlertIcon icon, AlertButtons buttons)
        {
            // Splits the enum name before each capital letter except the first, so a name such as
            // YesNoCancel becomes Yes, No, Cancel.
            var split = Regex.Split(buttons.ToString(), @"(?<!^)(?=[A-Z])");
            var result = doc.RequestMessageBox(icon.ToString(), title, message, split);
            return result;
        }

        protected override void Print(
            bool displayPrintDialog,
            int startPage,
            int endPage,
            bool displayCancelDialog,
            bool shrinkPage,
            bool printAsImage,
            bool printInReverseOrder,
            bool printAnnotations)
        {
            var printParameters = new PrintParameters
            {
                DisplayPrintDialog = displayPrintDialog,
                StartPage = startPage,
                EndPage = endPage,
                DisplayCancelDialog = displayCancelDialog,
                ShrinkPage = shrinkPage,
                PrintAsImage = printAsImage,
                PrintInReverseOrder = printInReverseOrder,
                PrintAnnotations = printAnnotations
            };

            doc.RequestPrint(printParameters);
        }

        protected override string SelectFileName(string filter, FileDialogIntent intent)
        {
            var type = intent == FileDialogIntent.SaveAs ? FilePickerType.SaveAsFile : FilePickerType.OpenFile;
            var files = doc.RequestFilePicker(type, filter, false, filter.Contains("*.*"));

            // Only the first picked file is used; a null or empty result gives null.
            return files != null && files.Count > 0 ? files[0] : null;
        }
    }
}
