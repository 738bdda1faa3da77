using System;
using System.Collections;
using System.Diagnostics;
using System.DirectoryServices.AccountManagement;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Security.AccessControl;
using System.Windows.Forms;
using System.IdentityModel.Protocols.WSTrust;
using System.IdentityModel.Selectors;
using System.IdentityModel.Tokens;
using System.Security;
using System.Management;
using Microsoft.Win32;

namespace weldaVo.Work.ADFS
{
   /// <summary>
   /// A generic type of html document interface
   /// </summary>

   public interface IfIWorkHtmlDocument
   {
      HtmlDocument Object { get; }
      IfIWorkHtmlElementCollection GetElementsByTagName (string tagName);
      IfIWorkHtmlWindow Window { get; }
      IfIWorkHtmlElementCollection Forms { get; }
   }

   /// <summary>
   /// A generic type of html element interface
   /// </summary>

   public interface IfIWorkHtmlElement
   {
      HtmlElement Object { get; }
      string GetAttribute (string attributeName);
      IfIWorkHtmlElementCollection Children { get; }
   }

   /// <summary> 
   /// A generic html element collection interface
   /// </summary>

   public interface IfIWorkHtmlElementCollection
   {
      HtmlElementCollection Object { get; }
      /// <summary>
      /// The index runs from 0 to Count - 1.
      /// </summary>
      IfIWorkHtmlElement this[int index] { get; }
      int Count { get; }
   }

   /// <summary>
   /// A generic type of html window interface
   /// </summary>

   public interface IfIWorkHtmlWindow
   {
      HtmlWindow Object { get; }
      Size Size { get; set; }
      event HtmlElementErrorEventHandler Error;
   }

   /// <summary>
   /// A generic interface to kerberos security token provider
   /// </summary>

   public interface IfIWorkKerberosSecurityTokenProvider
   {
      KerberosSecurityTokenProvider Object { get; }
      /// <summary>
      /// The timeout bounds how long the Kerberos ticket request may take.
      /// </summary>
      SecurityToken GetToken (TimeSpan timeout);
   }

   /// <summary>
   /// A generic interface for management base object
   /// </summary>

   public interface IfIWorkManagementBaseObject
   {
      ManagementBaseObject Object { get; }
      /// <summary>
      /// Indexed by WMI property name; the value comes back as object and may need casting.
      /// </summary>
      object this[string propertyName] { get; }
   }

   /// <summary>
   /// A geenric interface for mangement object collection
   /// </summary>

   public interface IfIWorkManagementObjectCollection : IEnumerable
   {
      ManagementObjectCollection Object { get; }
      /// <summary>
      /// The collection holds WMI resources. This interface is not IDisposable, so callers release
      /// them through DisposeObject.
      /// </summary>
      void DisposeObject();
      Int32 Count { get; }
   }

   /// <summary>
   /// A generic interface for management object enumerator
   /// </summary>

   public interface IfIWorkManagementObjectEnumerator : IEnumerator
   {
      ManagementObjectCollection.ManagementObjectEnumerator Object { get; }
      /// <summary>
      /// IEnumerator declares no Dispose, so release goes through DisposeObject here too.
      /// </summary>
      void DisposeObject();
   }

   /// <summary>
   /// A generic interface for managemen object searcher
   /// </summary>

   public interface IfIWorkManagementObjectSearcher
   {
      ManagementObjectSearcher Object { get; }
      IfIWorkManagementObjectCollection Get();
   }

   /// <summary>
   /// A generic interface for user principal
   /// </summary>

   public interface IfIWorkUserPrincipal
   {
      UserPrincipal Object { get; }
      /// <summary>
      /// May be null when the directory entry holds no email address.
      /// </summary>
      string EmailAddress { get; }
   }
}
