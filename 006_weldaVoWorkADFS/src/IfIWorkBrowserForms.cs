using System;
using System.Windows.Forms;
using System.Security;

namespace weldaVo.Work.ADFS
{
   #region IWorkBrowserView Interface
   /// <summary>
   /// Browser View Interface
   /// </summary>

   public interface IWorkBrowserView
   {
      /// <summary>
      /// Gets the title from the browser
      /// </summary>
      string DocumentTitle { get; }

      /// <summary>
      /// Navigates to the page specified by the URL
      /// </summary>
      /// <param name="url"></param>
      void Navigate (string url);

      /// <summary>
      /// Method to load the specified URL in the web browser with specified data and headr
      /// </summary>
      /// <param name="url">Specifies the URL to navigate</param>
      /// <param name="postData">Specifies the data to attach to the HTTP request message</param>
      /// <param name="extraHeaders">Specifies the headers to attach to the HTTP request</param>
      void Navigate (string url, string postData, string extraHeaders);

      /// <summary>
      /// Method to initialize the browser properties
      /// </summary>
      void InitBrowser();

      /// <summary>
      /// Method to stop the current navigation and any pending requests to navigate
      /// </summary>
      void Stop();

      bool RemoteDebuggingActivated { get; }

      void DisposeBrowser();
   }
   #endregion

   #region IWebView2BrowserView Interface
   /// <summary>
   /// Extends the base view with WebView2 operations. Its events carry Work event args, so
   /// subscribers do not reference WebView2 types directly.
   /// </summary>
   public interface IWebView2BrowserView : IWorkBrowserView
   {
      /// <summary>
      /// With WebView2 the string is the script result encoded as JSON, so a string value arrives
      /// wrapped in quotes.
      /// </summary>
      System.Threading.Tasks.Task<string> ExecuteScriptAsync (string javaScript);

      #region Events that use the Work Types
      void PatchFocus();

      /// <summary>
      /// Subscribers attach to these events rather than to the browser control's own events.
      /// </summary>
      event EventHandler<WorkNavigationStartingEventArgs> WorkNavigationStarting;
      event EventHandler<WorkNavigationCompletedEventArgs> WorkNavigationCompleted;
      event EventHandler<WorkWebResourceResponseReceivedEventArgs> WorkWebResourceResponseReceived;
      event EventHandler<WorkClientCertificateRequestedEventArgs> WorkClientCertificateRequested;
      #endregion
   }
   #endregion
}
