using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// IM8 Status: AD
    /// </summary>
    [ComVisible(true), Guid("B24C2B4E-AF6E-44ED-87C2-4754E76F243C")]
    public interface IWOfficeDocument : IWIntegratedDocument, IDisposable
    {
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        IWOfficeApplication OfficeApplication
        {
            // Application that owns this document.
            get;
        }

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        bool AutoFooter(string sFooter);

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        bool UpdateFooter(string sFooter);

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        bool InsertOrUpdateFooter(string sFooter, bool updateOnly, bool userAction = false);

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        bool IsOperatingInsideOtherContainer();

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        void EditFooter();  

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string GetFullName(bool nativeName);

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string GetWMailFileProperties(string matchingEmail);

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string RemoveWMailFileProperties(string matchingEmail);

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        int ActiveWindowHwnd { get; }
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        object ActiveWindow { get; }
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        bool ShouldHandleAfterClose();
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        bool Close(bool closeHiddenFile);
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        bool IsVisible
        {
            // Whether the document window is shown; Close takes a flag for hidden files.
            get;
        }
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        object NativeObject { get; }

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        bool IsCompatibilityMode { get; }
    }
}
