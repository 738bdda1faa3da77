using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// IM8 Status: AD
    /// </summary>
    [ComVisible(true), Guid("EE7B5613-DA4B-41E7-BAB1-D3B22F3B506B")]
    public interface IWWeldaVoServer : IWConnector
    {
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        IWEnumLoginType[] Authentication
        {
            get;
            // Login types this server accepts; LoginType must be one of them.
            set;
        }

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string[] Databases
        {
            get;
            // Databases on this server; DatabaseExists checks against them.
            set;
        }
        
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string[] FarDatabases
        {
            get;
            // FAR databases, kept apart from Databases and checked with IsFarDatabase.
            set;
        }

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string Display_name
        {
            get;
        }

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string Domain
        {
            get;
        }

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        IWEnumLoginType LoginType
        {
            get;
            // Login type in use for this server.
            set;
        }

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        IWEnumConnectionMode IsConnected
        {
            // Connection mode, not a bool despite the name; RecheckConnection refreshes it.
            get;
        }        

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        bool IsReachable
        {
            // Whether the server answered its last reachability check.
            get;
        }

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        IWUser LoginUser
        {
            get;
            // User logged in on this server; settable after login.
            set;
        }

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string LoginUserID
        {
            get;
        }

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        IiClientV2 RestService
        {
            // REST client for this server, read-only.
            get;
        }

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        bool TokenExists
        {
            // True when an auth token is held.
            get;
        }        

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        IWWeldaVoServer Clone();

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        IWWeldaVoServer Clone(string extensionID);
                 
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        void Clear();        
        
        /// <summary>
        /// IM8 Status: AD
        /// </summary>

        IWCaptionInfos Captions
        {
            // Captions the server supplies for UI labels.
            get;
        }

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        IWOptionKeys SysConfigurations
        {
            // System configuration keys from the server; GetSysConfig fetches them.
            get;
        }

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        IWAppTypes TypesMapping
        {
            // Maps application types to file types on this server.
            get;
        }

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        bool DatabaseExists(string db);

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        bool IsFarDatabase(string db);
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        IWEnumConnectionMode RecheckConnection();

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        void RefreshTokenIfExpired();

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        void ForceRefreshToken();

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        void UpdateAuthentication(IWEnumLoginType loginType);

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        int AutoLogin(out int lastErrorCode, out string lastError, bool bSilentLogin = false);

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        void Logout();

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        IWOptionKeys GetSysConfig();

        /// <summary>
        /// Checks this server's version and features against what the add-in needs.
        /// </summary>
        IWServerCompatibilityChecker CompatibilityChecker
        {
            get;
        }

        /// <summary>
        /// Guards against filing to wrong workspaces
        /// <server>Server</server>
        /// </summary>
        bool HasSameUserID(IWWeldaVoServer server);

        /// <summary>
        /// URL Prefix to access Document Details page.
        /// Using this, formDE will prepare custom link to access SDE/MDE (WeldaVo Cloud) page.
        /// </summary>
        string WebUrlPrefix { get; }

        /// <summary>
        /// Gets the rest agency, used for all REST interactions with weldaVo Work.
        /// </summary>
        IWRestAgency RestAgency { get; }

        /// <summary>
        /// Result of the last reachability check, as a status code.
        /// </summary>
        int LastReachableStatus { get; }

        /// <summary>
        /// Indicates whether the Outlook Add-In is connected to DMS server.
        /// </summary>
        bool Connected { get; }

        /// <summary>
        /// Indicates whether the Login is cancelled by user.
        /// </summary>
        bool LoginCanceled { get; }
        /// <summary>
        /// CID
        /// </summary>
        string CustomerID { get; }

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        event EventHandler ServerStatusChanged;

        /// <summary>
        /// Action point (url) where we can perform status query
        /// </summary>
        string PingUrl { set; get; }

        /// <summary>
        /// Peforms Silent authentication and confirms back if the user is authorized to perform DMS operations
        /// </summary>
        void SilentAuth();
    
        /// <summary>
        /// True when the server's settings switch usage analytics on.
        /// </summary>
        bool IsAnalyticsEnabled();
    }

}
