/*
 * Collects history records for one document and posts them together to the import-multiple
 * endpoint. The caller calls Load once per record, which appends to an in-memory list, and then
 * PostLoaded, which sends the whole list as one body and returns the code from Post. PostLoaded
 * throws if nothing was loaded. It does not clear the list, so a second PostLoaded sends the same
 * records again together with any added since.
 */
using weldaVo.IWInterfaces;
using weldaVo.Utilities;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.Serialization;

namespace weldaVo.Work.RestServices
{
    /// <summary>
    /// Calls the "v2/libraries/{library}/documents/{document-id}/history/import-multiple" REST API to
    /// create multiple history records.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class WRestDocumentHistoryMulti : WRestApiBase
    {
        private const string OPERATION = @"libraries/{0}/documents/{1}/history/import-multiple";

        public WRestDocumentHistoryMulti(string library, string docId)
        {
            Operation = string.Format(OPERATION, library, docId);
        }

        private string Operation
        {
            get;
            set;
        }

        private List<PostDataItem> LoadedItems
        {
            get;
            set;
        }

        /// <summary>
        /// A negative pagesPrinted or duration, including the -1 defaults, becomes 0, and an empty
        /// location or user becomes null. Because those members have EmitDefaultValue = false, such
        /// values are left out of the JSON. Example: Load(x, "c", "app") yields an item carrying
        /// only activity_code, application_name and comments.
        /// </summary>
        public void Load(IWDocumentHistoryType activity, string comments, string application, string location = null, string user = null, int pagesPrinted = -1, long duration = -1)
        {
            // Created on first use, so an instance on which Load was never called has a null list.
            if (LoadedItems == null)
            {
                LoadedItems = new List<PostDataItem>();
            }

            // ActivityCode stores the integer value of the enum.
            LoadedItems.Add(new PostDataItem()
            {
                ActivityCode = (int)activity,
                Comments = comments,
                ApplicationName = application,
                Location = string.IsNullOrEmpty(location) ? null : location,
                User = string.IsNullOrEmpty(user) ? null : user,
                PagesPrinted = pagesPrinted < 0 ? 0 : pagesPrinted,
                Duration = duration < 0 ? 0 : duration
            });
        }
        
        public int PostLoaded()
        {
            Log.TraceEnter();

            System.Diagnostics.Stopwatch sWatch = new System.Diagnostics.Stopwatch();
            sWatch.Start();
            // Both a null list and an empty list throw, so an empty body is never posted.
            if (LoadedItems == null || !LoadedItems.Any())
            {
                throw new InvalidOperationException("loaded items object is not set");
            }

            // The List constructor copies the items into PostData; LoadedItems itself is kept
            // unchanged afterwards.
            int retCode = Post<PostData>(Operation, new PostData(LoadedItems));
            sWatch.Stop();

            Log.Debug(string.Format("performance: {0} ms", sWatch.ElapsedMilliseconds));
            Log.TraceExit();

            return retCode;
        }

        /// <summary>
        /// CollectionDataContract makes the body serialize as a bare JSON array of items rather
        /// than as an object.
        /// </summary>
        [CollectionDataContract]
        public class PostData : List<PostDataItem>
        {
            public PostData() : base()
            {
            }

            public PostData(IEnumerable<PostDataItem> collection) : base(collection)
            {
            }
        }

        /// <summary>
        /// POST data object
        /// </summary>
        [DataContract()]
        public class PostDataItem
        {
            [DataMember(Name = "activity_code")]
            public int ActivityCode
            {
                get;
                set;
            }
            [DataMember(Name = "application_name")]
            public string ApplicationName
            {
                get;
                set;
            }
            [DataMember(Name = "comments")]
            public string Comments
            {
                get;
                set;
            }
            /// <summary>
            /// Left out of the JSON when 0, which is what Load stores for a negative or omitted
            /// duration.
            /// </summary>
            [DataMember(Name = "duration", EmitDefaultValue = false)]
            public long Duration
            {
                get;
                set;
            }
            [DataMember(Name = "pages_printed", EmitDefaultValue = false)]
            public int PagesPrinted
            {
                get;
                set;
            }
            [DataMember(Name = "user", EmitDefaultValue = false)]
            public string User
            {
                get;
                set;
            }
            [DataMember(Name = "location", EmitDefaultValue = false)]
            public string Location
            {
                get;
                set;
            }
        }
    }
}
