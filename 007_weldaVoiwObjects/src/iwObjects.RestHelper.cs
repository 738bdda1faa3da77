using System;
using System.Linq;
using System.Collections.Generic;
using weldaVo.Work;
using static weldaVo.Work.RestServices.WRestResponseContracts;
using weldaVo.Work.RestServices;
using weldaVo.IWInterfaces;


namespace weldaVo.iwObjects
{
    /// <summary>
    /// Rest response object user agent
    /// </summary>
    public class WRestUserAgent : WRestOnlineAgentBase, IWRestUserAgent
    {
        /// <summary>
        /// A factory method
        /// </summary>
        public static Func<IWRestConnector, IWRestUserAgent> CreateInstance { get; set; } = 
            c => new WRestUserAgent(c);
        /// <summary>
        /// Per-agent cache keyed by user id and database. LookupUsers and GetUser fill it, and only
        /// GetUser reads it.
        /// </summary>
        private WUserCache UserCache { get; set; }
        /// <summary>
        /// The agent
        /// </summary>
        /// <param name="c">Connector object</param>
        public WRestUserAgent(IWRestConnector c) : base(c) {
            UserCache = new WUserCache();
        }
        /// <summary>
        /// Search for users
        /// </summary>
        /// <param name="query">A supported query - same as WeldaVo.Work */users/ endpoint</param>
        /// <returns>An array of user objects</returns>
        public IWUser[] LookupUsers(IWRestQuery query)
        {
            // Uses the login user's preferred database. If the connector or login user is null,
            // database is null and the overload throws ArgumentNullException for it, unless the
            // query check fails first.
            return LookupUsers(RestConnector?.LoginUser?.preferred_database, query);
        }

        /// <summary>
        /// Search for users
        /// </summary>
        /// <param name="database">Database id</param>
        /// <param name="query">A supported query - same as WeldaVo.Work */users/ endpoint</param>
        /// <returns>An array of user objects</returns>
        public IWUser[] LookupUsers(string database, IWRestQuery query)
        {
            Utilities.Log.TraceEnter();

            // An empty query is rejected the same way as a null one, so this method never sends an
            // unfiltered user search.
            if (query == null || !query.Any())
            {
                throw new ArgumentNullException(nameof(query));
            }

            // Whitespace-only database ids are rejected here, while GetUser and GetMyMattersUsers
            // only reject null or empty.
            if (string.IsNullOrWhiteSpace(database))
            {
                throw new ArgumentNullException(nameof(database));
            }

            Work.RestServices.WRestUsers request;
            var list = new List<IWUser>();

            request = new Work.RestServices.WRestUsers(database) {Connector = RestConnector};
            request.Query.Add(query);

            var gotData = request.Get();
            PostRequest(request);

            if (gotData?.Items != null)
            {
                foreach (var item in gotData.Items)
                {
                    // Items that convert to null are skipped, so they are neither cached nor
                    // returned.
                    var user = WRestConvert.ToWUser(item);
                    if (user != null)
                    {
                        // Caching under this database lets a later GetUser with the same id and
                        // database return without a request.
                        UserCache.Add(user, database);
                        list.Add(user);
                    }
                }
            }

            Utilities.Log.TraceExit($"{list.Count}");

            return list.ToArray();
        }

        /// <summary>
        /// Performs user search for My Matters
        /// </summary>
        /// <param name="database">Database id</param>
        /// <param name="userId">The user id of the user</param>
        /// <returns>My Matters Users designation</returns>
        public IWUser[] GetMyMattersUsers(string database, string userId)
        {
            Utilities.Log.TraceEnter();

            if (string.IsNullOrEmpty(database))
                throw new ArgumentNullException(nameof(database));
            if (string.IsNullOrEmpty(userId))
                throw new ArgumentNullException(nameof(userId));

            // Unlike LookupUsers, these users are not added to the user cache.
            var list = new List<IWUser>();

            var request = new WRestMyMattersUsers(database, userId) { Connector = RestConnector };

            var gotData = request.Get();
            PostRequest(request);

            if (gotData?.Items != null && gotData.Items.Any())
            {
                foreach (var item in gotData.Items)
                {
                    var user = WRestConvert.ToWUser(item);
                    if (user != null)
                    {
                        list.Add(user);
                    }
                }
            }

            Utilities.Log.TraceExit($"{list.Count}");

            return list.ToArray();
        }

