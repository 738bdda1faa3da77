/*
 * Wraps a WebView2 NavigationCompleted event so presenters can also be driven without one. With
 * TargetObject set, both getters read it and ignore set values; without it, they return what was
 * set.
 */
using System;
using Microsoft.Web.WebView2.Core;

namespace weldaVo.Work.ADFS
{
    /// <summary>
    /// NavigationCompleted of the browser control in Work types.
    /// </summary>
    public class WorkNavigationCompletedEventArgs : EventArgs
    {
        private bool _isSuccess;
        private string _webErrorStatus;

        public CoreWebView2NavigationCompletedEventArgs TargetObject { get; set; }

        public bool IsSuccess
        {
            get { return TargetObject != null ? TargetObject.IsSuccess : _isSuccess; }
            set { _isSuccess = value; }
        }

        public string WebErrorStatus
        {
            // The WebView2 status enum is returned as its name.
            get { return TargetObject != null ? TargetObject.WebErrorStatus.ToString() : _webErrorStatus; }
            set { _webErrorStatus = value; }
        }
    }
}
