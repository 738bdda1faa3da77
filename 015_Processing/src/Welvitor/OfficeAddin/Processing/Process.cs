/*
 * Captures the Word application's active document once, at construction, and uses two option flags
 * that both start true to decide whether to run an extraction. ExtractOnBackground returns OK
 * without showing anything when both flags are off. Otherwise it shows a modal ProgressForm,
 * passing it the flags, the document, XmlPath and the application, and returns the form's dialog
 * result. The form runs inside a Suspender's using block, so Word's visibility, screen updating
 * and selection are restored after the form closes.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using NetOffice.WordApi;
using NetOffice.WordApi.Enums;
using Welvitor.OfficeAddin.Processing.Containers;
using Welvitor.OfficeAddin.Processing.UI;

namespace Welvitor.OfficeAddin.Processing
{
    public class Process
    {
        private readonly Document _document;
        private readonly NetOffice.WordApi.Application _wordApplication;

        private bool _convertHeadingsToBookmarks = true;
        private bool _detectActiveElements = true;
        
        private WdBuiltinStyle[] _headingsStyle =
        {
            WdBuiltinStyle.wdStyleHeading1,
            WdBuiltinStyle.wdStyleHeading2,
            WdBuiltinStyle.wdStyleHeading3,
            WdBuiltinStyle.wdStyleHeading4,
            WdBuiltinStyle.wdStyleHeading5,
            WdBuiltinStyle.wdStyleHeading6,
            WdBuiltinStyle.wdStyleHeading7,
            WdBuiltinStyle.wdStyleHeading8,
            WdBuiltinStyle.wdStyleHeading9
        };
        
        private List<HyperlinkInformation> _hyperlinkList = new List<HyperlinkInformation>();

        public Process(NetOffice.WordApi.Application wordApplication)
        {
            _wordApplication = wordApplication;
            // The document is read once here, so switching Word's active document later does not
            // change what ExtractOnBackground processes.
            _document = _wordApplication.ActiveDocument;
        }

        /// <summary>
        /// Passed unchanged to ProgressForm; nothing here checks it for null or empty.
        /// </summary>
        public string XmlPath { get; set; }

        public bool ConvertHeadingsToBookmarks
        {
            get { return _convertHeadingsToBookmarks; }
            set { _convertHeadingsToBookmarks = value; }
        }

        public bool DetectActiveElements
        {
            get { return _detectActiveElements; }
            set { _detectActiveElements = value; }
        }

        public DialogResult ExtractOnBackground()
        {
            // With both options off there is nothing to do, so no form appears and Word is not
            // suspended.
            if (!_detectActiveElements && !_convertHeadingsToBookmarks) return DialogResult.OK;

            using (new Suspender(_wordApplication))
            {
                var progressForm = new ProgressForm(_convertHeadingsToBookmarks, _detectActiveElements, _document,
                    XmlPath, _wordApplication);
                var res = progressForm.ShowDialog();

                // The form is disposed inside the using block, so Word's state is restored only
                // after the form has been released.
                progressForm.Dispose();
                return res;
            }
        }
    }
}
