/*
 * Declares the view contract for a login window that hosts a browser view, covering caption,
 * sizes, transparency and centering, with events for load, load failure, closing and browser
 * refresh. The SAML variant adds a login URL, the SAML text, a timeout, modal display and a
 * user-closed flag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace weldaVo.Work.ADFS
{  
   public interface IViewLoginForm
   {
      string FormCaption { get; set; }
      System.Drawing.Size ViewClientSize { get; set; }
      System.Drawing.Size ViewSize { get; set; }
      void CloseView();
      void InitView ();
      void ActivateView();
      bool Transparent { get; set; }
      void AddWebBrowser (IWorkBrowserView browser);
      void RemoveWebBrowser (IWorkBrowserView browser);
      void CenterToDisplay ();
      event EventHandler ViewLoad;
      event FormClosingEventHandler ViewClosing;
      event EventHandler ViewLoadFailed;
      event EventHandler ViewRefreshBrowser;
   }

   public interface IViewSamlLoginForm : IViewLoginForm
   {
      string LoginUrl { get; set; }
      string SAML { get; set; }
      Int32 Timeout { get; set; }
      DialogResult ShowDialog();
      bool UserClosed { get; set; }
   }
}
