/*
 * Declares the COM-visible entry points a host uses to sign in to the server, and the flag enum
 * that selects login methods. Each authenticator interface has write-only inputs such as app
 * cookie, process id and public key, an Execute method returning a string, and read-only IsBusy,
 * LastErrorCode and LastError. The second authenticator adds Execute variants taking registered
 * client and extension IDs, logout and silent-auth calls, and read-only results about the user and
 * REST endpoints.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Security;
using System.Security.AccessControl;
using System.IdentityModel.Selectors;
using System.Management;
using System.DirectoryServices.AccountManagement;
using Microsoft.Win32;

namespace weldaVo.Work.ADFS
{
   /// <summary>
   ///    Defines a base WorkSite interface that provides login credentials 
   ///    (by implementing IWUserCredential) for each site to which the user has 
   ///    logged in to this point.
   /// </summary>
   [ComVisible (true), Guid ("E461E594-8672-43BA-9AAA-94857FBC1742")]
   public interface ICommonLoginAuthenticator
   {
      string Execute();
      string HostUri { get; set; }
      long RestApiVersion { get; set; }
      long TimeOut { get; set; }
      bool IsBusy { get; }
      long ClientProcId { get; set; }
      /// <summary>
      /// These inputs have no getter, so a caller cannot read them back through this interface.
      /// </summary>
      string AppID { set; }
      string PublicKey { set; }
      string Reserved { set; }
      CommonLoginTypes LoginType { get; set; }
      string AppCookie { set; }
      DateTime TokenExpiry { get; }
      long LastErrorCode { get; }
      string LastError { get; }
      void SetEnableAnalytics (bool value);

   }

   /// <summary>
   ///    Defines a base WorkSite interface that provides login credentials 
   ///    (by implementing IWUserCredential) for each site to which the user has 
   ///    logged in to this point.
   /// </summary>
   [ComVisible (true), Guid ("CB447210-CE32-40C2-B00B-DC44E5AC4405")]
   public interface IWebExtensionAuthenticator
   {
      string Execute();
      string AppCookie { set; }
      long ClientProcId { set; }
      string PublicKey { set; }
      string RequestUrl { get; set; }
      bool IsBusy { get; }
      long LastErrorCode { get; }
      string LastError { get; }

   }

   /// <summary>
   /// Each single method is one bit: Virtual 1, Network 2, Kerberos 4, Saml 8, OAuth2 16. The named
   /// sets are unions of these bits.
   /// </summary>
   [ComVisible (true), Guid ("5E6313D9-6054-431B-BC42-7E7186C18FBF"), Flags()]
   public enum CommonLoginTypes
   {
      /// <summary>
      /// Undefined is zero and holds no bit, so HasFlag(Undefined) returns true for any value.
      /// </summary>
      Undefined = 0,
      Virtual = 0x01,
      Network = 0x02,
      Kerberos = 0x04,
      Saml = 0x08,
      /// <summary>
      /// 0x010 is hexadecimal, so OAuth2 is 16, the fifth bit.
      /// </summary>
      OAuth2 = 0x010,
      /// <summary>
      /// Trusted is 2|4|8 = 14, Auto is 1|2|4|8 = 15, and Explicit is 1|2 = 3.
      /// </summary>
      Trusted = Network | Kerberos | Saml,
      Auto = Virtual | Network | Kerberos | Saml,
      Explicit = Virtual | Network,
      /// <summary>
      /// Saml is already in Auto, so OR-ing it again changes nothing, and Auto2 is 15|16 = 31,
      /// every single bit.
      /// </summary>
      Auto2 = Auto | Saml | OAuth2,
      /// <summary>
      /// The login type the tools host asks for: every method the server and the caller allow,
      /// as Auto2.
      /// </summary>
      EWSO = Auto2

   }

   /// <summary>
   /// Each name spells every parameter's position and passing mode. For example, refT4 makes the
   /// fourth parameter ref and outT11 makes the eleventh out. The built-in Func types cannot carry
   /// ref or out parameters.
   /// </summary>
   internal delegate TResult Func_T1_T2_T3_refT4_refT5_T6_T7_T8_T9_refT10_outT11<in T1, in T2, in T3, T4, T5, in T6, in T7, in T8, in T9, T10, T11, out TResult>(T1 obj1, T2 obj2, T3 obj3, ref T4 obj4, ref T5 obj5, T6 obj6, T7 obj7, T8 obj8, T9 obj9, ref T10 obj10, out T11 obj11);
   internal delegate TResult Func_T1_T2_refT3_T4_T5_outT6<in T1, in T2, T3, in T4, in T5, T6, out TResult>(T1 obj1, T2 obj2, ref T3 obj3, T4 obj4, T5 obj5, out T6 obj6);
   internal delegate TResult Func_T1_T2_outT3<in T1, in T2, T3, out TResult>(T1 obj1, T2 obj2, out T3 obj3);
   /// <summary>
   /// Has the same shape as Func&lt;T1, T2, T3, TResult&gt;.
   /// </summary>
   internal delegate TResult Func_T1_T2_T3<in T1, in T2, in T3, out TResult>(T1 obj1, T2 obj2, T3 obj3);

   #region XWICommonLoginAccess2
   [ComVisible(true), Guid("63A495A9-D465-43D8-BECE-7BDF4FA9A812")]
   public interface ICommonLoginAuthenticator2
   {
      string Execute();

      string ExecuteString (string registeredClientID);

      string ExecuteStringString (string registeredClientID, string registeredExtensionID);

      void LogoutApplicationAsync (string registeredClientID, string registeredExtensionID, string appToken);

      string Reserved { set; }
      string AppCookie { set; }
      long ClientProcId { set; }
      bool SilentLoginOnly { set; }
      string PublicKey { set; }

      string HostUri { get; set; }
      CommonLoginTypes LoginType { get; set; }
      bool IsBusy { get; }

      /// <summary>
      /// Results are exposed only as getters. Here RestApiVersion is a string, while
      /// ICommonLoginAuthenticator has it as a settable long.
      /// </summary>
      string CustomerRestEndPoint { get; }
      string RestApiBaseUri { get; }
      string UserId { get; }
      string UserName { get; }
      string PreferredLibrary { get; }
      string UserEmail { get; }
      long LastErrorCode { get; }
      string LastError { get; }
      bool LoginCancelled { get; }
      string AppBaseUri { get; }
      string RestApiVersion { get; }
      string RestApiJsonData { get; }
      string RestUserMeJsonData { get; }


      void SetEnableAnalytics (bool value);

      void SilentAuth (string registeredClientID, string registeredExtensionID);
   }
   #endregion
}
