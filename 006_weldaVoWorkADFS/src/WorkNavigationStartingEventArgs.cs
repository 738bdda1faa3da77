using System;
using Microsoft.Web.WebView2.Core;

namespace weldaVo.Work.ADFS
{
    /// <summary>
    /// NavigationStarting of the browser control in Work types. Values come from TargetObject when
    /// the WebView2 control raised it; another browser sets them directly.
    /// </summary>
    public class WorkNavigationStartingEventArgs : EventArgs
    {
        private string _uri;
        private bool _cancel;

        public CoreWebView2NavigationStartingEventArgs TargetObject { get; set; }

        public string Uri
        {
            get { return TargetObject != null ? TargetObject.Uri : _uri; }
            set { _uri = value; }
        }

        public bool Cancel
        {
            get { return TargetObject != null ? TargetObject.Cancel : _cancel; }
            set
            {
                _cancel = value;
                if (TargetObject != null)
                    TargetObject.Cancel = value;
            }
        }
    }
}