        /// <summary>
        /// Get a user from cache
        /// </summary>
        /// <param name="userId">The id of the user to retreive</param>
        /// <returns>The previously accessed user object</returns>
        public IWUser GetUser(string userId)
        {
            return GetUser(userId, string.Empty);
        }
        /// <summary>
        /// Get a user from cache
        /// </summary>
        /// <param name="userId">The id of the user to retreive</param>
        /// <param name="database">The database id, will use preferred_database if not specified</param>
        /// <returns>The previously accessed user object</returns>
        public IWUser GetUser(string userId, string database)
        {
            Utilities.Log.TraceEnter();
            if (string.IsNullOrEmpty(userId))
            {
                throw new ArgumentNullException(nameof(userId));
            }

            // An empty database falls back to the login user's preferred database, so
            // RestConnector and LoginUser must be set here.
            if (string.IsNullOrEmpty(database))
            {
                database = RestConnector.LoginUser.preferred_database;
            }

            // The login user in its preferred database comes straight from the connector, with no
            // cache lookup or request. Both comparisons ignore case, matching the lowercased cache
            // keys.
            if (userId.Equals(RestConnector.LoginUser.id, StringComparison.InvariantCultureIgnoreCase)
                && database.Equals(RestConnector.LoginUser.preferred_database, StringComparison.InvariantCultureIgnoreCase))
            {
                Utilities.Log.TraceExit("return login user object");
                return RestConnector.LoginUser;
            }

            //Get from cache
            IWUser wUser = UserCache.GetCachedUser(userId, database);
            if (wUser != null)
            {
                Utilities.Log.Debug("got user object from cache, user id: " + userId + ", database: " + database);
                Utilities.Log.TraceExit();
                return wUser;
            }

            var request = new WRestUser(database, userId) { Connector = RestConnector };

            var gotData = request.Get();
            PostRequest(request);

            // A null response or a failed conversion returns null and leaves the cache unchanged,
            // so the next call asks the server again.
            wUser = WRestConvert.ToWUser(gotData?.Item);
            if (wUser != null)
            {
                UserCache.Add(wUser, database);
            }

            Utilities.Log.TraceExit($"{wUser?.id}");

            return wUser;
        }
        /// <summary>
        /// Get login user
        /// </summary>
        /// <returns>The login user</returns>
        public IWUser GetLoginUser()
        {
            return GetLoginUser(string.Empty);
        }
        /// <summary>
        /// Get login user
        /// </summary>
        /// <param name="database">The database where the user belongs</param>
        /// <returns>The login user</returns>
        public IWUser GetLoginUser(string database) {
            Utilities.Log.TraceEnter();


            if (string.IsNullOrEmpty(database))
            {
                database = RestConnector.LoginUser.preferred_database;
            }

            //Rest api does not yet support getting login user, use WRestUserMe endpoint
            var request = new WRestUserMe(database) {Connector = RestConnector};

            var gotData = request.Get();
            PostRequest(request);

            // Unlike GetUser, this always sends a request and neither reads nor fills the cache.
            var wUser = WRestConvert.ToWUser(gotData?.Item);
            // Logs only whether share_jwt is set, never its value.
            Utilities.Log.Debug("share_jwt: " + (string.IsNullOrEmpty(wUser?.share_jwt)?"empty":"not empty"));
            Utilities.Log.TraceExit($"{wUser?.id}");
            return wUser;
        }

        #region IDisposable Support
        private bool disposedValue = false; // To detect redundant dispose calls

