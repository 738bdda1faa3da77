using System;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// Maps one Outlook mail folder to a DMS folder for filing and sync; COM-visible with a fixed
    /// Guid, so members must not be reordered.
    /// </summary>
    [ComVisible(true), Guid("50344852-B260-42BD-A819-EF22B00430C5")]
    public interface IWFolderMapping
    {
        // IM8 Status: AD
        bool Enabled
        {
            get;
            set;
        }
        // IM8 Status: AD
        WEMFolderMappingStatus StatusCode
        {
            get;
            set;
        }
        // IM8 Status: AD
        string UserID
        {
            get;
            set;
        }
        // IM8 Status: AD
        WEMFilingRequestType RequestType
        {
            get;
            set;
        }
        // IM8 Status: AD
        WEMOperation Operation
        {
            get;
            set;
        }
        // IM8 Status: AD
        string FolderID
        {
            get;
            set;
        }
        // IM8 Status: AD
        string EMFolder
        {
            get;
            set;
        }
        // IM8 Status: AD
        string Mailbox
        {
            get;
            set;
        }
        // IM8 Status: AD
        string SyncState
        {
            // Opaque sync state string kept with the mapping between syncs.
            get;
            set;
        }
        // IM8 Status: AD
        WEMClientType ClientType
        {
            get;
            set;
        }
        // IM8 Status: AD
        IWProfile Profile
        {
            get;
            set;
        }
        // IM8 Status: AD
        IWStrings OtherProperties
        {
            get;
            set;
        }
        // IM8 Status: AD
        DateTime LastSync
        {
            // Time of the last sync of this mapping.
            get;
            set;
        }
        // IM8 Status: AD
        /// <summary>
        /// in favor of IWFolderMappingEx::FolderEx
        /// </summary>
        weldaVo.IWInterfaces.IWFolder Folder
        {
            get;
            set;
        }
        // IM8 Status: AD
        void Update();
        // IM8 Status: AD
        string Database
        {
            // Read-only database name of the mapped folder.
            get;
        }
    }

}
