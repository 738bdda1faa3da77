/*
 * Reads the access entries and default-security settings of one folder with a GET call to a path
 * built from the library and folder id. The response carries an array of FolderSecurity entries,
 * each describing one user or group, and two strings for the folder's own default security and the
 * inherited one.
 */
using weldaVo.Utilities;
using System;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;

namespace weldaVo.Work.RestServices
{
    [ExcludeFromCodeCoverage]
    public class WRestFolderSecurity : WRestApiBase
    {
        #region [ Constants ]

        private const string OPERATION = "libraries/{0}/folders/{1}/security";

        #endregion


        /// <summary>
        /// The path is fixed here, so a new instance is needed for each folder.
        /// </summary>
        public WRestFolderSecurity(string library, string folderId)
        {
            Operation = string.Format(OPERATION, library, folderId);
        }

        #region [ Properties ]

        private string Operation { get; set; }

        #endregion

        #region [ Public Methods ]

        public GetData Get()
        {
            Log.TraceEnter();
            var stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();
            // Passes the inherited Query; only the elapsed time is logged, not the operation.
            var data = Get<GetData>(Operation, Query);
            stopwatch.Stop();
            Log.Debug(string.Format("performance: {0} ms", stopwatch.ElapsedMilliseconds));
            Log.TraceExit();
            return data;
        }

        #endregion
        #region [ GetData ]

        [DataContract]
        public class GetData
        {
            #region [ Properties ]

            /// <summary>
            /// One entry per user or group in the folder's access list; null when the response has
            /// no data member.
            /// </summary>
            [DataMember(Name = "data")]
            public WRestFolderSecurity.FolderSecurity[] Items { get; protected set; }

            /// <summary>
            /// The folder's own default security as a string, as returned by the server.
            /// </summary>
            [DataMember(Name = "default_security")]
            public string DefaultSecurity { get; protected set; }

            /// <summary>
            /// Bound to inherited_default_security and kept separate from the folder's own setting.
            /// </summary>
            [DataMember(Name = "inherited_default_security")]
            public string InheritedSecurity { get; protected set; }

            #endregion
        }

        #endregion
        #region [ FolderSecurity ]

        [DataContract]
        public class FolderSecurity
        {
            #region [ Properties ]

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

            /// <summary>
            /// A numeric access value kept beside the string AccessLevel; both come from the
            /// response unchanged.
            /// </summary>
            [DataMember(Name = "access")]
            public int Access { get; protected set; }

            [DataMember(Name = "is_external")]
            public bool IsExternal { get; protected set; }

            /// <summary>
            /// Holds the allow_logon value exactly as received; unlike the other members it has a
            /// public setter.
            /// </summary>
            [DataMember(Name = "allow_logon")]
            public bool IsDisabled { get; set; }

            /// <summary>
            /// Bound to the enabled key and, like IsDisabled, writable by callers.
            /// </summary>
            [DataMember(Name = "enabled")]
            public bool IsGroupEnabled { get; set; }
            #endregion
        }

        #endregion
    }
}
