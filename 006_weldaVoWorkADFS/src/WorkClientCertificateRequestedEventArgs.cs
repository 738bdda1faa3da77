using System;
using Microsoft.Web.WebView2.Core;

namespace weldaVo.Work.ADFS
{
    /// <summary>
    /// ClientCertificateRequested of the browser control; handlers work on TargetObject.
    /// </summary>
    public class WorkClientCertificateRequestedEventArgs : EventArgs
    {
        public CoreWebView2ClientCertificateRequestedEventArgs TargetObject { get; set; }
    }
}
