// Stand-in for the document-management server's REST client (IMANRestClient), which 007 loads by
// reflection. It signs in and calls the server for real through 010's request classes. It has no login
// dialog: AutoLogin keeps a still valid Token, else signs in with the user and password named by the
// environment variables WELDAVO_REST_USER and WELDAVO_REST_PASSWORD.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using weldaVo.IWInterfaces;
using weldaVo.Work.RestServices;

namespace WeldaVo.Server.Rest.Service
{
    public class iClientV2 : IiClientV2
    {
        public string ServerUrl { get; set; }
        public string RestUrl { get; set; }
        public string RestHostUrl => string.IsNullOrEmpty(ServerUrl) ? null : new Uri(ServerUrl).GetLeftPart(UriPartial.Authority);
        public string CustomerRestEndPoint { get; set; }
        public object Token { get; set; }
        public string ExtensionID { get; set; }
        public int LastHttpStatusCode { get; private set; }
        public string UserID => LoginUser?.user_id;
        public string CustomerID { get; set; }
        public IWUser LoginUser { get; set; }
        public string Domain => string.IsNullOrEmpty(ServerUrl) ? null : new Uri(ServerUrl).Host;
        public IWEnumLoginType LoginType { get; set; } = IWEnumLoginType.worksite;
        public string[] Databases { get; private set; }
        public string[] FarDatabases { get; private set; } = new string[0];
        public int LastErrorCode { get; private set; }
        public string LastError { get; private set; }
        public Exception LastException { get; private set; }
        public DateTime TokenExpires { get; set; }
        public Version RestAPIVersion { get; private set; }
        public string RestApiJsonData { get; private set; }

        public event EventHandler Authenticated;

        /// <summary>
        /// Reads the server's API versions anonymously; 0 when the server answered.
        /// </summary>
        public int Initialize(string restUrl, string serverUrl, object reserved1, object reserved2)
        {
            ServerUrl = serverUrl?.TrimEnd('/');
            var api = Get(ServerUrl + "/api", false);
            if (api == null)
                return Fail();
            var v2 = api.SelectToken("data.versions")?.FirstOrDefault();
            RestUrl = (string)v2?["url"] ?? restUrl;
            Version version;
            RestAPIVersion = Version.TryParse((string)v2?["version"], out version) ? version : null;
            return 0;
        }

        public int AutoLogin(bool bSilentLogin = false)
        {
            if (Token != null && !TokenExpired() && ReadSession() == 0)
                return 0;
            Token = null;
            string user = Environment.GetEnvironmentVariable("WELDAVO_REST_USER");
            string password = Environment.GetEnvironmentVariable("WELDAVO_REST_PASSWORD");
            if (string.IsNullOrEmpty(user))
            {
                LastError = "no credentials";
                LastErrorCode = 401;
                return (int)IWConnectionCode.FAIL;
            }
            string op = LoginType == IWEnumLoginType.network ? "session/network-login" : "session/login";
            var request = new WHttpPutRequest { AuthTokenRequired = false };
            string response = string.Empty;
            request.Execute($"{ServerUrl}/api/v1/{op}",
                new JObject { ["application_name"] = ExtensionID ?? "Web Mobile", ["user_id"] = user, ["password"] = password, ["persona"] = "user" }.ToString(),
                ref response);
            if ((LastHttpStatusCode = request.LastReturnCode) != 200)
            {
                LastError = response;
                LastException = request.LastException;
                LastErrorCode = request.LastReturnCode;
                return (int)IWConnectionCode.FAIL;
            }
            Token = request.AuthToken;
            TokenExpires = request.AuthTokenExpiry;
            return ReadSession() == 0 ? 0 : (int)IWConnectionCode.FAIL;
        }

        /// <summary>
        /// Reads the signed-in user, the customer endpoint and the libraries of the session.
        /// </summary>
        private int ReadSession()
        {
            var api = Get(ServerUrl + "/api?features=true", true);
            if (api == null)
                return Fail();
            RestApiJsonData = api.ToString();
            CustomerID = (string)api.SelectToken("data.user.customer_id");
            if (string.IsNullOrEmpty(RestUrl))
                RestUrl = (string)api.SelectToken("data.versions[0].url");
            CustomerRestEndPoint = $"{RestUrl}/customers/{CustomerID}";
            Databases = api.SelectToken("data.work.libraries")?.Select(l => (string)l["alias"]).ToArray() ?? new string[0];
            var me = Get(CustomerRestEndPoint + "/users/me", true);
            if (me == null)
                return Fail();
            LoginUser = new WUser(me.ToString());
            LastErrorCode = 0;
            LastError = null;
            Authenticated?.Invoke(this, EventArgs.Empty);
            return 0;
        }

        public void Logout()
        {
            if (Token == null)
                return;
            Get(ServerUrl + "/api/v1/session/logout", true);
            Token = null;
            LoginUser = null;
        }

        public void RefreshToken()
        {
            if (TokenExpired())
                AutoLogin(true);
        }

        public bool TokenExpired()
        {
            return Token == null || (TokenExpires != DateTime.MinValue && DateTime.Now >= TokenExpires);
        }

