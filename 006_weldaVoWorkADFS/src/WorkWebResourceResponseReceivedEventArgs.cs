/*
 * Wraps a WebView2 WebResourceResponseReceived event: Request and Response are read from
 * TargetObject when it has them, and otherwise come from the values set.
 */
using System;
using Microsoft.Web.WebView2.Core;

namespace weldaVo.Work.ADFS
{
    /// <summary>
    /// WebResourceResponseReceived of the browser control in Work types: the request's URI and
    /// method, the response's status code.
    /// </summary>
    public class WorkWebResourceResponseReceivedEventArgs : EventArgs
    {
        public class WorkRequest
        {
            public string Uri { get; set; }
            public string Method { get; set; }
        }

        public class WorkResponse
        {
            public int StatusCode { get; set; }
        }

        private WorkRequest _request;
        private WorkResponse _response;

        public CoreWebView2WebResourceResponseReceivedEventArgs TargetObject { get; set; }

        public WorkRequest Request
        {
            get
            {
                // A new WorkRequest is built on each read, so changes to the returned object are
                // lost; the setter only matters when TargetObject or its Request is null.
                if (TargetObject?.Request != null)
                    return new WorkRequest { Uri = TargetObject.Request.Uri, Method = TargetObject.Request.Method };
                return _request;
            }
            set { _request = value; }
        }

        public WorkResponse Response
        {
            get
            {
                // The same applies to Response: each read returns a fresh copy that holds only the
                // status code.
                if (TargetObject?.Response != null)
                    return new WorkResponse { StatusCode = TargetObject.Response.StatusCode };
                return _response;
            }
            set { _response = value; }
        }
    }
}