        /// <summary>
        /// For Dispose pattern
        /// </summary>
        /// <param name="disposing">true if this is during a dispose operation</param>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        /// <summary>
        /// To correctly implement the disposable pattern.
        /// </summary>
        public void Dispose()
        {
            // Do not change this code.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion IDisposable Support

        /// <summary>
        /// Keys are (id, database) with both parts lowercased on add and on lookup, so matching
        /// ignores case.
        /// </summary>
        public class WUserCache : WRestAgentCache<Tuple<string, string>, IWUser>
        {
            /// <summary>
            /// Expiry setting handed to WRestAgentCache, in whatever unit that base class uses.
            /// </summary>
            private const uint ExpiredMin = 43200;
            public WUserCache() : base(ExpiredMin)
            {
            }

            public IWUser GetCachedUser(string id, string database)
            {
                if (string.IsNullOrEmpty(id))
                {
                    throw new ArgumentNullException(nameof(id));
                }

                if (string.IsNullOrEmpty(database))
                {
                    throw new ArgumentNullException(nameof(database));
                }
                return Get(new Tuple<string, string>(id.ToLowerInvariant(), database.ToLowerInvariant())); 
            }
            public void Add(IWUser wUser, string database)
            {
                if (wUser == null)
                {
                    throw new ArgumentNullException(nameof(wUser));
                }

                if (string.IsNullOrEmpty(database))
                {
                    throw new ArgumentNullException(nameof(database));
                }
                // wUser.id must be non-null, because ToLowerInvariant is called on it.
                base.Add(new Tuple<string, string>(wUser.id.ToLowerInvariant(), database.ToLowerInvariant()), wUser);
            }

            protected override bool KeyEquals(Tuple<string, string> x, Tuple<string, string> y)
            {
                // Ordinal string equality is enough because both parts are lowercased before they
                // become keys.
                return x.Item1 == y.Item1 && x.Item2 == y.Item2;
            }

            protected override int GetKeyHashCode(Tuple<string, string> obj)
            {
                // XOR makes (a, b) and (b, a) hash alike, and KeyEquals still keeps them apart.
                return obj.Item1.GetHashCode() ^ obj.Item2.GetHashCode();
            }
        }
    }

    /// <summary>
    /// Rest response object folder agent
    /// </summary>
    public class WRestFolderAgent : WRestOnlineAgentBase, IWRestFolderAgent
    {
        /// <summary>
        /// A factory method
        /// </summary>
        public static Func<IWRestConnector, IWRestFolderAgent> CreateInstance { get; set; } = 
            c => new WRestFolderAgent(c);

        /// <summary>
        /// The agent
        /// </summary>
        /// <param name="c">Connector object</param>
        public WRestFolderAgent(IWRestConnector c) : base(c) { }

        /// <summary>
        /// Get a folder
        /// </summary>
        /// <param name="database">The database id of this folder</param>
        /// <param name="id">the unique id of the folder</param>
        /// <returns>The Object requested or null</returns>
        public IWFolder GetFolder(string database, string id)
        {
            Utilities.Log.TraceEnter();

            // database and id are not checked here and go to the request as given.
            var request = new WRestFolder(database, id) { Connector = RestConnector };

            var gotData = request.Get();
            PostRequest(request);

            Utilities.Log.TraceExit();
            // Whatever Get returned is converted, including null.
            return WRestConvert.ToWFolder(gotData);
        }

