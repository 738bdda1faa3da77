using System;
using System.Security;
using System.Windows.Forms;
using Microsoft.Win32;

namespace weldaVo.Work.ADFS
{
   /// <summary>
   /// A generic interface for user credentials dialog
   /// </summary>

   public interface IfUserCredentialsDialog : IDisposable
   {
      String User { get; set; }
      SecureString Password { get; set; }
      string Domain { get; set; }
      string Target { get; set; }
      string Message { get; set; }
      string Caption { get; set; }
      System.Drawing.Image Banner { get; set; }
      bool SaveChecked { get; set; }
      UserCredentialsDialogFlags Flags { get; set; }
      DialogResult ShowDialog();
      /// <summary>
      /// Password is held as a SecureString, but this returns it as an ordinary string, which the
      /// runtime neither encrypts nor clears.
      /// </summary>
      string PasswordToString();
   }

   /// <summary>
   /// A generic interface for user credentials form
   /// </summary>

   public interface IfWUserCredentialsForm : IDisposable
   {
      String UserId { get; set; }
      SecureString Password { get; }
      DialogResult ShowForm();
      string PasswordToString();
   }

   /// <summary>
   /// A generic interface for login monitor
   /// </summary>

   internal interface IfWLoginMonitor : IDisposable
   {
      void Start();
      /// <summary>
      /// The interval is given in seconds.
      /// </summary>
      void Start (int intervalInSeconds);
      void Stop();
   }
}
