/*
 * Navigate remembers the caller's synchronization context and starts Play on a thread-pool task,
 * so it returns at once and the events arrive later. Play loads the page, posts
 * NavigationCompleted, then posts the credentials to the form's action. If the answer is a
 * redirect, it posts NavigationStarting with the target and loads that target once. The events are
 * raised through the captured context, not on the worker thread.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace weldaVo.Work.ADFS.Tests
{
    /// <summary>
    /// Stand-in for the WebView2 browser of the sign-in windows (its runtime can't run here): loads
    /// the page over HTTP, fills in user and password, submits the form and follows the redirect,
    /// raising the navigation events the real control raises.
    /// </summary>
    internal sealed class BrowserStandIn : Control, IWebView2BrowserView
    {
        private readonly string _user;
        private readonly string _password;
        private SynchronizationContext _ui;

        public BrowserStandIn(string user, string password)
        {
            _user = user;
            _password = password;
        }

        public string DocumentTitle { get; private set; }
        public bool RemoteDebuggingActivated => false;

        public event EventHandler<WorkNavigationStartingEventArgs> WorkNavigationStarting;
        public event EventHandler<WorkNavigationCompletedEventArgs> WorkNavigationCompleted;
        public event EventHandler<WorkWebResourceResponseReceivedEventArgs> WorkWebResourceResponseReceived;
        public event EventHandler<WorkClientCertificateRequestedEventArgs> WorkClientCertificateRequested;

        public void InitBrowser() { }
        public void Stop() { }
        public void DisposeBrowser() { Dispose(); }
        public void PatchFocus() { }
        /// <summary>
        /// Scripts are not run; the JSON text null is returned, as for a script with no result.
        /// </summary>
        public Task<string> ExecuteScriptAsync(string javaScript) { return Task.FromResult("null"); }
        /// <summary>
        /// Post data and extra headers are ignored, so this overload starts with a plain GET as
        /// well.
        /// </summary>
        public void Navigate(string url, string postData, string extraHeaders) { Navigate(url); }

        public void Navigate(string url)
        {
            // Called on a WinForms UI thread, this is the UI context. Elsewhere, the default
            // context posts the events to the thread pool.
            _ui = SynchronizationContext.Current ?? new SynchronizationContext();
            Task.Run(() => Play(url));
        }

        private void Play(string url)
        {
            var page = Request(url, null, out _);
            // Takes the first title, matched lazily; a page without one leaves an empty title.
            DocumentTitle = Regex.Match(page, "<title>(.*?)</title>").Groups[1].Value;
            // Completed is reported for the first page only, before the form is sent.
            _ui.Post(_ => WorkNavigationCompleted?.Invoke(this, new WorkNavigationCompletedEventArgs { IsSuccess = true }), null);

            // The action is HTML-decoded and resolved against the page address, so a relative
            // action post on a page at /a/page becomes /a/post. With no action attribute, the
            // empty string resolves to the page itself.
            string action = WebUtility.HtmlDecode(Regex.Match(page, "action=\"([^\"]*)\"").Groups[1].Value);
            var target = new Uri(new Uri(url), action).ToString();
            Request(target, "user_id=" + Uri.EscapeDataString(_user) + "&password=" + Uri.EscapeDataString(_password), out string location);
            // Without a redirect, no NavigationStarting is raised and nothing more is loaded.
            if (location == null)
                return;

            _ui.Post(_ => WorkNavigationStarting?.Invoke(this, new WorkNavigationStartingEventArgs { Uri = location }), null);
            // Only one redirect is followed, and its body is read and discarded.
            Request(location, null, out _);
        }

        private static string Request(string url, string form, out string location)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            // Redirects are turned off so the 3xx status and its Location header reach this code.
            request.AllowAutoRedirect = false;
            if (form != null)
            {
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                byte[] body = Encoding.UTF8.GetBytes(form);
                using (var s = request.GetRequestStream())
                    s.Write(body, 0, body.Length);
            }
            using (var response = (HttpWebResponse)request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                // For a 302 status, 302 / 100 is 3, so any 3xx status hands back Location and
                // other statuses give null. A 4xx or 5xx status makes GetResponse throw, which
                // ends Play.
                location = (int)response.StatusCode / 100 == 3 ? response.Headers["Location"] : null;
                return reader.ReadToEnd();
            }
        }
    }
}
