/*
 * Runs four REST lookups: recent clients, client search, custom-table values and document types.
 * Each one builds a request object bound to the shared RestConnector, adds query parameters, calls
 * Get, and maps the returned items into this program's object types. Each returns an array that is
 * null when the response or its Items is null and empty when Items is empty. All except
 * SearchCustoms pass the request to PostRequest and copy its ResponseAsJson onto the agent, so
 * that property holds the raw response of the most recent such call. Instances come from the
 * CreateInstance factory, since the constructor is private.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using weldaVo.IWInterfaces;
using weldaVo.Utilities;
using weldaVo.Work.RestServices;
using static weldaVo.Work.RestServices.WRestResponseContracts;
using static weldaVo.Work.RestServices.WRestDocumentTypes;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// Class for weldaVo REST API common Agents
    /// </summary>
    public class WRestMiscAgent : WRestOnlineAgentBase, IWRestMiscAgent
    {
        /// <summary>
        /// Initializes a new instance of the weldaVo.iwObjects.WRestMiscAgent class.
        /// </summary>
        /// <param name="c">connector used to connect to server.</param>        
        private WRestMiscAgent(IWRestConnector c) : base(c)
        {
            // RestConnector is assigned here again after the base constructor has received the
            // same connector.
            RestConnector = c;
        }
        public static Func<IWRestConnector, WRestMiscAgent> CreateInstance { get; set; } = (c) =>
        {
            return new WRestMiscAgent(c);
        };

        #region IDisposable
        // To detect redundant calls
        private bool disposedValue;

        /// <summary>
        /// There is nothing to release. The flag only marks the agent as disposed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        #region IWRestMiscAgent
        /// <summary>
        /// Get recent Clients
        /// </summary>
        /// <param name="customTable">Custom Table</param>
        /// <param name="selectedFilters">Filter criteria</param>
        /// <returns></returns>
        public IWObject[] GetRecentClients(string customTable, Dictionary<string, string[]> selectedFilters = null)
        {
            Log.TraceEnter();
            IWObject[] clients = null;
            // The same request type serves SearchClients. Here it is built with true and an empty
            // library, while the search passes false and a library id.
            var restRecentClients = new WRestClients(true, string.Empty, customTable)
            {
                Connector = RestConnector
            };

            // Filters are added only when there is at least one entry, so null and empty
            // dictionaries behave the same.
            if (selectedFilters != null && selectedFilters.Count > 0)
            {
                restRecentClients.Query.AddRange(selectedFilters);
            }
            // The offset is the local UTC offset in minutes with its sign flipped, taken at call
            // time so daylight saving applies. Example: UTC+2 sends "-120", and UTC-5 sends "300".
            restRecentClients.Query.Add("timezone_offset", $"{((int)(-1 * TimeZoneInfo.Local.GetUtcOffset(DateTime.Now).TotalMinutes))}");
            var data = restRecentClients.Get();
            PostRequest(restRecentClients);
            ResponseAsJson = restRecentClients.ResponseAsJson;
            if (data != null && data.Items != null)
            {
                List<IWObject> wClients = new List<IWObject>();
                foreach (var clientData in data.Items)
                {
                    // Each item is serialized back to a JSON string and handed to WClient with a
                    // null second argument.
                    var wObject = new WClient(WRestJsonConvert.ToJsonString(clientData), null);
                    wClients.Add(wObject);
                }
                clients = wClients.ToArray();
            }

            Log.TraceExit($"{data}");
            return clients;
        }

        /// <summary>
        /// Search for Clients
        /// </summary>
        /// <param name="sLibrary">library Id</param>
        /// <param name="customTable">Custom Table</param>
        /// <param name="query">weldaVo.IWInterfaces.IWRestQuery</param>
        /// <param name="overflow">indicates whether client search returned all clients or remaining...</param>
        /// <returns></returns>
        public IWObject[] SearchClients(string sLibrary, string customTable, IWRestQuery query, out bool overflow)
        {
            Log.TraceEnter();
            // Overflow stays false when the response or its items are null.
            overflow = false;
            IWObject[] clients = null;
            var restClientSearch = new WRestClients(false, sLibrary, customTable)
            {
                Connector = RestConnector
            };

            // The caller's query goes in first so that the total entry replacing it below wins
            // over any total value the caller set.
            restClientSearch.Query.Add(query);
            //Need to remove existing total=false and replace with total = true
            restClientSearch.Query.Remove("total");
            restClientSearch.Query.Add("total", true);
            var data = restClientSearch.Get();
            PostRequest(restClientSearch);
            ResponseAsJson = restClientSearch.ResponseAsJson;
            if (data != null && data.Items != null)
            {
                List<IWObject> wClients = new List<IWObject>();
                foreach (var clientData in data.Items)
                {
                    var wObject = new WClient(WRestJsonConvert.ToJsonString(clientData), null);
                    wClients.Add(wObject);
                }
                clients = wClients.ToArray();
                // Example: a TotalCount of 250 with 100 clients received sets overflow to true.
                // Equal counts leave it false.
                overflow = data.TotalCount > clients.Length;
            }

            Log.TraceExit($"{data}");
            return clients;
        }

        /// <summary>
        /// Unlike the other lookups, this one neither calls PostRequest nor updates ResponseAsJson.
        /// </summary>
        public IWCustomAttribute[] SearchCustoms(string database, string custom, IWRestQuery query)
        {
            Log.TraceEnter();
            IWCustomAttribute[] customAttributes = null;

            var restCustoms = new WRestCustoms(database,custom)
            {
                Connector = RestConnector
            };

            restCustoms.Query.Add(query);
            var data = restCustoms.Get();
            if (data != null && data.Items != null)
            {
                List<IWCustomAttribute> wCustoms = new List<IWCustomAttribute>();
                foreach (var c in data.Items)
                {
                    // The item's Id becomes the attribute's Name. Description and Enabled are
                    // copied across unchanged.
                    wCustoms.Add(new WCustomAttribute
                    {
                        Description = c.Description,
                        Enabled = c.Enabled,
                        Name = c.Id
                    });
                }
                customAttributes = wCustoms.ToArray();
            }

            Log.TraceExit($"{data}");
            return customAttributes;
        }        

        public IWAppType[] GetDocumentTypes(string database, IWRestQuery query)
        {
            Log.TraceEnter();           
            IWAppType[] types = null;
            var documentTypesRest = new WRestDocumentTypes(database)
            {
                Connector = RestConnector
            };
            documentTypesRest.Query.Add(query);
            GetData data = documentTypesRest.Get();
            PostRequest(documentTypesRest);
            ResponseAsJson = documentTypesRest.ResponseAsJson;

            if (data != null && data.Items != null)
            {
                List<IWAppType> wAppTypes = new List<IWAppType>();
                foreach (var documentType in data.Items)
                {
                    // Each document-type field is copied one to one into a WAppType.
                    wAppTypes.Add(new WAppType
                    {
                        App_Extension = documentType.AppExtension,
                        Auto_Detect = documentType.AutoDetect,
                        Database = documentType.Database,
                        Description = documentType.Description,
                        DMS_Extension = documentType.DmsExtension,
                        Hipaa = documentType.Hipaa,
                        ID = documentType.ID,
                        Indexable = documentType.Indexable
                    });
                }
                types = wAppTypes.ToArray();
            }

            Log.TraceExit($"{data}");
            return types;
        }
        #endregion
    }
}
