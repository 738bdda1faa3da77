/*
 * Runs a login form that hosts an embedded browser. It subscribes to the form's load, closing,
 * load-failed and refresh events, creates the browser through a factory, routes the browser's
 * navigation, resource-response and client-certificate events to overridable hooks, and navigates
 * to LoginUrl. Initialize must run after construction, because nothing is wired before it. The
 * closing and refresh paths detach browsers through RemoveWebBrowser, which unsubscribes, stops
 * and detaches each one and queues it in RemovedBrowsers; DisposeWebBrowser later disposes that
 * queue. StopBrowserEventHandling is shared by the add and remove steps, so events from a browser
 * that is being removed reach no hook.
 */
namespace weldaVo.Work.ADFS
{
    using System;
    using System.Linq;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Collections.Generic;

    public abstract class WLoginFormPresenterBase
    {
        #region Properties
        /// <summary>
        /// The current browser. It is null before load, after removal, or when creation failed, and
        /// most paths test for null before using it.
        /// </summary>
        protected IWorkBrowserView WebBrowser { get; set; }
        /// <summary>
        /// The host part of LoginUrl, set again on each view load.
        /// </summary>
        protected String Host { get; set; }
        /// <summary>
        /// This flag and the one below are both reset to false at the start of each view load.
        /// </summary>
        protected bool NavErrorOccurred { get; set; }
        protected bool AuthCancelled { get; set; }

        // could be dispose multiple times
        protected List<IWorkBrowserView> RemovedBrowsers { get; set; }
        protected IViewLoginForm FormView { get; set; }
        /// <summary>
        /// Set to true when a browser is removed and to false when one is added. The navigation and
        /// resource-response wrappers return early while it is true.
        /// </summary>
        protected bool StopBrowserEventHandling { get; set; }
        #endregion Properties

        /// <summary>
        /// Must be an absolute, well-formed URL by the time the view loads, or the load handler
        /// throws UriFormatException.
        /// </summary>
        public string LoginUrl { get; set; }
        /// <summary>
        /// Passed to the factory when a browser is created, and used to reset that browser's data
        /// folder on refresh.
        /// </summary>
        public string CallerID { get; set; }

        protected WLoginFormPresenterBase(IViewLoginForm v)
        {
            FormView = v;
            RemovedBrowsers = new List<IWorkBrowserView>();
        }

        public bool RemoteDebuggingActivated
        {
            get
            {
                // Reports false when no browser exists.
                return WebBrowser != null ? WebBrowser.RemoteDebuggingActivated : false;
            }
        }

        /// <summary>
        /// Must be called once after construction. A second call would subscribe each handler
        /// again, because += adds another delegate.
        /// </summary>
        public void Initialize()
        {
            FormView.ViewLoad += new System.EventHandler(FormView_ViewLoad);
            FormView.ViewClosing += new FormClosingEventHandler(FormView_ViewClosing);
            FormView.ViewLoadFailed += new System.EventHandler(FormView_ViewLoadFailed);
            FormView.ViewRefreshBrowser += new System.EventHandler(FormView_ViewRefreshBrowser);
        }

        private void FormView_ViewRefreshBrowser(object sender, EventArgs e)
        {
            // Tears the current browser down before building a new one. Removal unsubscribes and
            // queues it, disposal frees the queue, and only after that is the data folder for
            // CallerID reset, so the new browser starts from reset data. If creation fails, the
            // form closes instead of navigating.
            RemoveWebBrowser();
       
            DisposeWebBrowser();

            WBrowserFactory.ResetBrowserDataFolder(CallerID);
                
            AddWebBrowser();

            // AddWebBrowser swallows creation errors and leaves WebBrowser null, so null here
            // means no browser could be made.
            if (WebBrowser == null)
            {
                FormView.CloseView();
                return;
            }

            StartNavigation(LoginUrl);
        }

        private void FormView_ViewLoadFailed(object sender, EventArgs e)
        {
            // OnFinish stops the browser and closes the view. The control is then detached and the
            // reference cleared, so later null checks treat it as gone.
            OnFinish();

            if (WebBrowser != null)
            {
                Logger.LogMessage("remove browser control from form");
                FormView.RemoveWebBrowser(WebBrowser);
                WebBrowser = null;
            }
        }

        /// <summary>
        /// Stops any navigation before asking the view to close. It is used by the load-failed path
        /// and is open to derived classes.
        /// </summary>
        protected void OnFinish()
        {
            Logger.LogMessage("force closing down the form");

            if (WebBrowser != null)
            {
                Logger.LogMessage("stop browsing");
                WebBrowser.Stop();
            }
            FormView.CloseView();
        }

