/*
 * Wraps one library's REST endpoints for document locks, document lists, document security,
 * captions, document versions and document types, with one small class per endpoint built on
 * WRestApiBase. Each constructor formats its route template into Operation, and the list endpoints
 * also add a limit of 500 to the inherited Query. The public Get, Post or Delete passes that route
 * to the matching inherited generic call, times it with a Stopwatch, and logs the trace and the
 * elapsed milliseconds. Nested DataContract classes map JSON field names to properties, so the
 * serializer behind the inherited calls reads and writes those names. The route is fixed when the
 * object is built, so another library or document needs a new instance.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using weldaVo.Utilities;

namespace weldaVo.Work.RestServices
{
    /// <summary>   POST/DELETE document lock.  /libraries/{id}/documents/{id}/lock.</summary>
    [ExcludeFromCodeCoverage]
    public class WRestDocumentLock : WRestApiBase
    {
        /// <summary>
        /// In this route {0} is the library id and {1} the document id. Post and Delete both use it
        /// and differ only in HTTP verb and body.
        /// </summary>
        const string OPERATION = "libraries/{0}/documents/{1}/lock";

        public WRestDocumentLock(string library, string docId)
        {
            // string.Format inserts the ids verbatim with no URL escaping. For example, library
            // "L1" and docId "42" give "libraries/L1/documents/42/lock".
            Operation = string.Format(OPERATION, library, docId);
        }

        /// <summary>
        /// The setter is private and only the constructor sets it, so each instance targets one
        /// document.
        /// </summary>
        string Operation { get; set; }

        /// <summary>
        /// This is the request body for the lock POST. The optional members below use
        /// EmitDefaultValue=false, so a null value is left out of the JSON, while path is always
        /// written, even when null.
        /// </summary>
        [DataContract]
        public class PostData
        {
            [DataMember(Name = "path")]
            public string CheckoutPath { get; set; }

            [DataMember(Name = "comments", EmitDefaultValue = false)]
            public string CheckoutComment { get; set; }

            [DataMember(Name = "location", EmitDefaultValue = false)]
            public string CheckoutLocation { get; set; }

            /// <summary>
            /// This is the due date in wire format. Callers do not set it; OnSerializing fills it
            /// from CheckoutDueDate, and it is omitted when that conversion yields null.
            /// </summary>
            [DataMember(Name = "due_date", EmitDefaultValue = false)]
            public string due_date { get; set; }

            /// <summary>
            /// Marked IgnoreDataMember so that only the formatted due_date string reaches the JSON.
            /// </summary>
            [IgnoreDataMember]
            public DateTime? CheckoutDueDate { get; set; }

            /// <summary>   OnSerializing method called by serialization engine.  The method
            ///             converts the internal DateTime field to the as string serialized field.</summary>
            ///
            /// <param name="ctx">  Streaming context is ignored. </param>
            [OnSerializing]
            void OnSerializing(StreamingContext ctx)
            {
                // convert the internal used DateTime to the formatted text json expects
                due_date = WRestJsonConvert.SerializeDateTime(CheckoutDueDate);
            }
        }

        /// <summary>   Checkout document.</summary>
        ///
        /// <param name="checkoutPath">     Full pathname of the checkout file. </param>
        /// <param name="checkoutComment">  (Optional) The checkout comment. </param>
        /// <param name="checkoutLocation"> (Optional) The checkout location. </param>
        /// <param name="checkoutDueDate">  (Optional) The checkout due date expiration. </param>
        public int Post(string checkoutPath, string checkoutComment = null, string checkoutLocation = null,
                                                 DateTime checkoutDueDate = default)
        {
            Log.TraceEnter();
            // Only the inherited call is timed. The elapsed milliseconds go to the debug log, and
            // the integer returned by the inherited call is passed back unchanged.
            var watch = new System.Diagnostics.Stopwatch();
            watch.Start();

            // When no due date is given, the parameter is default(DateTime), so CheckoutDueDate
            // holds that value rather than null. WRestJsonConvert.SerializeDateTime decides what
            // due_date becomes in that case.
            var retCode = Post(Operation
                               , new PostData
                               {
                                   CheckoutPath = checkoutPath,
                                   CheckoutComment = checkoutComment,
                                   CheckoutDueDate = checkoutDueDate,
                                   CheckoutLocation = checkoutLocation
                               });

            watch.Stop();
            Log.Debug($"performance: {watch.ElapsedMilliseconds} ms");
            Log.TraceExit();
            return retCode;
        }

        /// <summary>   Defines the rest service delete function.</summary>
        ///
        /// <returns>   HTTP status code.</returns>
        public int Delete()
        {
            Log.TraceEnter();
            var watch = new System.Diagnostics.Stopwatch();
            watch.Start();

            // Sends a DELETE with no body to the same lock route as Post and returns the status
            // code from the inherited call.
            var retCode = Delete(Operation);

            watch.Stop();
            Log.Debug($"performance: {watch.ElapsedMilliseconds} ms");
            Log.TraceExit();
            return retCode;
        }
    }

    /// <summary>   Defines the rest service class to get the list of documents (versions).</summary>
    [ExcludeFromCodeCoverage]
    public class WRestDocuments : WRestApiBase
    {
        const string OPERATION = "libraries/{0}/documents";     // get the list of documents

        public WRestDocuments(string library)
        {
            Operation = string.Format(OPERATION, library);
            // Each request asks for at most 500 items. Get makes a single request, so no further
            // pages are fetched here.
            Query.Add("limit", "500");
        }

        string Operation { get; set; }

        /// <summary>
        /// This is the inner payload of the list reply: data.results holds the document profiles
        /// and data.total_count holds a count.
        /// </summary>
        [DataContract]
        public class Results
        {
            [DataMember(Name = "results")]
            public WRestResponseContracts.DocProfile[] Items { get; protected set; }

            [DataMember(Name = "total_count")]
            public int TotalCount { get; protected set; }
        }

        [DataContract]
        public class GetData
        {
            [DataMember(Name = "data")]
            public Results Data { get; protected set; }

            /// <summary>
            /// A total_count beside data is also mapped, so the count can be read from either
            /// level, depending on which one the service fills.
            /// </summary>
            [DataMember(Name = "total_count")]
            public int TotalCount { get; set; }
        }

        public GetData Get()
        {
            Log.TraceEnter();
            var watch = new System.Diagnostics.Stopwatch();
            watch.Start();

            var obj = Get<GetData>(Operation, Query);

            watch.Stop();
            Log.Debug($"performance: {watch.ElapsedMilliseconds} ms");
            // The null-conditional chain logs an empty count instead of throwing when the
            // response, its data or its results are missing.
            Log.TraceExit($"count: {obj?.Data?.Items?.Length}");
            return obj;
        }
    }

    /// <summary>   GET document security.  /libraries/{id}/documents/{id}/security.</summary>
    [ExcludeFromCodeCoverage]
    public class WRestDocumentSecurity : WRestApiBase
    {
        /// <summary>
        /// Same route shape as the lock: {0} is the library id and {1} the document id.
        /// </summary>
        const string OPERATION = "libraries/{0}/documents/{1}/security";

        public WRestDocumentSecurity(string library, string docId)
        {
            Operation = string.Format(OPERATION, library, docId);
        }

        string Operation { get; set; }

        /// <summary>
        /// Each entry is one user or group in the document's access list. Members with protected
        /// setters are filled only through deserialization.
        /// </summary>
        [DataContract]
        public class DocSecurity
        {
            [DataMember(Name = "id")]
            public string Id { get; protected set; }
            [DataMember(Name = "type")]
            public string Type { get; protected set; }
            [DataMember(Name = "access_level")]
            public string AccessLevel { get; protected set; }
            [DataMember(Name = "sid")]
            public string Sid { get; protected set; }
            [DataMember(Name = "name")]
            public string Name { get; protected set; }
            [DataMember(Name = "access")]
            public int Access { get; protected set; }
            [DataMember(Name = "is_external")]
            public bool IsExternal { get; protected set; }
            /// <summary>
            /// The JSON allow_logon value is stored in IsDisabled and enabled in IsGroupEnabled.
            /// Unlike the other members, these two have public setters.
            /// </summary>
            [DataMember(Name = "allow_logon")]
            public bool IsDisabled { get; set; }

            [DataMember(Name = "enabled")]
            public bool IsGroupEnabled { get; set; }
        }

        [DataContract]
        public class GetData
        {
            [DataMember(Name = "data")]
            public DocSecurity[] Items { get; protected set; }
            /// <summary>
            /// default_security arrives as a single string beside the per-entry list in data.
            /// </summary>
            [DataMember(Name = "default_security")]
            public string DefaultSecurity { get; protected set; }
        }

        public GetData Get()
        {
            Log.TraceEnter();
            var watch = new System.Diagnostics.Stopwatch();
            watch.Start();

            // This constructor adds nothing to Query, so the request carries only the route.
            var obj = Get<GetData>(Operation, Query);

            watch.Stop();
            Log.Debug($"performance: {watch.ElapsedMilliseconds} ms");
            Log.TraceExit();
            return obj;
        }
    }

    /// <summary>   GET /libraries/{library_id}/captions</summary>
    [ExcludeFromCodeCoverage]
    public class WRestDatabaseCaptions : WRestApiBase
    {
        const string OPERATION = "libraries/{0}/captions";

        public WRestDatabaseCaptions(string library)
        {
            Operation = string.Format(OPERATION, library);
            // Each request asks for at most 500 captions, and Get makes a single request.
            Query.Add("limit", "500");
        }

        string Operation { get; set; }

        [DataContract]
        public class DatabaseCaption
        {
            [DataMember(Name = "database")]
            public string Database { get; protected set; }

            [DataMember(Name = "id")]
            public string ID { get; protected set; }

            [DataMember(Name = "label")]
            public string Label { get; protected set; }

            [DataMember(Name = "locale")]
            public int Locale { get; protected set; }

            [DataMember(Name = "num")]
            public int Num { get; protected set; }

            [DataMember(Name = "ss_num")]
            public int SSNum { get; protected set; }

            [DataMember(Name = "type")]
            public string Type { get; protected set; }
        }

        [DataContract]
        public class GetData
        {
            [DataMember(Name = "data")]
            public DatabaseCaption[] Items { get; protected set; }

            [DataMember(Name = "total_count")]
            public int TotalCount { get; protected set; }
        }

        public GetData Get()
        {
            Log.TraceEnter();
            var watch = new System.Diagnostics.Stopwatch();
            watch.Start();

            var obj = Get<GetData>(Operation, Query);

            watch.Stop();
            // Unlike most Gets in this group, this one also logs the route and the query text with
            // the timing. On exit it logs total_count, and the ?. guards against a null response.
            Log.Debug($"operation: {Operation}, query: {Query}, performance: {watch.ElapsedMilliseconds} ms");
            Log.TraceExit($"total count: {obj?.TotalCount}");
            return obj;
        }
    }

    /// <summary>
    /// Lists a document's versions or uploads a new version, both on the same route. The
    /// constructor used decides which query the request carries.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class WRestDocumentVersions : WRestApiBase
    {
        const string OPERATION = "libraries/{0}/documents/{1}/versions";                                // get the list of all versions
        /// <summary>
        /// The limited template puts limit and total=true into the route itself. For example, limit
        /// 3 gives "libraries/L1/documents/42/versions?limit=3&amp;total=true".
        /// </summary>
        const string OPERATION_LIMIT = "libraries/{0}/documents/{1}/versions?limit={2}&total=true";     // limit the list of versions returned

        public WRestDocumentVersions(string library, string docId)
        {
            Operation = string.Format(OPERATION, library, docId);
            Query.Add("limit", "500");
        }

        /// <summary>   Constructor to limit the returned list of versions.</summary>
        ///
        /// <param name="library">  The library. </param>
        /// <param name="docId">    Identifier for the document. </param>
        /// <param name="limit">    The maximum number of document versions to return. </param>
        public WRestDocumentVersions(string library, string docId, int limit)
        {
            // This constructor adds nothing to Query. An upload through Post on an instance built
            // this way goes to the route with that query string attached, since both calls use
            // Operation.
            Operation = string.Format(OPERATION_LIMIT, library, docId, limit);
        }

        string Operation { get; set; }

        [DataContract]
        public class GetData
        {
            /// <summary>
            /// Versions come back as a flat data array of profiles, unlike WRestDocuments, whose
            /// list is nested under data.results.
            /// </summary>
            [DataMember(Name = "data")]
            public WRestResponseContracts.DocProfile[] Items { get; protected set; }
        }

        public GetData Get()
        {
            Log.TraceEnter();
            var watch = new System.Diagnostics.Stopwatch();
            watch.Start();

            var obj = Get<GetData>(Operation, Query);

            watch.Stop();
            Log.Debug($"performance: {watch.ElapsedMilliseconds} ms");
            Log.TraceExit($"count: {obj?.Items?.Length}");
            return obj;
        }

        /// <summary>
        /// This is the upload reply: the created version's profile under data and any service
        /// warnings under warnings.
        /// </summary>
        [DataContract]
        public class RetData
        {
            [DataMember(Name = "data")]
            public WRestResponseContracts.DocProfile Profile { get; protected set; }

            [DataMember(Name = "warnings")]
            public WRestResponseContracts.Warning[] Warnings { get; protected set; }
        }

        /// <summary>   Defines the rest service upload function for compact new version.</summary>
        ///
        /// <param name="profile">          The profile. </param>
        /// <param name="uploadFilePath">   Full pathname of the upload file. </param>
        ///
        /// <returns>   RetData object.</returns>
        public RetData Post(WRestRequestContracts.CompactNewVersionUploadProfile profile,
                                            string uploadFilePath)
        {
            Log.TraceEnter();
            var watch = new System.Diagnostics.Stopwatch();
            watch.Start();

            // Sends the file at uploadFilePath together with the serialized profile through the
            // inherited Upload using a WHttpPostRequest, and reads the reply as RetData.
            var obj = Upload<WHttpPostRequest, WRestRequestContracts.CompactNewVersionUploadProfile, RetData>
                                (Operation, uploadFilePath, profile);

            watch.Stop();
            Log.Debug($"performance: {watch.ElapsedMilliseconds} ms");
            Log.TraceExit();
            return obj;
        }

        /// <summary>   Defines the rest service upload function for new verion.</summary>
        ///
        /// <param name="profile">          The profile. </param>
        /// <param name="uploadFilePath">   Full pathname of the upload file. </param>
        ///
        /// <returns>   RetData object.</returns>
        public RetData Post(WRestRequestContracts.NewVersionUploadProfile profile,
                                            string uploadFilePath)
        {
            Log.TraceEnter();
            var watch = new System.Diagnostics.Stopwatch();
            watch.Start();

            // Differs from the compact overload only in the profile contract type, which sets the
            // JSON shape the profile is serialized into.
            var obj = Upload<WHttpPostRequest, WRestRequestContracts.NewVersionUploadProfile, RetData>
                                (Operation, uploadFilePath, profile);

            watch.Stop();
            Log.Debug($"performance: {watch.ElapsedMilliseconds} ms");
            Log.TraceExit();
            return obj;
        }
    }

    /// <summary>   GET the list of document types.  /libraries/{id}/types.</summary>
    [ExcludeFromCodeCoverage]
    public class WRestDocumentTypes : WRestApiBase
    {
        const string OPERATION = "libraries/{0}/types";

        public WRestDocumentTypes(string library)
        {
            Operation = string.Format(OPERATION, library);
            // Each request asks for at most 500 types, and Get makes a single request.
            Query.Add("limit", "500");
        }

        string Operation { get; set; }

        /// <summary>
        /// Each entry describes one document type in the library, including its application and DMS
        /// extensions and its flags.
        /// </summary>
        [DataContract]
        public class DocumentType
        {
            [DataMember(Name = "app_extension")]
            public string AppExtension { get; protected set; }

            [DataMember(Name = "auto_detect")]
            public bool AutoDetect { get; protected set; }

            [DataMember(Name = "database")]
            public string Database { get; protected set; }

            [DataMember(Name = "description")]
            public string Description { get; protected set; }

            [DataMember(Name = "dms_extension")]
            public string DmsExtension { get; protected set; }

            [DataMember(Name = "hipaa")]
            public bool Hipaa { get; protected set; }

            [DataMember(Name = "id")]
            public string ID { get; protected set; }

            [DataMember(Name = "indexable")]
            public bool Indexable { get; protected set; }
        }

        [DataContract]
        public class GetData
        {
            [DataMember(Name = "data")]
            public DocumentType[] Items { get; protected set; }

            [DataMember(Name = "total_count")]
            public int TotalCount { get; protected set; }
        }

        public GetData Get()
        {
            Log.TraceEnter();
            var watch = new System.Diagnostics.Stopwatch();
            watch.Start();

            var obj = Get<GetData>(Operation, Query);

            watch.Stop();
            // Logs the route, the query and the timing, then logs total_count on exit. The ?.
            // covers a null reply.
            Log.Debug($"operation: {Operation}, query: {Query}, performance: {watch.ElapsedMilliseconds} ms");
            Log.TraceExit($"total count: {obj?.TotalCount}");
            return obj;
        }
    }
}
