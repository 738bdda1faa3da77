using System;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    //============================================================================
    /// <summary>
    /// weldaVo's filing folder interface defines DMS-EM filing folder
    /// IM8 Status: AD
    /// </summary>
    //============================================================================
    [ComVisible(true), Guid("D447FE6B-F45C-42C0-AAFB-3D1BB06FCBB8")]
    public interface IWFilingFolder : IWObject, IEquatable<IWFilingFolder>
    {
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        bool enabled
        {
            get;
            set;
        }
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        int request_type
        {
            get;
            set;
        }
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        int client_type
        {
            get;
            set;
        }
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        int filing_option
        {
            get;
            set;
        }
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string folder_id
        {
            // Key of the DMS folder this Outlook folder is filed into.
            get;
            set;
        }
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        long sid
        {
            get;
            set;
        }
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string folder_name
        {
            get;
            set;
        }
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string folder_entryid
        {
            get;
            set;
        }
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string store_entryid
        {
            get;
            set;
        }
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string new_store_entryid
        {
            // Holds the store entry id after the store changes, while store_entryid still holds
            // the old one.
            get;
            set;
        }
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string mailbox_owner
        {
            get;
            set;
        }
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        IWStrings other_properties
        {
            // Read-only collection; callers add extra properties to it rather than replacing it.
            get;
        }
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        System.Object dirtyFolderObject
        {
            // Untyped slot for the folder object awaiting save, so this COM-visible interface
            // takes no Outlook types.
            get;
            set;
        }
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string MailboxFolderId
        {
            get;
            set;
        }
        /// <summary>
        /// Indicates when the folder (a DMS folder or an Outlook folder) moved or name changed.
        /// The field for the last change time is stored in the FolderMapping XML property.
        /// It is an interface property and we must persist in DB, even if it is not in the DB.
        /// Why we need this time stamp: the client application caches the folders' path based 
        /// on the FolderID, and if the folder name has changed, or the folder moved in the hierarchy,
        /// we need the time stamp to determine if we need to flush the cache.
        /// IM8 Status: AD
        /// </summary>
        DateTime ChangeWhen
        {
            // Compared against the cached folder path, keyed by FolderID; a later value means the
            // cached path must be flushed and rebuilt.
            get;
            set;   
        }

        /// <summary>
        /// Indicates the last time the Outlook folder was synchronized with DMS at the SMF or Auto Profile 
        /// level. The field for the last sync time is stored in the FolderMapping XML property.
        /// This field must not be stored in the DB. It exists only in the interface property.
        /// IM8 Status: AD
        /// </summary>        
        DateTime SyncWhen
        {
            // Kept only on the interface and in the FolderMapping XML, never in the DB; a round
            // trip through the DB loses it.
            get;
            set;
        }

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        /// <returns></returns>
        IWFilingFolder Copy();
    };
}