        private void FormView_ViewClosing(object sender, FormClosingEventArgs e)
        {
           // Closing only detaches and queues the browser. Disposal happens separately, through
           // DisposeWebBrowser.
           RemoveWebBrowser();
        }

        private void FormView_ViewLoad(object sender, System.EventArgs e)
        {
            // A virtual hook that by default just calls AddWebBrowser. A null browser afterwards
            // means creation failed, so the form closes.
            AddWebBrowserOnLoad();

            if (WebBrowser == null)
            {
                FormView.CloseView();
                return;
            }

            FormView.InitView();

            NavErrorOccurred = false;
            AuthCancelled = false;

            // Retrieve the host address of the adfs login url
            // we can use it to validate recevied cookies from the login page redirection
            if (!Uri.IsWellFormedUriString(LoginUrl, UriKind.Absolute))
                throw new UriFormatException(String.Format("invalid login url: {0}", LoginUrl));

            Host = (new Uri(LoginUrl)).Host;

            Logger.LogMessage(String.Format("retrieved host '{0}' from url '{1}'", Host, LoginUrl));

            StartNavigation(LoginUrl);

            FormView.ActivateView();
        }
        protected virtual void AddWebBrowserOnLoad()
        {
            AddWebBrowser();
        }

        protected virtual void StartNavigation(String url)
        {
            Logger.LogMessage(String.Format("navigate to {0}", url));

            // Assumes WebBrowser is set. Both callers here test for null before calling.
            WebBrowser.Navigate(url);

            Logger.LogMessage("WebBrowser.Navigate returned");
        }
        protected virtual void AddWebBrowser()
        {
            // A browser is created only when none exists. An existing one is reused, rewired and
            // added to the form again.
            if (WebBrowser == null)
            {
                Logger.LogMessage("create browser control");

                try
                {
                    // With the base factory call, a throw leaves WebBrowser null and nothing is
                    // added to the form. The error is logged and callers test for that null.
                    CreateBrowserInstance();
                }
                catch (Exception ex)
                {
                    Logger.LogMessage(ex.Message);
                    Logger.LogMessage(ex.StackTrace);
                    return;
                }

                WebBrowser.InitBrowser();
            }

            // Events are wired only when the browser implements IWebView2BrowserView. Other
            // browser kinds are added to the form without these hooks.
            IWebView2BrowserView webView2 = WebBrowser as IWebView2BrowserView;

            if (webView2 != null)
            {
                webView2.WorkNavigationStarting += WebView2Browser_WorkNavigationStarting;
                webView2.WorkNavigationCompleted += WebView2Browser_WorkNavigationCompleted;
                webView2.WorkWebResourceResponseReceived += WebView2Browser_WorkWebResourceResponseReceived;
                webView2.WorkClientCertificateRequested += WebView2Browser_WorkClientCertificateRequested;
            }

            // Turns the wrappers back on after RemoveWebBrowser muted them.
            StopBrowserEventHandling = false;

            Logger.LogMessage("add browser control to form");
            FormView.AddWebBrowser(WebBrowser);
        }

        // This method will be triggered when 2FA is cert based, the system does not show the select certs dialog
        private void WebView2Browser_WorkClientCertificateRequested(object sender, WorkClientCertificateRequestedEventArgs e)
        {
            Logger.LogMessage("Received client certificate requested event");

            // Unlike the other wrappers, this one does not check StopBrowserEventHandling.
            OnClientCertificateRequested(sender, e);
        }

        /// <summary>
        /// This hook and the others below are empty by default. Derived classes override them to
        /// act on browser events.
        /// </summary>
        protected virtual void OnClientCertificateRequested(object sender, WorkClientCertificateRequestedEventArgs e)
        {
        }

        private void WebView2Browser_WorkWebResourceResponseReceived(object sender, WorkWebResourceResponseReceivedEventArgs e)
        {
            if (StopBrowserEventHandling)
                return;

            Logger.LogMessage(String.Format("Received web resource response, Request Uri: {0}, Request Method: {1}, Response status code: {2}",
                    e.Request?.Uri, e.Request?.Method, e.Response?.StatusCode));

            OnWebResourceResponseReceived(sender, e);
        }

        protected virtual void OnWebResourceResponseReceived(object sender, WorkWebResourceResponseReceivedEventArgs e)
        {
        }

        private void WebView2Browser_WorkNavigationStarting(object sender, WorkNavigationStartingEventArgs e)
        {
            if (StopBrowserEventHandling)
                return;

            Logger.LogMessage("Starting navigation to " + e.Uri);

            OnNavigationStarting(sender, e);
        }

        protected virtual void OnNavigationStarting(object sender, WorkNavigationStartingEventArgs e) { }

