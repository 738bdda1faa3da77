/*
 * Searches custom-attribute tables over REST and keeps only the enabled entries. The overload
 * without a database uses the login user's preferred database and forwards to the full overload.
 * The full overload builds the request, runs it, converts each item and filters. Instances come
 * from the CreateInstance factory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using weldaVo.IWInterfaces;
using weldaVo.Utilities;
using weldaVo.Work.RestServices;
using static weldaVo.Work.RestServices.WRestResponseContracts;

namespace weldaVo.iwObjects
{
    public class WRestSearchAgent : WRestOnlineAgentBase, IWRestSearchAgent
    {
        private WRestSearchAgent(IWRestConnector c) : base(c)
        {
            RestConnector = c;
        }

        public static Func<IWRestConnector, WRestSearchAgent> CreateInstance { get; set; } = (c) =>
        {
            return new WRestSearchAgent(c);
        };

        #region IDisposable
        // To detect redundant calls
        private bool disposedValue;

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

        #region IWRestSearchAgent
        /// <summary>
        /// Search for Custom property attributes
        /// </summary>
        /// <param name="attributeType">Custom Attribute Type</param>
        /// <param name="query">weldaVo.IWInterfaces.IWRestQuery</param>
        /// <returns>weldaVo.IWInterfaces.IWCustomAttribute[]</returns>
        public IWCustomAttribute[] SearchCustomProperty(WCustomAttributType attributeType, IWRestQuery query)
        {
            // RestConnector.LoginUser must be set, because its preferred database becomes the
            // search target.
            return SearchCustomProperty(RestConnector.LoginUser.preferred_database, attributeType, query);
        }

        /// <summary>
        /// Search for Custom property attributes
        /// </summary>
        /// <param name="database">database name OR external user database in "S:database" OR "S:database~library" format</param>
        /// <param name="attributeType">Custom Attribute Type</param>
        /// <param name="query">weldaVo.IWInterfaces.IWRestQuery</param>
        /// <returns></returns>
        public IWCustomAttribute[] SearchCustomProperty(string database, WCustomAttributType attributeType, IWRestQuery query)
        {
            Log.TraceEnter();
            // An empty database returns an empty array without sending a request. This is distinct
            // from the null returned when the server sends no data.
            if (string.IsNullOrEmpty(database))
            {
                Log.TraceExit("Database is empty");
                return new IWCustomAttribute[] { };
            }

            var restCustomTable = new WRestCustomTableSearch(database, attributeType)
            {
                Connector = RestConnector
            };

            // The query is added only when it is non-null and has at least one entry.
            if (query != null && query.Any())
            {
                restCustomTable.Query.Add(query);
            }
            var data = restCustomTable.Get();
            PostRequest(restCustomTable);
            IWCustomAttribute[] attributes = null;
            if (data != null)
            {
                var arrayLength = data.Items.Length;
                var attributesList = new List<IWCustomAttribute>(arrayLength);
                for (var i = 0; i < arrayLength; i++)
                {
                    // Each item is converted individually, and the conversion's result is read
                    // before filtering.
                    var customAttribute = WRestConvert.ToWCustomAttribute(data.Items[i]);
                    // Disabled attributes are skipped. Example: 5 items with 2 disabled return 3
                    // attributes.
                    if (customAttribute.Enabled)
                        attributesList.Add(customAttribute);
                }
                // The list was sized to the item count, and ToArray trims it to the enabled
                // entries.
                attributes = attributesList.ToArray();
            }

            Log.TraceExit($"{data}");

            return attributes;
        }
        #endregion
    }
}
