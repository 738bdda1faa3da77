/*
 * A WinForms WebView2 control that creates its CoreWebView2 lazily on the first Navigate, using a
 * data folder derived from a caller ID. InitializeAsync builds the environment, then Hook applies
 * settings and subscribes to core events, then the pending navigation is replayed. Core events are
 * mostly logged at debug level, with sensitive header values masked. Control-level navigation
 * events, resource responses and client certificate requests are re-raised as Work* events
 * carrying the original arguments in TargetObject. A static counter names each control, and
 * ResetBrowserDataFolder deletes the data folder path for a caller ID.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using weldaVo.Utilities;
using weldaVo.iwObjects;

namespace weldaVo.Work.ADFS
{
    [ExcludeFromCodeCoverage]
    public class WorkWebView2 : WebView2, IWebView2BrowserView, IWorkBrowserView
    {
        /// <summary>
        /// Settable factory that gives each new control the data folder for callerId. The folder is
        /// assigned after the constructor has run, but before any Navigate can use it.
        /// </summary>
        public static Func<string, IWorkBrowserView> CreateInstance { get; set; } = (callerId) =>
        {
            var webView2 = new WorkWebView2
            {
                UserDataFolder = WorkWebView2.GetBrowserDataFolderPath(callerId)
            };
            return webView2;
        };
        /// <summary>
        /// Changed only by AddInstance, and only upward, so it counts controls constructed rather
        /// than controls alive.
        /// </summary>
        static int _cInstance = 0;
        public static int InstanceCount { get { return WorkWebView2._cInstance; } }

        static void AddInstance()
        {
            WorkWebView2._cInstance++;
        }

        private string UserDataFolder { get; set; }
        /// <summary>
        /// True only after a successful CoreWebView2InitializationCompleted; while false, Navigate
        /// starts initialization instead of navigating.
        /// </summary>
        private bool BrowserReady { get; set; }

        /// <summary>
        /// Set by DisposeBrowser just before base.Dispose, so focus and visibility handling are
        /// skipped while the control tears down.
        /// </summary>
        private bool SelfDisposing { get; set; }

        /// <summary>
        /// Header names whose values are replaced by "***" in logs, matched without regard to case.
        /// </summary>
        private static readonly string[] SensitiveHeaders = { "Authorization", "Proxy-Authorization", "Cookie", "Set-Cookie" };

        /// <summary>
        /// Resolves the same path a control for this caller ID would use, so it also sets the
        /// loader DLL folder and logs. A blank path is left alone. If the folder exists, deletion
        /// is retried for about three seconds, each try preceded by a 500 ms sleep, which gives at
        /// most about six attempts.
        /// </summary>
        public static Action<string> ResetBrowserDataFolder { get; set; } = (callerId) =>
        {
            try
            {
                var userDataFolder = WorkWebView2.GetBrowserDataFolderPath(callerId);
                if (string.IsNullOrEmpty(userDataFolder))
                {
                    return;
                }

                Logger.Debug($"clean browser data folder - {userDataFolder}", nameof(ResetBrowserDataFolder));
                var cleanResult = string.Empty;
                var startTime = DateTime.Now;
                while (System.IO.Directory.Exists(userDataFolder) && ((DateTime.Now - startTime).TotalMilliseconds < 3000))
                {
                    try
                    {
                        System.Threading.Thread.Sleep(500);
                        System.IO.Directory.Delete(userDataFolder, true);
                        // Cleared on success so that only an error from the final failed attempt
                        // is logged after the loop.
                        cleanResult = string.Empty;
                    }
                    catch (Exception ex)
                    {
                        cleanResult = ex.ToString();
                    }
                }
                if (!string.IsNullOrEmpty(cleanResult))
                {
                    Logger.LogMessage($"failed to clean browser data folder - {cleanResult}", nameof(ResetBrowserDataFolder));
                }
            }
            catch (Exception ex)
            {
                Logger.Debug(ex.ToString(), nameof(ResetBrowserDataFolder));
            }
        };

        public WorkWebView2() : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only logs warnings when the temp path does not start with the user profile's
        /// AppData\Local\Temp; it changes nothing.
        /// </summary>
        private static void LogUserEnvironment()
        {
            string expectedTempPath = System.Environment.ExpandEnvironmentVariables(@"%USERPROFILE%\AppData\Local\Temp");
            string currentTempPath = System.IO.Path.GetTempPath();
            if (!currentTempPath.StartsWith(expectedTempPath, StringComparison.OrdinalIgnoreCase))
            {
                Log.Warn("At least one of environment variables TMP or TEMP has a value that is different from Windows default");
                Log.Warn("In order for WebView2 browser to work correctly the current user should have full access to this location");
                Log.Warn("Current value for temporary directory path: " + currentTempPath);
                Log.Warn("Expected value for temporary directory path: " + expectedTempPath);
            }
        }

        /// <summary>
        /// A blank callerId falls back to the process name. The WebView2 loader folder is set next
        /// to this assembly under runtimes\win-x64 or win-x86\native, and failures there are logged
        /// without stopping. The available runtime's version string becomes a path segment, so each
        /// runtime version gets its own folder, for example
        /// &lt;dir&gt;\weldaVo\WebView2\&lt;version&gt;\ADFS.&lt;callerId&gt;. The version lookup
        /// is outside any try, so its exceptions reach the caller.
        /// </summary>
        private static string GetBrowserDataFolderPath(string callerId)
        {
            if (string.IsNullOrWhiteSpace(callerId))
            {
                callerId = IWorkProcess.GetCurrentProcess().ProcessName;
            }

            try
            {
                string runtimeFolder = System.IO.Path.Combine(weldaVo.Utilities.ExtensionMethods.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly()),
                    "runtimes",
                    System.Environment.Is64BitProcess ? "win-x64" : "win-x86",
                    "native");
                Log.Debug($"Load WebView2 runtime from '{runtimeFolder}'");
                
                // Set the path to load WebView2 Loader DLL Native dll from 'runtimes\\winver-arch\\native\\WebView2Loader.dll'
                Microsoft.Web.WebView2.Core.CoreWebView2Environment.SetLoaderDllFolderPath(runtimeFolder);
            }
            catch (Exception ex)
            {
                Log.Error("Error getting runtimePath", ex);
            }

            // find WebView2 runtime installed on the user's machine
            var wv2Executable = Microsoft.Web.WebView2.Core.CoreWebView2Environment.GetAvailableBrowserVersionString(WOptionsSettings.WebView2.WebView2ExecutableFolder);

            LogUserEnvironment();
            
            // The base directory is read from the ADFSdataDir value under HKLM and defaults to the
            // user temp path. Environment variables in it are expanded before use.
            var dataDir = weldaVo.Utilities.RegistryHandler.GetStringValue(Microsoft.Win32.Registry.LocalMachine, "Software\\weldaVo\\Work\\10.0\\Common\\Options\\", "ADFSdataDir", weldaVo.Utilities.FolderUtil.GetUserTempPath());
            if (!string.IsNullOrWhiteSpace(dataDir))
            {
                var fullpath = System.IO.Path.Combine(System.Environment.ExpandEnvironmentVariables(dataDir), "weldaVo", "WebView2", wv2Executable, "ADFS." + callerId);
                // Writability is only logged; the path is returned either way.
                var writable = weldaVo.iwObjects.CloudUtils.IsDirectoryWritable(fullpath) ? "writable" : "not writable";
                Log.Info($"The WebView2 data directory (2) is {writable}: {fullpath}");
                return fullpath;
            }
            else
            {
                var fullpath = System.IO.Path.Combine(weldaVo.Utilities.FolderUtil.GetUserTempPath(), "weldaVo", "WebView2", wv2Executable, "ADFS." + callerId);
                var writable = weldaVo.iwObjects.CloudUtils.IsDirectoryWritable(fullpath) ? "writable" : "not writable";
                Log.Info($"The WebView2 data directory (1) is {writable}: {fullpath}");
                return fullpath;
            }
        }

        public string DocumentTitle
        {
            // Null until the CoreWebView2 exists.
            get { return this.CoreWebView2?.DocumentTitle; }
        }
        /// <summary>
        /// Creates the environment with GPU disabled, the user's UI language and the single sign-on
        /// choice from WLoginOptions. It then attaches the core and calls Hook before running
        /// afterInitAction. Any exception is only logged, and afterInitAction is then skipped, so
        /// the navigation that triggered initialization is dropped.
        /// </summary>
        private async Task InitializeAsync(Action afterInitAction)
        {
            Logger.Debug(nameof(InitializeAsync), nameof(InitializeAsync));
            try
            {
                System.Collections.Generic.List<Microsoft.Web.WebView2.Core.CoreWebView2CustomSchemeRegistration> schemes = null;
                var env_options = new Microsoft.Web.WebView2.Core.CoreWebView2EnvironmentOptions(null, null, null, false, schemes);
                env_options.AdditionalBrowserArguments = "--disable-gpu";
                env_options.Language = Locale.GetUserDefaultUILanguageName();
                env_options.AllowSingleSignOnUsingOSPrimaryAccount = WLoginOptions.CapAllowed;

                var coreWebView2Environment = await Microsoft.Web.WebView2.Core.CoreWebView2Environment.CreateAsync(WOptionsSettings.WebView2.WebView2ExecutableFolder, userDataFolder: UserDataFolder, options: env_options);
                Logger.Debug(nameof(EnsureCoreWebView2Async), nameof(InitializeAsync));
                await this.EnsureCoreWebView2Async(coreWebView2Environment);
                // Hook needs CoreWebView2, which exists only after EnsureCoreWebView2Async
                // completes.
                Hook();
                if (afterInitAction != null)
                {
                    afterInitAction();
                }
            }
            catch (Exception ex)
            {
                Logger.LogMessage("failed to initialize WebView2 browser: " + ex.Message, nameof(InitializeAsync));
            }
        }

        /// <summary>
        /// The name uses InstanceCount before AddInstance increments it, so the first control is
        /// "ADFS.WebView2.0". The control-level events wired here are the ones re-raised as Work*
        /// events; the core events wired in Hook only log.
        /// </summary>
        private void InitializeComponent()
        {
            CreationProperties = null;
            Dock = DockStyle.Fill;
            Location = new System.Drawing.Point(0, 0);
            Name = $"ADFS.WebView2.{InstanceCount}";
            TabIndex = 0;
            ZoomFactor = 1;
            CoreWebView2InitializationCompleted += new EventHandler<Microsoft.Web.WebView2.Core.CoreWebView2InitializationCompletedEventArgs>(this.WebView2_CoreWebView2InitializationCompleted);
            NavigationStarting += new EventHandler<CoreWebView2NavigationStartingEventArgs>(this.WebView2_NavigationStarting);
            NavigationCompleted += new EventHandler<CoreWebView2NavigationCompletedEventArgs>(this.WebView2_NavigationCompleted);
            AddInstance();
        }

        /// <summary>
        /// Skips base handling during DisposeBrowser's teardown, and logs any exception instead of
        /// letting it leave the event.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            try
            {
                if (!SelfDisposing)
                {
                    base.OnVisibleChanged(e);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug(ex, nameof(OnVisibleChanged));
            }
        }


        /// <summary>
        /// Same guard as OnVisibleChanged, applied to focus.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            try
            {
                if (!SelfDisposing)
                {
                    base.OnGotFocus(e);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug(ex, nameof(OnGotFocus));
            }
        }

        /// <summary>
        /// Failure to subscribe to ClientCertificateRequested is logged and does not stop the
        /// console hookup that follows.
        /// </summary>
        private void Hook()
        {
            Logger.Debug(nameof(Hook), nameof(Hook));

            this.CoreWebView2.Settings.AreDefaultContextMenusEnabled = false;
            this.CoreWebView2.Settings.AreDefaultScriptDialogsEnabled = false;
            this.CoreWebView2.Settings.AreDevToolsEnabled = true;
            this.CoreWebView2.Settings.AreHostObjectsAllowed = false;
            this.CoreWebView2.Settings.IsStatusBarEnabled = false;

            this.CoreWebView2.ContentLoading += CoreWebView2_ContentLoading;
            this.CoreWebView2.DocumentTitleChanged += CoreWebView2_DocumentTitleChanged;
            this.CoreWebView2.DOMContentLoaded += CoreWebView2_DOMContentLoaded;
            this.CoreWebView2.NavigationCompleted += CoreWebView2_NavigationCompleted;
            this.CoreWebView2.NavigationStarting += CoreWebView2_NavigationStarting;
            this.CoreWebView2.PermissionRequested += CoreWebView2_PermissionRequested;
            this.CoreWebView2.ProcessFailed += CoreWebView2_ProcessFailed;
            this.CoreWebView2.WebResourceResponseReceived += CoreWebView2_WebResourceResponseReceived;
            try
            {
                this.CoreWebView2.ClientCertificateRequested += CoreWebView2_ClientCertificateRequested;
            }
            catch (Exception ex)
            {
                Logger.Debug(ex, nameof(Hook));
            }

            try
            {
                // For full list of APIs, see: https://chromedevtools.github.io/devtools-protocol/tot/
                ConsoleReceiver = this.CoreWebView2.GetDevToolsProtocolEventReceiver("Runtime.consoleAPICalled");
                if (ConsoleReceiver != null)
                {
                    ConsoleReceiver.DevToolsProtocolEventReceived += ConsoleReceiver_DevToolsProtocolEventReceived;
                    // Console events are delivered only after the Runtime domain is enabled. The
                    // returned task is not awaited; its result is only logged.
                    CallDevToolsProtocolMethodAsync("Runtime.enable", "{}");
                }
            }
            catch (Exception ex)
            {
                Logger.Debug(ex, nameof(Hook));
            }
        }

        private async Task<string> CallDevToolsProtocolMethodAsync(string methodName, string parametersAsJson)
        {
            var result = await base.CoreWebView2.CallDevToolsProtocolMethodAsync(methodName, parametersAsJson);
            Logger.Debug($"result: {result}, methodName: {methodName}, params: {parametersAsJson}", nameof(CallDevToolsProtocolMethodAsync));
            return result;
        }

        /// <summary>
        /// Subscribers get the original arguments in TargetObject, so they can act on the
        /// certificate request directly.
        /// </summary>
        private void CoreWebView2_ClientCertificateRequested(object sender, CoreWebView2ClientCertificateRequestedEventArgs e)
        {
            try
            {
                Logger.Debug($"CoreWebView2_ClientCertificateRequested, MutuallyTrustedCertificates: {e?.MutuallyTrustedCertificates?.Count}", nameof(CoreWebView2_ClientCertificateRequested));

                this.WorkClientCertificateRequested?.Invoke(this, new WorkClientCertificateRequestedEventArgs
                {
                    TargetObject = e
                });
            }
            catch (Exception ex)
            {
                Logger.Debug(ex, nameof(CoreWebView2_ClientCertificateRequested));
            }
        }

        private static void ConsoleReceiver_DevToolsProtocolEventReceived(object sender, CoreWebView2DevToolsProtocolEventReceivedEventArgs e)
        {
            try
            {
                Logger.Debug("ConsoleReceiver_DevToolsProtocolEventReceived, ParameterObjectAsJson: " + e?.ParameterObjectAsJson, nameof(ConsoleReceiver_DevToolsProtocolEventReceived));
            }
            catch (Exception ex)
            {
                Logger.Debug(ex, nameof(ConsoleReceiver_DevToolsProtocolEventReceived));
            }
        }

        /// <summary>
        /// Dump returns an empty string unless debug logging is on, so headers are only enumerated
        /// when they would be logged.
        /// </summary>
        private void CoreWebView2_WebResourceResponseReceived(object sender, CoreWebView2WebResourceResponseReceivedEventArgs e)
        {
            try
            {
                Logger.Debug($"CoreWebView2_WebResourceResponseReceived, Method: {e.Request?.Method}, StatusCode: {e.Response?.StatusCode}, Uri: {e.Request?.Uri}, Reuqest Headers: {Dump(e.Request.Headers)}, Response Headers: {Dump(e.Response?.Headers)}", nameof(CoreWebView2_WebResourceResponseReceived));

                this.WorkWebResourceResponseReceived?.Invoke(this, new WorkWebResourceResponseReceivedEventArgs
                {
                    TargetObject = e
                });
            }
            catch (Exception ex)
            {
                Logger.Debug(ex, nameof(CoreWebView2_WebResourceResponseReceived));
            }
        }

        private static string MaskHeaderValue(string name, string value)
        {
            // Example: name "cookie" gives "***", while "Host" returns the value unchanged.
            return SensitiveHeaders.Contains(name, StringComparer.OrdinalIgnoreCase) ? "***" : value;
        }

        /// <summary>
        /// Masks sensitive values in raw "Name: value" header text, one header per line.
        /// </summary>
        private static string MaskRawHeaders(string headers)
        {
            if (string.IsNullOrEmpty(headers))
            {
                return headers;
            }
            // Each line is split at its first colon. "Cookie:a=b" becomes "Cookie: ***" and
            // "Host:x" becomes "Host: x". Lines with no colon, or with one at position 0, are kept
            // as they are. The lines are rejoined with CRLF whatever the input used.
            var lines = headers.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None);
            for (int i = 0; i < lines.Length; i++)
            {
                var colon = lines[i].IndexOf(':');
                if (colon > 0)
                {
                    var name = lines[i].Substring(0, colon).Trim();
                    lines[i] = lines[i].Substring(0, colon + 1) + " " + MaskHeaderValue(name, lines[i].Substring(colon + 1).Trim());
                }
            }
            return string.Join("\r\n", lines);
        }

        /// <summary>
        /// Returns an empty string when debug logging is off or the collection is null or empty;
        /// otherwise it returns "[Name=value, Cookie=***]" with sensitive values masked.
        /// </summary>
        private static string Dump(CoreWebView2HttpRequestHeaders headers)
        {
            if (!Logger.IsDebugEnabled)
            {
                return string.Empty;
            }
            if (headers == null)
            {
                return string.Empty;
            }
            if (!headers.Any())
            {
                return string.Empty;
            }
            var sb = new StringBuilder();
            sb.Append('[');
            bool first = true;
            foreach (var item in headers)
            {
                if (first)
                {
                    first = false;
                }
                else
                {
                    sb.Append(", ");
                }
                sb.AppendFormat("{0}={1}", item.Key, MaskHeaderValue(item.Key, item.Value));
            }
            sb.Append(']');
            return sb.ToString();
        }

        /// <summary>
        /// Same format and masking as the request-header overload, for response headers.
        /// </summary>
        private static string Dump(CoreWebView2HttpResponseHeaders headers)
        {
            if (!Logger.IsDebugEnabled)
            {
                return string.Empty;
            }
            if (headers == null)
            {
                return string.Empty;
            }

            if (!headers.Any())
            {
                return string.Empty;
            }
            var sb = new StringBuilder();
            sb.Append('[');
            bool first = true;
            foreach (var item in headers)
            {
                if (first)
                {
                    first = false;
                }
                else
                {
                    sb.Append(", ");
                }
                sb.AppendFormat("{0}={1}", item.Key, MaskHeaderValue(item.Key, item.Value));
            }
            sb.Append(']');
            return sb.ToString();
        }

        /// <summary>
        /// This handler and the static core handlers after it only log event details, catching any
        /// exception so nothing escapes into WebView2.
        /// </summary>
        private static void CoreWebView2_ProcessFailed(object sender, CoreWebView2ProcessFailedEventArgs e)
        {
            try
            {
                Logger.Debug($"CoreWebView2_ProcessFailed, ProcessFailedKind: {e.ProcessFailedKind}", nameof(CoreWebView2_ProcessFailed));
            }
            catch (Exception ex)
            {
                Logger.Debug(ex, nameof(CoreWebView2_ProcessFailed));
            }
        }

        private static void CoreWebView2_PermissionRequested(object sender, CoreWebView2PermissionRequestedEventArgs e)
        {
            try
            {
                Logger.Debug($"CoreWebView2_PermissionRequested, PermissionKind: {e.PermissionKind}, State: {e.State}, Uri: {e.Uri}, IsUserInitiated: {e.IsUserInitiated}", nameof(CoreWebView2_PermissionRequested));
            }
            catch (Exception ex)
            {
                Logger.Debug(ex, nameof(CoreWebView2_PermissionRequested));
            }
        }

        private static void CoreWebView2_NavigationStarting(object sender, CoreWebView2NavigationStartingEventArgs e)
        {
            try
            {
                Logger.Debug($"CoreWebView2_NavigationStarting, NavigationId: {e.NavigationId}, Uri: {e.Uri}, IsRedirected: {e.IsRedirected}, IsUserInitiated: {e.IsUserInitiated}, Request Headers: {Dump(e.RequestHeaders)}", nameof(CoreWebView2_NavigationStarting));
            }
            catch (Exception ex)
            {
                Logger.Debug(ex, nameof(CoreWebView2_NavigationStarting));
            }
        }

        private static void CoreWebView2_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
        {
            try
            {
                Logger.Debug($"CoreWebView2_NavigationCompleted, NavigationId: {e.NavigationId}, IsSuccess: {e.IsSuccess}, WebErrorStatus: {e.WebErrorStatus}", nameof(CoreWebView2_NavigationCompleted));
            }
            catch (Exception ex)
            {
                Logger.Debug(ex, nameof(CoreWebView2_NavigationCompleted));
            }
        }

        private static void CoreWebView2_DocumentTitleChanged(object sender, object e)
        {
            Logger.Debug("CoreWebView2_DocumentTitleChanged", nameof(CoreWebView2_DocumentTitleChanged));
        }

        private static void CoreWebView2_ContentLoading(object sender, CoreWebView2ContentLoadingEventArgs e)
        {
            try
            {
                Logger.Debug($"CoreWebView2_ContentLoading, NavigationId: {e.NavigationId}, IsErrorPage: {e.IsErrorPage}", nameof(CoreWebView2_ContentLoading));
            }
            catch (Exception ex)
            {
                Logger.Debug(ex, nameof(CoreWebView2_ContentLoading));
            }
        }

        private static void CoreWebView2_DOMContentLoaded(object sender, CoreWebView2DOMContentLoadedEventArgs e)
        {
            try
            {
                Logger.Debug($"CoreWebView2_DOMContentLoaded, NavigationId: {e.NavigationId}", nameof(CoreWebView2_DOMContentLoaded));
            }
            catch (Exception ex)
            {
                Logger.Debug(ex, nameof(CoreWebView2_DOMContentLoaded));
            }
        }

        /// <summary>
        /// Re-raises the control-level completion with the original arguments in TargetObject.
        /// </summary>
        private void WebView2_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
        {
            try
            {
                Logger.Debug($"WebView2_NavigationCompleted, IsSuccess: {e.IsSuccess}, NavigationId: {e.NavigationId}, WebErrorStatus: {e.WebErrorStatus}", nameof(WebView2_NavigationCompleted));

                this.WorkNavigationCompleted?.Invoke(this, new WorkNavigationCompletedEventArgs
                {
                    TargetObject = e
                });
            }
            catch (Exception ex)
            {
                Logger.Debug(ex, nameof(WebView2_NavigationCompleted));
            }
        }
        

        private void WebView2_CoreWebView2InitializationCompleted(object sender, CoreWebView2InitializationCompletedEventArgs e)
        {
            try
            {
                Logger.Debug($"WebView2_CoreWebView2InitializationCompleted, {e.IsSuccess}", nameof(WebView2_CoreWebView2InitializationCompleted));
                // On failure BrowserReady stays false, so the next Navigate tries initialization
                // again.
                if (e.IsSuccess)
                {
                    this.BrowserReady = true;
                }
                else if (e.InitializationException != null)
                {
                    Logger.LogMessage(e.InitializationException.Message, nameof(WebView2_CoreWebView2InitializationCompleted));
                }
            }
            catch (Exception ex)
            {
                Logger.Debug(ex, nameof(WebView2_CoreWebView2InitializationCompleted));
            }
        }

        private void WebView2_NavigationStarting(object sender, CoreWebView2NavigationStartingEventArgs e)
        {
            try
            {
                Logger.Debug("WebView2_NavigationStarting, " + e.Uri, nameof(WebView2_NavigationStarting));
                // Subscribers receive the same arguments object, so setting Cancel on TargetObject
                // is seen by the check that follows.
                this.WorkNavigationStarting?.Invoke(this, new WorkNavigationStartingEventArgs
                {
                    TargetObject = e
                });
                if (e.Cancel)
                {
                    Logger.LogMessage("navigation cancelled", nameof(WebView2_NavigationStarting));
                }
            }
            catch (Exception ex)
            {
                Logger.Debug(ex, nameof(WebView2_NavigationStarting));
            }
        }

        /// <summary>
        /// Before the browser is ready, this starts initialization and returns at once. The
        /// callback calls Navigate again, and that call navigates only once BrowserReady is true.
        /// </summary>
        public void Navigate(string url) 
        {
            Logger.Debug("Navigate, " + url, nameof(Navigate));
            if (!this.BrowserReady)
            {
                _ = this.InitializeAsync(() =>
                {
                    this.Navigate(url);
                });
                return;
            }
            
            base.CoreWebView2.Navigate(url);
        }

        public void Navigate(string url, string postData, string extraHeaders)
        {
            // Header values are masked before logging.
            Logger.Debug("Navigate, " + url + ", " + postData + ", " + MaskRawHeaders(extraHeaders), nameof(Navigate));
            if (!this.BrowserReady)
            {
                _ = this.InitializeAsync(() =>
                {
                    this.Navigate(url, postData, extraHeaders);
                });
                return;
            }

            // Non-empty postData throws here. On the deferred path this happens inside
            // InitializeAsync's try, so it is logged there instead of reaching the caller.
            if (!string.IsNullOrEmpty(postData))
            {
                throw new NotImplementedException("postDAta is not supported");
            }

            var env = base.CoreWebView2.Environment;
            // Always a GET with no body; extraHeaders is passed through as raw header text.
            var request = env.CreateWebResourceRequest(url, "GET", null, extraHeaders);
            base.CoreWebView2.NavigateWithWebResourceRequest(request);
        }

        Task<string> IWebView2BrowserView.ExecuteScriptAsync(string javaScript)
        {
            return base.ExecuteScriptAsync(javaScript);
        }

        void IWorkBrowserView.Stop()
        {
            base.Stop();
        }

        /// <summary>
        /// Does nothing; the browser is initialized lazily by Navigate.
        /// </summary>
        public void InitBrowser()
        {
        }

        public void DisposeBrowser()
        {
            Logger.Debug(nameof(DisposeBrowser), nameof(DisposeBrowser));
            this.SelfDisposing = true;
            base.Dispose();
        }

        /// <summary>
        /// Set by Hook to the receiver for Runtime.consoleAPICalled events.
        /// </summary>
        private CoreWebView2DevToolsProtocolEventReceiver ConsoleReceiver { get; set; }

        /// <summary>
        /// Each Work* event carries the WebView2 arguments that triggered it in TargetObject.
        /// </summary>
        public event EventHandler<WorkNavigationStartingEventArgs> WorkNavigationStarting;
        public event EventHandler<WorkNavigationCompletedEventArgs> WorkNavigationCompleted;
        public event EventHandler<WorkWebResourceResponseReceivedEventArgs> WorkWebResourceResponseReceived;
        public event EventHandler<WorkClientCertificateRequestedEventArgs> WorkClientCertificateRequested;

        /// <summary>
        /// Always false for this control.
        /// </summary>
        public bool RemoteDebuggingActivated => false;

        public void PatchFocus()
        {
            Logger.Debug("PatchFocus", nameof(PatchFocus));
            try
            {
                // Any exception from Focus is swallowed.
                this.Focus();
            }
            catch { }
        }
    }
}
