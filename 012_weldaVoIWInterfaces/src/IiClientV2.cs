/*
 * Contract of the REST client that holds one server session: its URLs, token and expiry, the
 * signed-in user and domain, the database lists, the REST API version, and the last error and HTTP
 * status. Initialize, AutoLogin, SilentAuth, RefreshToken and Logout manage the session, and
 * Authenticated signals a sign-in.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// The REST client that signs in to a server and holds its session.
    /// </summary>
    [ComVisible(true)]
    public interface IiClientV2
    {
        string ServerUrl { get; set; }
        string RestUrl { get; set; }
        string RestHostUrl { get; }
        string CustomerRestEndPoint { get; set; }
        object Token { get; set; }
        string ExtensionID { get; set; }
        int LastHttpStatusCode { get; }
        string UserID { get; }
        string CustomerID { get; set; }
        IWUser LoginUser { get; set; }
        string Domain { get; }
        IWEnumLoginType LoginType { get; set; }
        string[] Databases { get; }
        string[] FarDatabases { get; }
        /// <summary>
        /// LastErrorCode, LastError and LastException together describe the most recent failed
        /// call.
        /// </summary>
        int LastErrorCode { get; }
        string LastError { get; }
        Exception LastException { get; }
        DateTime TokenExpires { get; set; }
        Version RestAPIVersion { get; }
        string RestApiJsonData { get; }
        event EventHandler Authenticated;
        /// <summary>
        /// Returns an int result; IWConnectionCode names SUCCESS, FAIL and USER_CANCEL for sign-in
        /// and configuration calls. bSilentLogin defaults to false.
        /// </summary>
        int AutoLogin(bool bSilentLogin = false);
        int Initialize(string restUrl, string serverUrl, object reserved1, object reserved2);
        void Logout();
        void RefreshToken();
        bool TokenExpired();
        int GetConfigurations(out Dictionary<string, string> configs, out string errorMessage);
        int GetDatabasesWithRegion(out ArrayList databases, out ArrayList farDatabases, out string regionName);
        int GetAppTypes(string library, out object respMessage, int offset, int limit, ref string appTypeJson);
        void SilentAuth();
        /// <summary>
        /// These lookups return an int code, deliver their results through out parameters, and take
        /// the error text by ref.
        /// </summary>
        int GetWorkspace(IWObject workspaceObject, out IWWorkspace workspace, ref string errorDesc);
        int GetDmsFolderPath(IWObject folderObject, string caller, out string fullPath, ref string errorDesc);
        int GetDmsFolderWorkspace(IWFolder folder, string caller, out string fullPath, out IWWorkspace workspace, ref string errorDesc);
    }
}