        private void WebView2Browser_WorkNavigationCompleted(object sender, WorkNavigationCompletedEventArgs e)
        {
            if (StopBrowserEventHandling)
                return;

            Logger.LogMessage(String.Format("Navigation completed, IsSuccess: {0}, WebErrorStatus: {1}", e.IsSuccess, e.WebErrorStatus));

            OnNavigationCompleted(sender, e);
        }

        protected virtual void OnNavigationCompleted(object sender, WorkNavigationCompletedEventArgs e) { }

        protected virtual void CreateBrowserInstance()
        {
            // Overridable so a derived class can supply another browser. Success must leave
            // WebBrowser set, because AddWebBrowser calls InitBrowser on it right after.
            WebBrowser = WBrowserFactory.CreateWebView2(CallerID);
        }

        /// <summary>
        /// Stops the browser without detaching it, unlike RemoveWebBrowser.
        /// </summary>
        protected void StopWebBrowser()
        {
            if (WebBrowser != null)
            {
                Logger.LogMessage("stop browsing");

                WebBrowser.Stop();
            }
        }
        protected virtual void RemoveWebBrowser()
        {
            if (WebBrowser != null)
            {
                IWebView2BrowserView webView2 = WebBrowser as IWebView2BrowserView;

                if (webView2 != null)
                {
                    webView2.WorkNavigationStarting -= WebView2Browser_WorkNavigationStarting;
                    webView2.WorkNavigationCompleted -= WebView2Browser_WorkNavigationCompleted;
                    webView2.WorkWebResourceResponseReceived -= WebView2Browser_WorkWebResourceResponseReceived;
                }

                // Set before Stop and the detach, so events raised during those steps are ignored
                // by the wrappers.
                StopBrowserEventHandling = true;

                Logger.LogMessage("remove browser control from form");

                WebBrowser.Stop();
                FormView.RemoveWebBrowser(WebBrowser);

                // Queued here instead of disposed, so DisposeWebBrowser can dispose it later.
                // Clearing WebBrowser makes the next AddWebBrowser create a fresh instance.
                RemovedBrowsers.Add(WebBrowser);
                WebBrowser = null;
            }
        }

        protected void DisposeWebBrowser()
        {
            // A browser still attached at this point is only logged and dropped, not disposed.
            // Only queued browsers are disposed.
            if (WebBrowser != null)
            {
                Logger.LogMessage("Error: WebBrowser was not removed prior to form closed");
                WebBrowser = null;
            }

            if (RemovedBrowsers.Any())
            {
                foreach (IWorkBrowserView dispose in RemovedBrowsers)
                {
                    // Each dispose is guarded on its own, so one failure does not stop the rest.
                    try
                    {
                        dispose.DisposeBrowser();
                        Logger.LogMessage("disposed WebBrowser instance");
                    }
                    catch (Exception ex)
                    {
                        Logger.LogMessage(ex.Message);
                    }
                }
            }
        }

        protected void ShowFormView()
        {
            // Resizing and centring happen only while the form is still transparent. The form is
            // then made opaque, so later calls only update the caption.
            if (FormView.Transparent)
            {
                Logger.LogMessage("show login form");

                //
                // Resize the form when it is visible
                //
                float WIDTH_SCREEN_RATIO = 0.58f;

                int
                    NORMAL_WIDTH = 640,
                    MAXIMUM_WIDTH = 750;

                int maxWidthAllowed = (int) (SystemInformation.WorkingArea.Width * WIDTH_SCREEN_RATIO);
                // Scales the 750-pixel maximum by the icon size, with 32 as the baseline. Example:
                // 48-pixel icons give 750*48/32 = 1125.
                int maxWidth = MAXIMUM_WIDTH * SystemInformation.IconSize.Width / 32;
                int maxHeight = maxWidth;

                // Example: with a 1920-pixel working area, maxWidthAllowed is 1113. With 48-pixel
                // icons, width = max(640, min(1125, 1113)) = 1113 and height = max(371, min(652,
                // 645)) = 645. Width never drops below 640 and height never below 371.
                FormView.ViewClientSize = new Size(
                    Math.Max(NORMAL_WIDTH, Math.Min(maxWidth, maxWidthAllowed)),
                    Math.Max((int)(NORMAL_WIDTH * WIDTH_SCREEN_RATIO), Math.Min((int)(maxHeight * WIDTH_SCREEN_RATIO), (int)(maxWidthAllowed * WIDTH_SCREEN_RATIO))));

                FormView.Transparent = false;
                FormView.CenterToDisplay();
            }

            //
            // Data comes from the Login form html
            // Here should be the workspace url
            //
            String documentTitle = WebBrowser.DocumentTitle;

            Logger.LogMessage(String.Format("document title: {0}", documentTitle));

            // An empty title keeps the existing caption.
            if (!String.IsNullOrEmpty(documentTitle))
                FormView.FormCaption = documentTitle;
        }
    }
}