        /// <summary>
        /// Get the security setting of the folder or custom folder
        /// </summary>
        /// <param name="wObj">folder or custom folder object</param>
        /// <returns>a security object containing default, inherited and secured permissions</returns>
        public IWSecurity GetFolderSecurity(IWObject wObj)
        {
            Utilities.Log.TraceEnter();

            // A null object and a missing database or id all throw ArgumentNullException named
            // wObj.
            if (wObj == null || string.IsNullOrEmpty(wObj.Database) || string.IsNullOrEmpty(wObj.ID))
            {
                throw new ArgumentNullException(nameof(wObj));
            }

            IWSecurity wFolderSecurity = null;

            var request = new WRestFolderSecurity(wObj.Database, wObj.ID) { Connector = RestConnector };

            var gotData = request.Get();
            PostRequest(request);

            if (gotData != null)
            {
                wFolderSecurity = new WFolderSecurity
                {
                    DefaultSecurity = WRestConvert.ToWSecurityType(gotData.DefaultSecurity),
                };
                // InheritedSecurity is filled only when the default is Inherited; otherwise it
                // keeps its initial value.
                if (wFolderSecurity.DefaultSecurity == WSecurityType.Inherited)
                {
                    wFolderSecurity.InheritedSecurity = WRestConvert.ToWSecurityType(gotData.InheritedSecurity);
                }
            }

            var acls = new List<IWACL>();

            if (gotData?.Items != null && gotData.Items.Any())
            {
                foreach (var item in gotData.Items)
                {
                    acls.Add(WRestConvert.ToWAcl(item));
                }
            }

            // With no response there is no security object and the method returns null. Otherwise
            // ACLs is always set, and is empty when the server sent none.
            if (wFolderSecurity != null)
            {
                wFolderSecurity.ACLs = acls.ToArray();
            }

            Utilities.Log.TraceExit($"{wFolderSecurity?.DefaultSecurity}");

            return wFolderSecurity;
        }

        /// <summary>
        /// Get the path of the folder or a custom folder
        /// </summary>
        /// <param name="wObj">folder or custom folder object</param>
        /// <returns>a list of folders representing the path</returns>
        public IWFolder[] GetFolderPath(IWObject wObj)
        {
            Utilities.Log.TraceEnter();
            var list = new List<IWFolder>();

            if (wObj == null || string.IsNullOrEmpty(wObj.Database) || string.IsNullOrEmpty(wObj.ID))
            {
                throw new ArgumentNullException(nameof(wObj));
            }

            var request = new WRestFolderPath(wObj.Database, wObj.ID) { Connector = RestConnector };

            var gotData = request.Get();
            PostRequest(request);

            if (gotData != null)
            {
                // Path is iterated without a null check, so a response with a null Path throws
                // here.
                foreach (var item in gotData.Path)
                {
                    IWFolder wFolder = null;
                    // Entries typed "workspace" are rebuilt as a WorkspaceNode so they convert to
                    // workspace objects. All other entries convert as folders.
                    if (item.WsType == "workspace")
                    {
                        //There is bug in WeldaVo.Work where it returns folder with ws_type = workspace
                        wFolder = WRestConvert.ToWWorkspace(new WorkspaceNode
                        {
                            ExtensionData = item.ExtensionData,
                            Name = item.Name,
                            Id = item.Id,
                            Database = item.Database,
                            WsType = item.WsType
                        });
                    }
                    else
                    {
                        wFolder = WRestConvert.ToWFolder(item);
                    }
                    // Entries keep the order in which the response lists them.
                    list.Add(wFolder);
                }
            }
            Utilities.Log.TraceExit($"count: {list.Count}");
            return list.ToArray();
        }

