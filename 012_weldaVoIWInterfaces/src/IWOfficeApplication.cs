using System;
using System.Runtime.InteropServices;
namespace weldaVo.IWInterfaces
{
    //============================================================================
    /// <summary>
    /// Root interface for all office applications.
    /// IM8 Status: AD
    /// </summary>
    //============================================================================
	[ComVisible(true),Guid("9BC381CA-8537-4F8C-A7F2-7D75B4306D3D")]
	public interface IWOfficeApplication : IWIntegratedApplication, IDisposable
    {
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        bool IsFileOpened(string fileName);

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        bool IsFileOpened(string fileName, bool checkProtectedFile, out IWIntegratedDocument integratedDoc);

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        bool IsFileProtected(string fileName);

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        bool IsOperatingInsideOtherContainer();

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        void EnableFileOpenOrInsert();

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        bool PrintoutOpenedFile(string fileName);

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        IWOfficeDocument ActiveDocument
        {
            // The active document, or null when none is open.
            get;
        }

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        IntPtr GetActiveWindowHandle();

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        IWOfficeDocument GetOfficeDocument(string fileName, bool includeProtectedFile);

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        int GetFileCount(bool includeProtectedFile);

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        bool CloseFile(string fileName);

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        bool RemoveFromFileMRU(string fileName, bool deleteLocal);

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        bool DisableUpdateLinksAtOpen();

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        bool RestoreUpdateLinksAtOpen();

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string GetOpenedFullNameByName(string fileName);

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        bool CanSupportOleLinking();

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        bool Visible
        {
            // Whether the application window is shown.
            get;
        }

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        bool CanOpenDocument(string fullName);

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        bool OpenDocument(string fullName);

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        bool IsFileInUseForCoAuthoring(string fullName);
    }
}
