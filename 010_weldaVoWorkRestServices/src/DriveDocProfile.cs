/*
 * Data contract for one document reported by the local Drive REST API. WRestJsonConvert reads it
 * and maps each JSON key named in a DataMember to its property. Keys missing from the JSON leave
 * the property at its default: null, 0, false or DateTime.MinValue.
 */
using System;
using System.Runtime.Serialization;

namespace weldaVo.Work.RestServices
{
    /// <summary>
    /// A document as the local Drive REST API reports it: the local copy's state plus the server's
    /// profile of the document.
    /// </summary>
    [DataContract]
    public class DriveDocProfile
    {
        [DataMember(Name = "server_meta_data")]
        public ServerMetaDataProfile ServerMetaData { get; set; }

        [DataMember(Name = "server_url")]
        public string ServerUrl { get; set; }

        /// <summary>
        /// An array, so one document can report several local paths; null when the key is missing.
        /// </summary>
        [DataMember(Name = "paths")]
        public string[] Paths { get; set; }

        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "size")]
        public long Size { get; set; }

        [DataMember(Name = "hash")]
        public string Hash { get; set; }

        [DataMember(Name = "created_date")]
        public DateTime CreatedDate { get; set; }

        [DataMember(Name = "modified_date")]
        public DateTime ModifiedDate { get; set; }

        [DataMember(Name = "updated")]
        public bool Updated { get; set; }

        [DataMember(Name = "server_updated")]
        public bool ServerUpdated { get; set; }

        [DataMember(Name = "in_use")]
        public bool InUse { get; set; }

        [DataMember(Name = "checked_out_locally")]
        public bool CheckedOutLocally { get; set; }

        [DataMember(Name = "downloaded")]
        public bool Downloaded { get; set; }

        /// <summary>
        /// The server's document profile with its checkout details.
        /// </summary>
        [DataContract]
        public class ServerMetaDataProfile : WRestResponseContracts.DocProfile
        {
            /// <summary>
            /// EmitDefaultValue=false leaves checkout_info out of written JSON when it is null; on
            /// reading, it stays null when the key is absent.
            /// </summary>
            [DataMember(Name = "checkout_info", EmitDefaultValue = false)]
            public WRestResponseContracts.CheckoutInfo CheckoutInfo { get; set; }
        }
    }
}