        /// <summary>
        /// Search folders
        /// </summary>
        /// <param name="database">The database id</param>
        /// <param name="query">A supported query - same as WeldaVo.Work */folders/ endpoint</param>
        /// <param name="overflow">True if the query results exceeds the limit</param>
        /// <returns>An array of folder objects</returns>
        public IWFolder[] SearchFolders(string database, IWRestQuery query, out bool overflow)
        {
            Utilities.Log.TraceEnter();

            overflow = false;
            var list = new List<IWFolder>();

            if (query == null || !query.Any())
            {
                throw new ArgumentNullException(nameof(query));
            }

            // "total" is forced to true so the response carries TotalCount, which the overflow
            // check needs. This also changes the caller's query object.
            if (query.ContainsKey("total"))
                query.Remove("total");
            query.Add("total", true);

            // database is not validated, and no workspace id is passed, unlike
            // SearchWorkspaceFolders.
            var request = new WRestSearchFolders(database, null) { Connector = RestConnector };
            request.Query.Add(query);

            var gotData = request.Get();
            PostRequest(request);
            // The raw JSON is kept so callers can read the unconverted response.
            ResponseAsJson = request.ResponseAsJson;

            if (gotData?.Folders != null && gotData.Folders.Length > 0)
            {
                list.AddRange(gotData.Folders
                    .Select(WRestConvert.ToWFolder)
                    .Where(iwFolder => iwFolder.WSType != WSTypes.WS_WORKSPACE_N_ROOM));  // the server may report folders with WSType "workspace" instead of "folder"
                // Compares against the count after workspace entries are removed. Example:
                // TotalCount 10 with 10 returned, 2 of them workspaces, leaves 8 in the list and
                // sets overflow to true.
                overflow = gotData.TotalCount > list.Count;
            }

            Utilities.Log.TraceExit($"count: {list.Count}");

            return list.ToArray();
        }
        /// <summary>
        /// Get folder default settings.
        /// </summary>
        /// <param name="database">Database id</param>
        /// <param name="id">Folder id</param>
        /// <param name="checkFlexibleFolders">If false perform a simple check to see if the user has MANAGE_FOLDERS privilege,
        /// if true perform a more taxing check to see if the user is able to create folders based on acls and container privileges</param>
        /// <returns>true if the user is allowed to add custom folders, false otherwise</returns>
        public bool? CanAddCustomFolders(string database, string id,  bool checkFlexibleFolders)
        {
            Utilities.Log.TraceEnter();

            WRestAddCustomFoldersOperation request = null;
            bool? allowed = null;
            // Any failure, including a response without Items, is logged and yields null instead
            // of throwing. Null therefore means the answer is unknown.
            try
            {
                request = new WRestAddCustomFoldersOperation(database, id, checkFlexibleFolders) { Connector = RestConnector };
                allowed = request.Get().Items.AddCustomFolders;
            }
            catch (Exception e)
            {
                // A 200 reply that still failed is logged as the flag missing from the body. Any
                // other code is logged as a retrieval failure.
                if (request != null && request.LastReturnCode == 200)
                {
                    Utilities.Log.PublishException(Utilities.ExceptionType.iWay, e, "The flag indicating whether or not the user is allowed to add custom folders was not present.");
                }
                else
                {
                    Utilities.Log.PublishException(Utilities.ExceptionType.System, e, "There was a failure to retrieve a flag indicating whether or not the user is allowed to add custom folders.");
                }
            }

            Utilities.Log.TraceExit($"canMapAllSubfolders = {allowed}");

            return allowed;
        }

        /// <summary>
        /// Create a folder under a workspace
        /// </summary>
        /// <param name="parent">The workspace or a regular folder under which the new folder will be created</param>
        /// <param name="folderName">The name of the new folder</param>
        /// <returns>The newly created folder or null</returns>
        public IWFolder CreateDocumentFolder(IWObject parent, string folderName)
        {
            Utilities.Log.TraceEnter();

            WRestCreateFolder request = null;
            // Workspaces, tab folders and other folders each need their own create request. The
            // workspace case is tested first, so an object that is both a workspace and a folder
            // is created as in a workspace.
            switch (parent)
            {
                case IWWorkspace parentWS:
                    request = new WRestCreateFolderInWorkspace(parent.Database, parent.ID) { Connector = RestConnector };
                    break;
                case IWFolder parentFolder:
                    if (parentFolder.WSType == WSTypes.WS_TAB)
                    {
                        request = new WRestCreateFolderInTab(parent.Database, parent.ID) { Connector = RestConnector };
                    }
                    else
                    {
                        request = new WRestCreateFolder(parent.Database, parent.ID) { Connector = RestConnector };
                    }
                    break;
            }

            // A parent that is neither a workspace nor a folder, or is null, returns null without
            // a request.
            if (request == null)
                return null;

            // The new folder's owner is the connector's user id.
            var data = new WRestCreateFolder.PostData
            {
                Name = folderName,
                Owner = this.RestConnector.UserID
            };

            var gotData = request.Post(data);
            PostRequest(request);

            // A null response returns null.
            if (gotData == null)
                return null;

            var iwFolder = WRestConvert.ToWFolder(gotData.Folder);

            Utilities.Log.TraceExit();
            return iwFolder;
        }

