/*
 * Represents a filing folder entry that links a folder to a server-side sid and database, along
 * with client, request and filing-option settings and store and mailbox identifiers. Two folders
 * count as equal when their sid matches and their Database matches while ignoring case. The same
 * rule backs the IEquatable implementation, the object overrides and the nested comparer, so these
 * folders work as keys in hashed collections. The server object is looked up on first access and
 * cached. Copy builds a separate instance with its own other-properties list.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;
using weldaVo.IWInterfaces;
using weldaVo.Utilities;

namespace weldaVo.iwObjects
{
    [ClassInterface(ClassInterfaceType.None), 
    Guid("3521DFD0-5A9B-43E8-8C24-0F9DE53CAFA1"),
    ComVisible(true), ProgId("weldaVo.iwObjects.WFilingFolder")]
    public class WFilingFolder : WObjectBase, IWFilingFolder, IEquatable<IWFilingFolder>
    {
        private Int64 m_sid = 0;
        private String m_strStoreEntryid;
        private String m_strNewStoreEntryid;
        private String m_strMailboxOwner;
        /// <summary>
        /// A new folder starts as a web client, makes query-only requests, uses filing options
        /// together with the defaults, and is enabled.
        /// </summary>
        private int m_iClientType = (int)WSClientType.Web;
        private int m_iRequestType = (int)WSRequestType.QueryOnly;
        private int m_iFilingOption = (int)WSFilingOption.UseInConjunctionWithDefaults;
        private bool m_bEnable = true;
        private string m_strFolderId = String.Empty;
        private IWStrings m_strs = new WStrings();

        /// <summary>
        /// Applies the same sid and case-insensitive Database rule as WFilingFolder.Equals, for
        /// collections that take an IEqualityComparer.
        /// </summary>
        public class FilingFolderComparer : IEqualityComparer<IWFilingFolder>
        {
            public bool Equals(IWFilingFolder x, IWFilingFolder y)
            {
				if(x.sid == y.sid && x.Database.ToLower() == y.Database.ToLower())
                {
                    return true;
                }
                return false;
            }
            public int GetHashCode(IWFilingFolder obj)
            {
                // Lower-casing before hashing keeps the hash in line with Equals, so "DB1" and
                // "db1" with the same sid give the same hash.
                return obj.sid.GetHashCode() ^ obj.Database.ToLower().GetHashCode();
            }
        }

        /// <summary>
        /// Starts with view rights and no cached server, so Server resolves the server on its first
        /// read.
        /// </summary>
        public WFilingFolder()
        {
            EffectiveRights = WSAccessRights._view;
            _server = null;
            _serverName = null;
        }
        public Int32 client_type
        {
            get { return m_iClientType; }
            set { m_iClientType = value; }
        }
        public Boolean enabled
        {
            get { return m_bEnable; }
            set { m_bEnable = value; }
        }
        public Int32 filing_option
        {
            get { return m_iFilingOption; }
            set { m_iFilingOption = value; }
        }
        public String folder_entryid { get; set; }
        public String folder_id
        {
            get { return m_strFolderId; }
            set { m_strFolderId = value; }
        }
        public String folder_name { get; set; }
        public Int32 request_type
        {
            get { return m_iRequestType; }
            set { m_iRequestType = value; }
        }
        public Int64 sid
        {
            get { return m_sid; }
            set { m_sid = value; }
        }
        public String store_entryid
        {
            get { return m_strStoreEntryid; }
            set { m_strStoreEntryid = value; }
        }
        public String new_store_entryid
        {
            get { return m_strNewStoreEntryid; }
            set { m_strNewStoreEntryid = value; }
        }
        public String mailbox_owner
        {
            get { return m_strMailboxOwner; }
            set { m_strMailboxOwner = value; }
        }
        /// <summary>
        /// Always reads as null, and assigned values are discarded.
        /// </summary>
        public String ID
        {
            get { return null; }
            set { }
        }
        public WSTypes ObjectType
        {
            get { return WSTypes.wsoFilingFolder; }
        }
        public WSAccessRights EffectiveRights { get; set; }
        public IWStrings other_properties
        {
            get { return m_strs; }
        }
        private IWWeldaVoServer _server;
        /// <summary>
        /// The first read asks the server manager to find the server from this object, and the
        /// result is cached for later reads.
        /// </summary>
        public IWWeldaVoServer Server
        {
            get
            {
                if (_server == null)
                {
                    _server = WServerMgr.Instance.GetServerByKnownObjects(this);
                }
                return _server;
            }
        }
		private String _serverName;
        /// <summary>
        /// Once a server has been resolved, its display name takes precedence over any name that
        /// was assigned.
        /// </summary>
        public String ServerName
        {
            get
            {
				if(_server != null)
				{
					return _server.Display_name;
				}
				return _serverName;
            }
            set { _serverName = value; }
        }

        public object dirtyFolderObject { get; set; }
        public string MailboxFolderId { get; set; }
        public DateTime ChangeWhen {get; set;}
        public DateTime SyncWhen {get; set;}
		
        #region Copy methods
        /// <summary>
        /// Copies the settings, identifiers and timestamps into a new folder. The cached server is
        /// not carried over, so the copy resolves its own server when it is first asked.
        /// </summary>
        public IWFilingFolder Copy()
        {
            WFilingFolder wnFLT = new WFilingFolder();
            wnFLT.EffectiveRights = EffectiveRights;
            wnFLT.ServerName = ServerName;
            wnFLT.folder_id = folder_id;
            wnFLT.folder_name = folder_name;
            wnFLT.folder_entryid = folder_entryid;
            wnFLT.sid = sid;
            wnFLT.client_type = client_type;
            wnFLT.request_type = request_type;
            wnFLT.filing_option = filing_option;
            wnFLT.Database = Database;
            wnFLT.store_entryid = store_entryid;
            wnFLT.new_store_entryid = new_store_entryid;
            wnFLT.mailbox_owner = mailbox_owner;
            wnFLT.enabled = enabled;
            // Each string is added to the copy's own list, so later changes to one folder's
            // other_properties do not affect the other.
            foreach (string propString in other_properties)
            {
                wnFLT.other_properties.AddItem(propString);
            }
            wnFLT.MailboxFolderId = MailboxFolderId;
			wnFLT.ChangeWhen = ChangeWhen;
			wnFLT.SyncWhen = SyncWhen;
            return wnFLT;
        }
        #endregion

        /// <summary>
        /// Compares only sid and Database (ignoring case). Names, entry IDs and settings do not
        /// affect equality.
        /// </summary>
        public bool Equals(IWFilingFolder other)
        {
            if (sid == other.sid &&
                Database.ToLower() == other.Database.ToLower())
            {
                return true;
            }
            return false; 
        }
        public override bool Equals(object obj)
        {
            return obj is IWFilingFolder other && Equals(other);
        }
        public override int GetHashCode()
        {
            // A null Database contributes 0, so the hash is just the sid hash in that case.
            return sid.GetHashCode() ^ (Database == null ? 0 : Database.ToLower().GetHashCode());
        }
    }
}