        public void SilentAuth()
        {
            AutoLogin(true);
        }

        public int GetConfigurations(out Dictionary<string, string> configs, out string errorMessage)
        {
            configs = null;
            var data = Get(CustomerRestEndPoint + "/system/config", true);
            errorMessage = LastError;
            if (data == null)
                return Fail();
            configs = ((JObject)data["data"]).Properties().ToDictionary(p => p.Name, p => p.Value.ToString());
            return 0;
        }

        public int GetDatabasesWithRegion(out ArrayList databases, out ArrayList farDatabases, out string regionName)
        {
            databases = null;
            farDatabases = null;
            regionName = null;
            var api = Get(ServerUrl + "/api", true);
            if (api == null)
                return Fail();
            var libraries = api.SelectToken("data.work.libraries")?.ToList() ?? new List<JToken>();
            string region = (string)libraries.FirstOrDefault()?["region"];
            regionName = region;
            databases = new ArrayList(libraries.Where(l => (string)l["region"] == region).Select(l => (string)l["alias"]).ToArray());
            farDatabases = new ArrayList(libraries.Where(l => (string)l["region"] != region).Select(l => (string)l["alias"]).ToArray());
            return 0;
        }

        public int GetAppTypes(string library, out object respMessage, int offset, int limit, ref string appTypeJson)
        {
            var types = Get($"{CustomerRestEndPoint}/libraries/{library}/types?offset={offset}&limit={limit}", true);
            respMessage = LastError;
            if (types == null)
                return Fail();
            appTypeJson = types.ToString();
            return 0;
        }

        /// <summary>
        /// The folder's path from its workspace down, e.g. "\\Acme lease\\Contracts\\Drafts".
        /// </summary>
        public int GetDmsFolderPath(IWObject folderObject, string caller, out string fullPath, ref string errorDesc)
        {
            IWWorkspace workspace;
            return GetDmsFolderPath(folderObject?.ID, false, out fullPath, out workspace, ref errorDesc);
        }

        public int GetDmsFolderWorkspace(IWFolder folder, string caller, out string fullPath, out IWWorkspace workspace, ref string errorDesc)
        {
            return GetDmsFolderPath(folder?.ID, true, out fullPath, out workspace, ref errorDesc);
        }

        public int GetWorkspace(IWObject workspaceObject, out IWWorkspace workspace, ref string errorDesc)
        {
            workspace = null;
            var data = Get($"{CustomerRestEndPoint}/libraries/{Library(workspaceObject?.ID)}/workspaces/{workspaceObject?.ID}", true);
            if (data == null)
            {
                errorDesc = LastError;
                return Fail();
            }
            workspace = ToWorkspace(data);
            return 0;
        }

        private int GetDmsFolderPath(string id, bool withWorkspace, out string fullPath, out IWWorkspace workspace, ref string errorDesc)
        {
            fullPath = null;
            workspace = null;
            string library = Library(id);
            var names = new List<string>();
            while (!string.IsNullOrEmpty(id))
            {
                var folder = Get($"{CustomerRestEndPoint}/libraries/{library}/folders/{id}", true);
                if (folder == null)
                {
                    var ws = LastHttpStatusCode == 404 ? Get($"{CustomerRestEndPoint}/libraries/{library}/workspaces/{id}", true) : null;
                    if (ws == null)
                    {
                        errorDesc = LastError;
                        return Fail();
                    }
                    names.Insert(0, (string)ws.SelectToken("data.name"));
                    if (withWorkspace)
                        workspace = ToWorkspace(ws);
                    break;
                }
                names.Insert(0, (string)folder.SelectToken("data.name"));
                id = (string)folder.SelectToken("data.parent_id");
            }
            fullPath = "\\" + string.Join("\\", names);
            return 0;
        }

        private static string Library(string id)
        {
            int bang = id?.IndexOf('!') ?? -1;
            return bang > 0 ? id.Substring(0, bang) : id;
        }

        /// <summary>
        /// The object model's workspace class, found by name as the object model loads this client.
        /// </summary>
        private IWWorkspace ToWorkspace(JObject data)
        {
            var type = Type.GetType("weldaVo.iwObjects.WWorkspace, weldaVo.iwObjects");
            return type == null ? null : Activator.CreateInstance(type, data["data"].ToString(), ServerUrl) as IWWorkspace;
        }

        private int Fail()
        {
            return LastErrorCode = LastHttpStatusCode == 0 ? 1 : LastHttpStatusCode;
        }

        private JObject Get(string url, bool withToken)
        {
            var request = new WHttpGetRequest { AuthTokenRequired = withToken };
            if (withToken)
            {
                request.AuthToken = Token?.ToString();
                request.Domain = Domain;
            }
            string response = string.Empty;
            request.Execute(url, ref response);
            LastHttpStatusCode = request.LastReturnCode;
            LastException = request.LastException;
            if (request.LastReturnCode != 200)
            {
                LastError = response;
                return null;
            }
            return JObject.Parse(response);
        }
    }
}
