using System;
using System.Linq;
using System.Windows.Forms;

namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// Embedded browser used to host web pages; must be disposed.
    /// </summary>
    public interface IWBrowserControl : IDisposable
    {
        string DocumentHtml {get;set;}

        /// <summary>
        /// Releases page state before disposing or reusing the control.
        /// </summary>
        void CleanupWebPage();

        void Navigate(string url);

        /// <summary>
        /// With 16.5, all application started to use Url of document as browser url.
        /// Browser will no longer navigate on weldaVo internal failure, or any server error.
        /// Navigate() will be still used to navigate away from a web page, or first time loading a page.
        /// </summary>
        void Refresh(string url);

        void Stop();

        /// <summary>
        /// Current address, null before the first navigation.
        /// </summary>
        Uri Url { get;}

        /// <summary>
        /// Data passed to the page; ReloadInputParameters resends it.
        /// </summary>
        string InputParameters { get; set; }

        string OutputParameters { get; set; }

        /// <summary>
        /// Hook attaches the control's event handlers; Unhook detaches them before reuse.
        /// </summary>
        void Hook();

        void Unhook();

        /// <summary>
        /// Runs a script function on the loaded page, with or without one argument.
        /// </summary>
        void InvokeScript(string scriptName);

        void InvokeScript(string scriptName, string param);

        void ReloadInputParameters();

        void SetInputParameters(string id, string value);

        /// <summary>
        /// Lets the control release resources tied to its parent window.
        /// </summary>
        void OnParentClosed();

        event EventHandler CloseRequestHandler;

        event WebBrowserDocumentCompletedEventHandler DocumentCompleted;

        event WebBrowserNavigatedEventHandler Navigated;

        event WebBrowserNavigatingEventHandler Navigating;

        /// <summary>
        /// Raised when a reported failure turns out not to need action.
        /// </summary>
        event EventHandler OnFalseAlarm;

        event EventHandler OnRequestRefresh;

        event EventHandler OnSwitchServer;

        event EventHandler OnUnauthorized;

        /// <summary>
        /// Carries the error text.
        /// </summary>
        event EventHandler<string> OnInternalError;

        void ClearBrowserCache();

        void ResetScripting();

        void AllowBrowserDebugging();

        /// <summary>
        /// Returns false when the token could not be applied.
        /// </summary>
        bool SetAuthToken(string baseUrl, object token);

        void SetCookie(string baseUrl, string name, string value);

        event PreviewKeyDownEventHandler PreviewKeyDown;

        /// <summary>
        /// obsolete as of WorkWeb 10.4. was used to load the WcsInit.htm file for work web
        /// </summary>
        event EventHandler WorkWebLoadingCompleted;

        /// <summary>
        /// Sets health checking on browser so only needed retries will occur
        /// </summary>
        void EanbleHealthChecking(EBrowserHealthCheckingLevel level);
        /// <summary>
        /// Returns zoom factor in percentage, i.e. 100 for 100%
        /// </summary>
        int ZoomFactor { get; set; }

        /// <summary>
        /// Used to move the control between containers without disposing it.
        /// </summary>
        void RemoveFromControls(Control.ControlCollection controls);

        /// <summary>
        /// Drops the parent reference so the control can outlive its container.
        /// </summary>
        void RemoveContainingControlReference();

        void AddToControls(Control.ControlCollection controls);

        //Gets or sets a value indicating whether this control should patch keyboard focus.
        bool PatchKeyboardFocus
        {
            get;
            set;
        }

        /// <summary>
        /// Visibility of the hosted browser.
        /// </summary>
        bool Visible 
        {
            get; set;
        }
    }
}
