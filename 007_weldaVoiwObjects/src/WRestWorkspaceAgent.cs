/*
 * Wraps the REST workspace endpoints: each public method builds a request object, attaches the
 * shared RestConnector, fills in query parameters or a POST body, runs the call, and converts the
 * response nodes into the IW object model. Most GET-based methods call PostRequest on the request
 * after Get or Post, then copy its raw JSON into ResponseAsJson, so that property holds the text
 * of the most recent call that stores it. Listing results are sorted by their WSType string into
 * workspace, folder, shortcut, document or email wrappers. Most listings return null, not an empty
 * array, when the server sends no items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using weldaVo.IWInterfaces;
using weldaVo.Work.RestServices;
using static weldaVo.Work.RestServices.WRestResponseContracts;
using weldaVo.Utilities;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// Implements the workspace agent interface on top of the online agent base, which supplies
    /// RestConnector, PostRequest and ResponseAsJson; instances hold no per-call state other than
    /// the last stored response.
    /// </summary>
    public class WRestWorkspaceAgent : WRestOnlineAgentBase, weldaVo.IWInterfaces.IWRestWorkspaceAgent, IDisposable
    {
        public WRestWorkspaceAgent(IWRestConnector c) : base(c) { }

        /// <summary>
        /// WSType value that marks a folder shortcut; it is compared without regard to case in most
        /// places, but it is also a case-sensitive switch label in GetFolderChildren.
        /// </summary>
        private const string FolderShortcut = "folder_shortcut";
        /// <summary>
        /// Target folder type whose shortcuts are left out of workspace and folder child listings.
        /// </summary>
        private const string weldaVoShareFolder = "weldavo_share_folder";

        /// <summary>
        /// Only records that disposal ran; no other resource is released by Dispose(bool).
        /// </summary>
        private bool disposedValue;

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                // Set whether or not disposing is true, so a second Dispose call does nothing.
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            // Do not change this code. Put cleanup code in 'Dispose(bool disposing)' method
            Dispose(disposing: true);
            // Keeps the finalizer from running for an object that has already been disposed.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Static factory used to create agents from a connector; because the property is settable,
        /// assigning another delegate changes what every later caller of CreateInstance receives,
        /// across the whole process.
        /// </summary>
        public static Func<IWRestConnector, IWRestWorkspaceAgent> CreateInstance { get; set; } = new Func<IWRestConnector, IWRestWorkspaceAgent>((IWRestConnector c) =>
        {
            return new WRestWorkspaceAgent(c);
        });

        /// <summary>
        /// Fetches up to 500 recent workspaces, optionally for a single user, and returns null when
        /// the server sends none.
        /// </summary>
        public IWWorkspace[] GetRecentWorkspaces(string sUser, Dictionary<string, string[]> filters = null)
        {
            Log.TraceEnter();
            WRestRecentWorkspaces request = new WRestRecentWorkspaces
            {
                Connector = RestConnector
            };

            request.Query.Add("limit", "500");
            request.Query.Add("offset", 0);
            request.Query.Add("total", false);
            // Sends the local offset from UTC in minutes with the sign reversed: at UTC+2 the
            // offset is 120 minutes, so the parameter is "-120"; at UTC-5 it is "300".
            request.Query.Add("timezone_offset", $"{(int)(-TimeZoneInfo.Local.GetUtcOffset(DateTime.Now).TotalMinutes)}");
            if (!string.IsNullOrEmpty(sUser))
            {
                request.Query.Add("userId", sUser);
            }
            if (filters != null)
            {
                // Iterates over a copied key list, because the loop adds and removes keys and
                // changing a Dictionary while enumerating it directly would throw.
                foreach (var filter in filters.Select(f => f.Key).ToList())
                {
                    // Renames an "author" filter to "owner" in the caller's own dictionary, so the
                    // caller sees the change after the call; if "owner" is already present, Add
                    // throws.
                    if (filter == "author")
                    {
                        filters.Add("owner",filters[filter]);
                        filters.Remove(filter);
                    }
                }
                request.Query.AddRange(filters);
            }
            // The request is sent only here, after every query parameter has been added.
            WRestRecentWorkspaces.GetData retval = request.Get();

            this.PostRequest(request);

            List<IWWorkspace> workspaces = null;
            ResponseAsJson = request.ResponseAsJson;
            // A missing or empty result list leaves workspaces null, so the method returns null
            // rather than an empty array.
            if (retval?.Recent?.Results != null && retval.Recent.Results.Any())
            {
                workspaces = new List<IWWorkspace>();
                foreach (WorkspaceNode item in retval.Recent.Results)
                {
                    workspaces.Add(WRestConvert.ToWWorkspace(item));
                }
            }
            Log.TraceExit($"{workspaces?.Count}");
            return workspaces?.ToArray();
        }

        /// <summary>
        /// Loads one workspace by database and ID; a null response from the server returns null.
        /// </summary>
        public IWWorkspace GetWorkspaceProperties(IWObject wObj)
        {
            Log.TraceEnter();
            // Throws ArgumentNullException not only for a null object but also when Database or ID
            // is empty, because the request path needs both.
            if (wObj == null || string.IsNullOrEmpty(wObj.Database) || string.IsNullOrEmpty(wObj.ID))
            {
                throw new ArgumentNullException("wObj");
            }

            // Setup default return value.
            IWWorkspace workspace = null;

            WRestWorkspace request = new WRestWorkspace(wObj.Database, wObj.ID)
            {
                Connector = RestConnector
            };
            WorkspaceNode result = request.Get();
            this.PostRequest(request);

            if (result != null)
            {
                workspace = WRestConvert.ToWWorkspace(result);
            }

            Log.TraceExit($"{result}");
            return workspace;
        }

        /// <summary>
        /// Reads a workspace's ACL list and default security level.
        /// </summary>
        public IWSecurity GetWorkspaceSecurity(IWObject wObj)
        {
            Log.TraceEnter();
            // Database and ID must both be non-empty; otherwise this throws ArgumentNullException,
            // as GetWorkspaceProperties does.
            if (wObj == null || string.IsNullOrEmpty(wObj.Database) || string.IsNullOrEmpty(wObj.ID))
            {
                throw new ArgumentNullException("wObj");
            }
            
            IWSecurity workspaceSecurity = null;
            WRestWorkspaceSecurity request = new WRestWorkspaceSecurity(wObj.Database, wObj.ID)
            {
                Connector = RestConnector
            };

            WRestWorkspaceSecurity.GetData retval = request.Get();
            this.PostRequest(request);

            // When the server returns no ACL items, the result is null even if the response
            // carries a default security value.
            if (retval?.Items != null && retval.Items.Any())
            {
                workspaceSecurity = new WWorkspaceSecurity
                {
                    DefaultSecurity = WRestConvert.ToWSecurityType(retval.DefaultSecurity),
                };
                List<IWACL> aclObjects = new List<IWACL>();
                foreach (var item in retval.Items)
                {
                    aclObjects.Add(WRestConvert.ToWAcl(item));
                }

                workspaceSecurity.ACLs = aclObjects.ToArray();
            }
            Log.TraceExit($"{workspaceSecurity?.DefaultSecurity}");
            return workspaceSecurity;
        }

        /// <summary>
        /// Lists up to 500 "my matters" entries for a user, merging in any extra query parameters
        /// from the caller.
        /// </summary>
        public IWObject[] GetMyMatters(string sDatabase, string sUser, IWRestQuery query = null)
        {
            Log.TraceEnter();
            WRestMyMatters request = new WRestMyMatters(sDatabase, sUser)
            {
                Connector = RestConnector
            };

            request.Query.Add("limit", "500");
            request.Query.Add(query);
            request.Query.Add("timezone_offset", $"{(int)(-TimeZoneInfo.Local.GetUtcOffset(DateTime.Now).TotalMinutes)}");

            WRestMyMatters.GetData retval = request.Get();
            this.PostRequest(request);
            List<IWObject> mattersResults = null;
            ResponseAsJson = request.ResponseAsJson;
            // Length > 0 on a null-propagated array is false when Items is missing, so a null
            // response and an empty response both return null.
            if (retval?.Items?.Length > 0)
            {
                mattersResults = new List<IWObject>();

                foreach (var item in retval.Items)
                {
                    // Only workspace shortcuts and folders are kept; items of any other WSType are
                    // dropped. Matching ignores case.
                    if (string.Compare(item.WSType, "workspace_shortcut", true) == 0)
                    {
                        // Each item is serialized back to JSON and handed to the wrapper's
                        // constructor, which builds the IW object from that JSON.
                        IWWorkspaceShortcut wWorkspaceShortcut = new WWorkspaceShortcut(WRestJsonConvert.ToJsonString(item as WRestMyMatters.MattersWorkspaceShortcut));
                        mattersResults.Add(wWorkspaceShortcut);
                    }
                    else if (string.Compare(item.WSType, "folder", true) == 0)
                    {
                        IWFolder folder = new WFolder(WRestJsonConvert.ToJsonString(item as WRestMyMatters.MattersCategory));
                        mattersResults.Add(folder);
                    }
                }
            }
            Log.TraceExit($"{mattersResults?.Count}");
            return mattersResults?.ToArray();
        }

        /// <summary>
        /// Lists the folders directly under a workspace, at most limit items, and reports through
        /// overflow whether the server holds more than that.
        /// </summary>
        public IWObject[] GetWorkspaceChildren(string sDatabase, string sWorkspaceID, int limit, out bool overflow)
        {
            Log.TraceEnter();
            WRestWorkspaceChildren request = new WRestWorkspaceChildren(sDatabase, sWorkspaceID)
            {
                Connector = RestConnector
            };
            request.Query.Add("limit", limit);
            // Asks the server for a total count, which the overflow calculation below uses.
            request.Query.Add("total", true);

            WRestWorkspaceChildren.GetData retval = request.Get();
            this.PostRequest(request);
            List<IWObject> folderResults = null;
            if (retval?.Folders?.Length > 0)
            {
                folderResults = new List<IWObject>();

                foreach (var item in retval.Folders)
                {
                    string jsonData = WRestJsonConvert.ToJsonString(item);
                    // Folder shortcuts are added only when their target is not a share folder;
                    // every other item, whatever its type, becomes a plain WFolder.
                    if (string.Compare(item.WsType, FolderShortcut, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        if (item.Target.FolderType != weldaVoShareFolder)
                        {
                            IWFolderShortcut folderShortcut = new WFolderShortcut(jsonData);
                            folderResults.Add(folderShortcut);
                        }
                    }
                    
                    else
                    {
                        IWFolder folder = new WFolder(jsonData);
                        folderResults.Add(folder);
                    }
                }
            }
            Log.TraceExit($"{folderResults?.Count}");
            // A null response or a missing total makes the lifted comparison false; with a
            // TotalCount of 120 and a limit of 100, overflow is true.
            overflow = retval?.TotalCount > limit;
            return folderResults?.ToArray();
        }

        /// <summary>
        /// POSTs a filtered and limited listing of a folder's contents, asking for the given
        /// profile fields; overflow comes from the POST call itself.
        /// </summary>
        public IWObject[] GetFolderChildren(string database, string folderId, Dictionary<string,object> combinedFilters, int limit, out bool overflow, List<string> folderProfileFields, List<string> documentProfileFields)
        {
            Log.TraceEnter();
            WRestFolderChildren request = new WRestFolderChildren(database, folderId)
            {
                Connector = RestConnector
            };
            WRestFolderChildren.PostData postData = new WRestFolderChildren.PostData()
            {
                SearchFilters = combinedFilters,
                FolderChildrenProfileFields = new WRestFolderChildren.FolderChildrenProfileFields()
                {
                    FolderProfileFields = folderProfileFields.ToArray(),
                    DocumentProfileFields= documentProfileFields.ToArray()                 
                },
                Limit = limit,
                RecentDays = (int)(-TimeZoneInfo.Local.GetUtcOffset(DateTime.Now).TotalMinutes),
            };

            WRestFolderChildren.PostRetData retval = request.Post(postData, out overflow);
            ResponseAsJson = request.ResponseAsJson;
            List<IWObject> folderResults = null;
            if (retval?.Data?.Length > 0)
            {
                folderResults = new List<IWObject>();
                foreach (var item in retval.Data)
                {
                    string wsType = item.WsType;
                    // Case-sensitive switch on WSType; each case ends with continue, which moves
                    // on to the next item in the loop.
                    switch (wsType)
                    {
                        case "document_shortcut":
                            // A document shortcut is wrapped as a WDocument built from the
                            // shortcut's JSON, not as a shortcut object.
                            IWDocument documentShortcut = new WDocument(WRestJsonConvert.ToJsonString(item as WRestFolderChildren.FolderDocumentShortcut));
                            folderResults.Add(documentShortcut);
                            continue;
                        case "folder":
                            IWFolder folder = new WFolder(WRestJsonConvert.ToJsonString(item));
                            folderResults.Add(folder);
                            continue;
                        case FolderShortcut:
                            IWFolderShortcut folderShortcut = new WFolderShortcut(WRestJsonConvert.ToJsonString(item));
                            // Here the share-folder check reads the target type from the built
                            // wrapper, so the wrapper is created before the item is skipped.
                            if (folderShortcut.TargetFolder_Type == weldaVoShareFolder)
                            {
                                continue;
                            }
                            folderResults.Add(folderShortcut);
                            continue;
                        case "email":
                            IWEmail email = new WEmail(WRestJsonConvert.ToJsonString(item));
                            folderResults.Add(email);
                            continue;
                        default:
                            // Any WSType that matches no case, including null, is treated as a
                            // document.
                            IWDocument document = new WDocument(WRestJsonConvert.ToJsonString(item));
                            folderResults.Add(document);
                            continue;
                    }
                }
            }
            Log.TraceExit($"{folderResults?.Count}");
            return folderResults?.ToArray();
        }

        /// <summary>
        /// Lists up to 500 favorites, passing the selected filters through and adding a lowercased
        /// "type" filter taken from them.
        /// </summary>
        public IWObject[] GetMyFavorites(string sDatabase, Dictionary<string, string[]> selectedFilters = null)
        {
            Log.TraceEnter();
            WRestMyFavorites request = new WRestMyFavorites(sDatabase)
            {
                Connector = RestConnector
            };
            request.Query.AddRange(selectedFilters);
            // Adds the derived entries after the raw filters; for a "type" filter of ["Folder"],
            // this adds type=folder.
            foreach (var kvp in GetMyFavoritesFilters(selectedFilters))
            {
                request.Query.Add(kvp.Key, kvp.Value);
            }
            request.Query.Add("limit", "500");
            request.Query.Add("total", "true");
            request.Query.Add("timezone_offset", $"{(int)(-TimeZoneInfo.Local.GetUtcOffset(DateTime.Now).TotalMinutes)}");

            WRestMyFavorites.GetData retval = request.Get();
            this.PostRequest(request);
            List<IWObject> favoritesResults = null;
            ResponseAsJson = request.ResponseAsJson;
            if (retval?.Items?.Length > 0)
            {
                favoritesResults = new List<IWObject>();

                foreach (var item in retval.Items)
                {
                    // Recognises four WSType values, ignoring case; items of any other type are
                    // left out of the result.
                    if (string.Compare(item.WSType, "workspace_shortcut", true) == 0)
                    {
                        IWWorkspaceShortcut wWorkspaceShortcut = new WWorkspaceShortcut(WRestJsonConvert.ToJsonString(item));
                        favoritesResults.Add(wWorkspaceShortcut);
                    }
                    else if (string.Compare(item.WSType, "folder", true) == 0)
                    {
                        IWFolder folder = new WFolder(WRestJsonConvert.ToJsonString(item));
                        favoritesResults.Add(folder);
                    }
                    else if (string.Compare(item.WSType, FolderShortcut, true) == 0)
                    {
                        IWFolderShortcut folderShortcut = new WFolderShortcut(WRestJsonConvert.ToJsonString(item)) ;
                        favoritesResults.Add(folderShortcut);
                    }
                    else if (string.Compare(item.WSType, "document_shortcut", true) == 0)
                    {
                        WDocumentShortcut wDocumentShortcut = new WDocumentShortcut(WRestJsonConvert.ToJsonString(item as WRestMyFavorites.FavoritesDocumentShortcut));
                        favoritesResults.Add(wDocumentShortcut);
                    }
                }
            }
            Log.TraceExit($"{favoritesResults?.Count}");
            return favoritesResults?.ToArray();
        }

        /// <summary>
        /// Builds the extra favorites query from the selected filters: only the "type" key is used,
        /// and only its first value, lowercased. Returns an empty dictionary when the filters are
        /// null.
        /// </summary>
        private static Dictionary<string, string> GetMyFavoritesFilters(Dictionary<string, string[]> selectedFilters)
        {
            Dictionary<string, string> filtersDictionary = new Dictionary<string, string>();

            //Type 
            if (selectedFilters == null)
                return filtersDictionary;
            foreach (var selectedFilter in selectedFilters)
            {
                if (selectedFilter.Key == "type")
                {
                    // A "type" entry whose value array is empty throws IndexOutOfRangeException
                    // here.
                    filtersDictionary.Add(selectedFilter.Key, selectedFilter.Value[0].ToString().ToLower());
                }
            }
            return filtersDictionary;
        }

        /// <summary>
        /// Lists up to 500 recent folders of the given folder type and wraps every result as a
        /// WFolder, whatever its WSType.
        /// </summary>
        public IWObject[] GetRecentFolders(int nFolderType, IWRestQuery query = null)
        {
            Log.TraceEnter();
            WRestRecentFolders request = new WRestRecentFolders(nFolderType)
            {
                Connector = RestConnector
            };

            request.Query.Add("limit", "500");
            request.Query.Add(query);
            request.Query.Add("timezone_offset", $"{(int)(-TimeZoneInfo.Local.GetUtcOffset(DateTime.Now).TotalMinutes)}");

            WRestRecentFolders.GetData retval = request.Get();
            this.PostRequest(request);
            List<IWObject> folderResults = null;
            ResponseAsJson = request.ResponseAsJson;
            if (retval?.Results?.Length > 0)
            {
                folderResults = new List<IWObject>();

                foreach (var item in retval.Results)
                {
                    IWFolder folder = new WFolder(WRestJsonConvert.ToJsonString(item));
                    folderResults.Add(folder);
                }
            }
            Log.TraceExit($"{folderResults?.Count}");
            return folderResults?.ToArray();
        }

        /// <summary>
        /// Lists the children of a category for a user; unlike the other listings, it sends no
        /// limit or timezone parameters, only the caller's query pairs.
        /// </summary>
        public IWObject[] GetCategoryChildren(string sDatabase, string sUser, string sID, IWRestQuery selectedFilterRestQuery = null)
        {
            Log.TraceEnter();
            WRestCategories request = new WRestCategories(sDatabase, sUser, sID)
            {
                Connector = RestConnector
            };
            if (selectedFilterRestQuery != null)
            {
                foreach (var selectedFilter in selectedFilterRestQuery)
                {
                    // Each pair from the caller's query is copied onto the request one at a time.
                    request.Query.Add(selectedFilter.Key, selectedFilter.Value);
                }
            }
            WRestCategories.GetData retval = request.Get();

            this.PostRequest(request);
            List<IWObject> mattersResults = null;

            // Only workspace shortcuts and folders are kept, matching GetMyMatters; ResponseAsJson
            // is not updated by this method.
            if (retval?.Items?.Length > 0)
            {
                mattersResults = new List<IWObject>();

                foreach (var item in retval.Items)
                {
                    if (string.Compare(item.WSType, "workspace_shortcut", true) == 0)
                    {
                        IWWorkspaceShortcut wWorkspaceShortcut = new WWorkspaceShortcut(WRestJsonConvert.ToJsonString(item as WRestCategories.MattersWorkspaceShortcut));

                        mattersResults.Add(wWorkspaceShortcut);
                    }
                    else if (string.Compare(item.WSType, "folder", true) == 0)
                    {
                        IWFolder folder = new WFolder(WRestJsonConvert.ToJsonString(item as WRestCategories.MattersCategory));
                        mattersResults.Add(folder);
                    }
                }
            }
            Log.TraceExit($"{mattersResults?.Count}");
            return mattersResults?.ToArray();
        }

        /// <summary>
        /// Lists the contents of a favorites category and reuses the favorites response type and
        /// item handling.
        /// </summary>
        public IWObject[] GetMyFavoritesCategoryChildren(string sDatabase, string sID)
        {
            Log.TraceEnter();
            WRestMyFavoritesCategory request = new WRestMyFavoritesCategory(sDatabase, sID)
            {
                Connector = RestConnector
            };

            WRestMyFavorites.GetData retval = request.Get();

            this.PostRequest(request);
            // The list is created before the response is checked, so this method returns an empty
            // array rather than null when nothing is found.
            List<IWObject> favoritesResults = new List<IWObject>();
            ResponseAsJson = request.ResponseAsJson;
            if (retval?.Items != null && retval.Items.Any())
            {
                foreach (var item in retval.Items)
                {
                    // Same four types as GetMyFavorites, compared with string.Equals ignoring case
                    // instead of string.Compare.
                    if (string.Equals(item.WSType, "workspace_shortcut", StringComparison.OrdinalIgnoreCase))
                    {
                        IWWorkspaceShortcut wWorkspaceShortcut = new WWorkspaceShortcut(WRestJsonConvert.ToJsonString(item));
                        favoritesResults.Add(wWorkspaceShortcut);
                    }
                    else if (string.Equals(item.WSType, "folder", StringComparison.OrdinalIgnoreCase))
                    {
                        IWFolder folder = new WFolder(WRestJsonConvert.ToJsonString(item));
                        favoritesResults.Add(folder);
                    }
                    else if (string.Equals(item.WSType, FolderShortcut, StringComparison.OrdinalIgnoreCase))
                    {
                        IWFolderShortcut folderShortcut = new WFolderShortcut(WRestJsonConvert.ToJsonString(item));
                        favoritesResults.Add(folderShortcut);
                    }
                    else if (string.Equals(item.WSType, "document_shortcut", StringComparison.OrdinalIgnoreCase))
                    {
                        IWDocumentShortcut wDocumentShortcut = new WDocumentShortcut(WRestJsonConvert.ToJsonString(item as WRestMyFavorites.FavoritesDocumentShortcut));
                        favoritesResults.Add(wDocumentShortcut);
                    }
                }
            }
            Log.TraceExit($"{favoritesResults.Count}");
            return favoritesResults.ToArray();
        }

        /// <summary>
        /// GET-based workspace search driven by a prepared query; overflow is worked out from the
        /// server's total count.
        /// </summary>
        public IWObject[] SearchWorkspaces(bool bSearch, IWRestQuery query, int limit, out bool overflow)
        {
            Log.TraceEnter();
            IWObject[] children = null;
            // Stays false when the response or its Results is null, in which case the method
            // returns null.
            overflow = false;

            WRestWorkspacesSearch request = new WRestWorkspacesSearch(bSearch)
            {
                Connector = RestConnector
            };

            request.Query.Add(query);
            WRestWorkspacesSearch.GetData retval = request.Get();
            this.PostRequest(request);

            if (retval != null && retval.Results != null)
            {
                List<IWObject> wso = new List<IWObject>();
                foreach (var item in retval.Results.Items)
                {
                    wso.Add(WRestConvert.ToWWorkspace(item));
                }
                children = wso.ToArray();
                // A TotalCount of 250 with 100 workspaces returned makes overflow true; equal
                // counts make it false.
                overflow = retval.TotalCount > children.Length;
            }
            Log.TraceExit($"{retval}");
            return children;
        }

        /// <summary>
        /// POST-based workspace search sending filters, profile fields and a limit; cloud chooses
        /// between two endpoints that return differently shaped responses.
        /// </summary>
        public IWObject[] SearchWorkspaces(Dictionary<string, object> filterParameters, List<string> profileFields, bool cloud, int limit, out bool overflow)
        {
            Log.TraceEnter();
            overflow = false;
            WRestWorkspacesSearch request = new WRestWorkspacesSearch(true)
            {
                Connector = RestConnector
            };
            WRestWorkspacesSearch.PostData postData = new WRestWorkspacesSearch.PostData
            {
                workspaceProfileFields = new WRestWorkspacesSearch.WorkspaceProfileFields
                {
                    workspaceProfileFields = profileFields.ToArray()
                },
                searchFilters = filterParameters,
                Limit = limit,
                RecentDays = (int)(-TimeZoneInfo.Local.GetUtcOffset(DateTime.Now).TotalMinutes)
            };

            // Starts as an empty array so that the conversion loop runs zero times when either
            // response lacks data, and the method then returns an empty array.
            WorkspaceNode[] workspaceNodes = Array.Empty<WorkspaceNode>();
            if (cloud is true)
            {
                // The cloud response carries its nodes in Data.
                WRestWorkspacesSearch.PostRetData postRetData = request.Post(postData);
                overflow = postRetData?.Overflow ?? false;
                if (postRetData?.Data != null)
                    workspaceNodes = postRetData.Data;
            }
            else
            {
                // The on-premise response carries its nodes in Results.Items.
                WRestWorkspacesSearch.OnPremisePostRetData onPremisePostRetData = request.OnPremisePost(postData);
                overflow = onPremisePostRetData?.Overflow ?? false;
                if (onPremisePostRetData?.Results != null)
                    workspaceNodes = onPremisePostRetData.Results.Items;
            }
            // Runs after whichever branch sent the request, so both paths go through the same
            // PostRequest handling.
            PostRequest(request);
            ResponseAsJson = request.ResponseAsJson;
            var workspaceResults = new List<IWObject>();
            foreach (var item in workspaceNodes)
            {
                workspaceResults.Add(WRestConvert.ToWWorkspace(item));
            }
            IWObject[] children = workspaceResults.ToArray();

            Log.TraceExit($"{workspaceNodes}");
            return children;

        }
        /// <summary>
        /// Fetches matter and client facets for the given libraries; always returns a WFacets
        /// object, whose lists stay unset when an input is null or the response has no facet data.
        /// </summary>
        public IWFacets GetWorkSpaceFacets(string[] libraries, string[] facets)
        {
            IWFacets workSpaceFacets = new WFacets();
            // Returns before any logging or request when either array is null.
            if (libraries == null || facets == null)
                return workSpaceFacets;
            Log.TraceEnter();
            WRestWorkspaceFacets request = new WRestWorkspaceFacets()
            {
                Connector = RestConnector
            };
            // Both arrays are sent as comma-separated values: libraries ["A", "B"] become "A,B".
            request.Query.Add("facets", string.Join(",", facets));
            request.Query.Add("libraries", string.Join(",", libraries));
            // Asks for facet data only, without result rows.
            request.Query.Add("results",false);

            WRestWorkspaceFacets.GetData retval = request.Get();
            this.PostRequest(request);
            if (retval?.FacetData?.Facet != null)
            {
                List<WorkSpaceFacets> matters = new List<WorkSpaceFacets>();
                List<WorkSpaceFacets> clients = new List<WorkSpaceFacets>();
                // Copies only the description and ID of each matter and client into plain facet
                // entries.
                foreach (var item in retval.FacetData.Facet.Matters)
                {
                    matters.Add(new WorkSpaceFacets() { Description = item.Description, Id = item.Id });
                }
                foreach (var item in retval.FacetData.Facet.Clients)
                {
                    clients.Add(new WorkSpaceFacets() { Description = item.Description, Id = item.Id });
                }
                workSpaceFacets.Matters= matters.ToArray();
                workSpaceFacets.Clients = clients.ToArray();
            }
            // Logs the matter count and the client count as two separate exit entries.
            Log.TraceExit($"{workSpaceFacets?.Matters?.Length}");
            Log.TraceExit($"{workSpaceFacets?.Clients?.Length}");
            return workSpaceFacets;
        }
    }
}
