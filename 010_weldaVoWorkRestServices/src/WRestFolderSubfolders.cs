/*
 * Creates a subfolder under a given folder by POSTing a name, description, owner, default security
 * and optional edit date. The target path comes from the library and parent folder id given at
 * construction. Post unwraps the response's "data" member and returns the new folder node, or
 * null. PostData turns its nullable EditDate into a string just before serialization.
 */
using weldaVo.Utilities;
using System;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;

namespace weldaVo.Work.RestServices
{
    [ExcludeFromCodeCoverage]
    public class WRestFolderSubfolders : WRestApiBase
    {
        #region [ Constants ]

        private const string OPERATION = "libraries/{0}/folders/{1}/subfolders";

        #endregion


        /// <summary>
        /// The parent folder id fills the second placeholder; the new folder is created under it.
        /// </summary>
        public WRestFolderSubfolders(string library, string folderId)
        {
            Operation = string.Format(OPERATION, library, folderId);
        }

        #region [ Properties ]

        private string Operation { get; set; }

        #endregion

        #region [ Public Methods ]

        /// <summary>
        /// Returns null when the call fails or the response has no data member.
        /// </summary>
        public WRestResponseContracts.FolderNode Post(PostData data)
        {
            Log.TraceEnter();
            var stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();
            // The inherited Query is not sent; everything travels in the body.
            var ret = Post<PostData, PostResponseData>(Operation, data);
            stopwatch.Stop();
            Log.Debug($"operation: {Operation}, query: {Query}, performance: {stopwatch.ElapsedMilliseconds} ms");
            // Logs the new folder id, or an empty string when no folder came back.
            Log.TraceExit(ret?.Folder?.Id ?? "");
            return ret?.Folder;
        }

        #endregion

        #region [ PostData ]

        [DataContract]
        public class PostData
        {
            #region [ Properties ]

            /// <summary>
            /// Each member below is left out of the body when null, so the server sees only the
            /// fields that were set.
            /// </summary>
            [DataMember(Name = "name", EmitDefaultValue = false)]
            public string Name { get; set; }

            [DataMember(Name = "description", EmitDefaultValue = false)]
            public string Description { get; set; }

            [DataMember(Name = "owner", EmitDefaultValue = false)]
            public string Owner { get; set; }

            [DataMember(Name = "default_security", EmitDefaultValue = false)]
            public string DefaultSecurity { get; set; }

            #region [ Edit Date ]
            /// <summary>
            /// Only this private string is serialized. It is filled from EditDate by OnSerializing,
            /// so setting it directly has no effect.
            /// </summary>
            [DataMember(Name = "edit_date", EmitDefaultValue = false)]
            private string edit_date { get; set; }

            /// <summary>
            /// Excluded from serialization; callers set this value, and it reaches the wire through
            /// edit_date.
            /// </summary>
            [IgnoreDataMember]
            public DateTime? EditDate { get; set; }
            
            /// <summary>
            /// Runs on every serialization of PostData, so edit_date always mirrors the current
            /// EditDate.
            /// </summary>
            [OnSerializing]
            private void OnSerializing(StreamingContext ctx)
            {
                // If SerializeDateTime yields null for a null EditDate, EmitDefaultValue false
                // keeps edit_date out of the body.
                edit_date = WRestJsonConvert.SerializeDateTime(EditDate);
            }
            #endregion
            #endregion
        }

        #endregion
        #region [ PostResponseData ]

        [DataContract]
        public class PostResponseData
        {
            #region [ Properties ]

            [DataMember(Name = "data")]
            public WRestResponseContracts.FolderNode Folder { get; protected set; }

            #endregion
        }

        #endregion
    }
}
