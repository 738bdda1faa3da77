/*
 * Declares three contracts for OAuth2 sign-in: a login form that can be shown modally or
 * modelessly and raises DialogClosed, an internal agent that inspects WebView2 navigations as they
 * start and as they complete, and a listener that exposes the authorization code, state and last
 * error and raises AuthComplete.
 */
using System;
using System.Windows.Forms;

namespace weldaVo.Work.ADFS
{
   public interface IOAuth2LoginForm
   {
      string LoginUrl { get; set; }
      DialogResult ShowDialog();
      void CloseDialog();
      bool UserClosed { get; set; }
      string CallerID { get; set; }
      void ShowModeless();
      bool SilentOnly { get; set; }
      event EventHandler DialogClosed;
   }

   internal interface IWAutomationAgent
   {
      void InspectOnNavigationCompleted (IWebView2BrowserView browser);
      void InspectOnNavigationStarting (IWebView2BrowserView browser, WorkNavigationStartingEventArgs e);
   }

   internal interface IWOauth2
   {
      string Code { get; }
      string State { get; }
      string LastError { get; }
      event EventHandler AuthComplete;
      void StartListener (string userEmail);
      void StopListener();
      string GetAuthorizationUrl (string hostUri);
      string GetRefreshTokenRequestBody();
   }
}