        /// <summary>
        /// Get subfolders of a workspace
        /// </summary>
        /// <param name="sPreferredDB">The database where the workspace is located</param>
        /// <param name="workspaceId">The id of the workspace containing the folders</param>
        /// <param name="limit">Max number of folders to return</param>
        /// <param name="overflow">If true the total number of folder is over the limit</param>
        /// <returns>A list of folders</returns>
        public IWFolder[] SearchWorkspaceFolders(string sPreferredDB, string workspaceId, int limit, out bool overflow)
        {
            Utilities.Log.TraceEnter();

            overflow = false;
            var list = new List<IWFolder>();

            if (string.IsNullOrEmpty(sPreferredDB))
            {
                throw new ArgumentNullException(nameof(sPreferredDB));
            }

            if (string.IsNullOrEmpty(workspaceId))
            {
                throw new ArgumentNullException(nameof(workspaceId));
            }

            var request = new WRestSearchFolders(sPreferredDB, workspaceId) { Connector = RestConnector };
            // limit is sent as given. "total" is requested so TotalCount is available for the
            // overflow check.
            request.Query.Add("limit", limit);
            request.Query.Add("total", true);

            var gotData = request.Get();
            PostRequest(request);
            ResponseAsJson = request.ResponseAsJson;
            if (gotData != null)
            {
                if (gotData.Folders != null && gotData.Folders.Length > 0)
                {
                    foreach (var item in gotData.Folders)
                    {
                        var wFolder = WRestConvert.ToWFolder(item);
                        list.Add(wFolder);
                    }
                    // Example: limit 50 with TotalCount 120 returns 50 folders and sets overflow
                    // to true.
                    overflow = gotData.TotalCount > gotData.Folders.Length;
                }
            }
            Utilities.Log.TraceExit($"count: {list.Count}");
            return list.ToArray();
        }

        /// <summary>
        /// Get the folder/workspace security policy (requires enterprise setting on server)
        /// </summary>
        /// <param name="database">Database id</param>
        /// <param name="id">The folder/workspace unique id</param>
        /// <returns>The Security policy as stored in folder annotations. (null if the security policy is not found)</returns>
        public IWSecurityPolicy GetFolderSecurityPolicy(string database, string id)
        {
            Utilities.Log.TraceEnter();

            // Only database is checked; id goes to the request as given.
            if (string.IsNullOrEmpty(database))
            {
                throw new ArgumentNullException(nameof(database));
            }

            var request = new WRestSecurityPolicy(database, id) { Connector = RestConnector };

            IWSecurityPolicy policy = null;
            var res = request.Get();
            PostRequest(request);

            // A null response leaves the policy null, the same as a policy that was not found.
            if (res != null)
            {
                policy = WRestConvert.ToWSecurityPolicy(res.SecurityPolicy);
            }

            Utilities.Log.TraceExit();

            return policy;
        }

        #region IDisposable Support
        private bool disposedValue = false; // To detect redundant dispose calls

        /// <summary>
        /// For Dispose pattern
        /// </summary>
        /// <param name="disposing">true if this is during a dispose operation</param>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        /// <summary>
        /// To correctly implement the disposable pattern.
        /// </summary>
        public void Dispose()
        {
            // Do not change this code.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion IDisposable Support
    }
}
