using System;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using weldaVo.IWInterfaces;
using System.Runtime.Serialization.Json;
using System.IO;
using weldaVo.Utilities;
using System.Security.AccessControl;

namespace weldaVo.Work.RestServices
{
    /// <summary>
    /// Contains the structure, also the data contract, or shapes of the response and parameter JSON
    /// messages associated with the RESTful interface.
    /// </summary>
    public static class WRestResponseContracts
    {
        #region JSON v0.3 responses (root and control)

        /// <summary>
        /// Describes the root object for a /service/app response. It conforms to the JSON v.3 protocol 
        /// as well as the weldaVo API Description for WorkSite's RESTful interface.
        /// </summary>
        [DataContract]
        public class JsonApiOutput
        {
            /// <summary>
            /// Shared payload that will differ by the instance of the interface and request type.
            /// </summary>
            [DataMember(Name = "data")]
            public JsonApiData Data { get; protected set; }
        }

        /// <summary>
        /// Describes the data payload of a /service/app response.
        /// </summary>
        [DataContract]
        public class JsonApiData
        {
            /// <summary>
            /// The MAR/API version specific response.  Due to document specific data (WSDocument), this
            /// responses will differ by MAR/API.  Names are as follows: 2.1, 2.0, 1.2, 1.0.
            /// </summary>
            [DataMember(Name = "versions")]
            public JsonApiVersion[] Versions { get; protected set; }

            /// <summary>
            /// DMS API response for auth status "green" (success) or "red" (unauthorized)
            /// </summary>
            [DataMember(Name = "auth_status")]
            public string AuthStatus { get; protected set; }

            /// <summary>
            /// DMS version in short format DMS Version [major.minor.patch]
            /// </summary>
            [DataMember(Name = "dms_version")]
            public string ServerVersion { get; protected set; }

            /// <summary>
            /// User details - details of the current DMS user.
            /// </summary>
            [DataMember(Name = "user")]
            public JsonApiUser User { get; protected set; }

            /// <summary>
            /// Work specifics
            /// </summary>
            [DataMember(Name = "work")]
            public JsonApiWork Work { get; protected set; }

            /// <summary>
            /// A response object containing unstructured data that reflects DMS operational settings.
            /// </summary>
            [DataMember(Name = "capabilities")]
            public string[] Capabilities { get; protected set; }

            /// <summary>
            /// Application specific feature lists
            /// </summary>
            [DataMember(Name = "features")]
            public JsonApiFeatures Features { get; protected set; }
        }

        /// <summary>
        /// A feature list ([key, value] JSON type dictionary)
        /// </summary>
        [CollectionDataContract]
        public class JsonApiFeatures : Dictionary<string, bool>
        {
        }

        /// <summary>
        /// Describes an API version entry of a /service/app response.
        /// </summary>
        [DataContract]
        public class JsonApiVersion
        {
            /// <summary>
            /// Members are set only by the serializer, since the setters are protected.
            /// </summary>
            [DataMember(Name = "name")]
            public string Name { get; protected set; }

            [DataMember(Name = "url")]
            public string Url { get; protected set; }

            [DataMember(Name = "version")]
            public string Version { get; protected set; }
        }

        #region JSON v0.3 specifics

        [DataContract]
        public class JsonApiUser
        {
            /// <summary>
            /// Members are read-only to callers and filled by the serializer.
            /// </summary>
            [DataMember(Name = "id")]
            public string Id { get; protected set; }

            /// <summary>
            /// Customer ID, an arbitrary unique string
            /// </summary>
            [DataMember(Name = "customer_id")]
            public string CustomerId { get; protected set; }

            [DataMember(Name = "email")]
            public string Email { get; protected set; }

            [DataMember(Name = "name")]
            public string FullName { get; protected set; }
        }

        [DataContract]
        public class JsonApiWork
        {
            /// <summary>
            /// This is the alias that is expected among the entries of Libraries.
            /// </summary>
            [DataMember(Name = "preferred_library")]
            public string PreferredLibrary { get; protected set; }

            [DataMember(Name = "libraries")]
            public JsonApiLibrary[] Libraries { get; protected set; }
        }

        [DataContract]
        public class JsonApiLibrary
        {
            /// <summary>
            /// These strings are kept as sent, with no validation or mapping.
            /// </summary>
            [DataMember(Name = "alias")]
            public string Alias { get; protected set; }

            [DataMember(Name = "region")]
            public string Region { get; protected set; }

            [DataMember(Name = "type")]
            public string Type { get; protected set; }
        }

        #endregion

        #endregion

        #region DocClasses

        /// <summary>
        /// Base for document classes and subclasses. Shared members are declared once here and
        /// inherited by both contracts.
        /// </summary>
        [DataContract]
        public class DocClassBase
        {
            /// <summary>
            /// A data placeholder for properties undefined by this local class.
            /// </summary>
            public ExtensionDataObject ExtensionData { get; set; }

            /// <summary>
            /// All members are optional on reading, and null values are omitted on writing.
            /// </summary>
            [DataMember(Name = "database", EmitDefaultValue = false, IsRequired = false)]
            public string Database { get; set; }


            [DataMember(Name = "default_security", EmitDefaultValue = false, IsRequired = false)]
            public string DefaultSecurity { get; set; }


            [DataMember(Name = "description", EmitDefaultValue = false, IsRequired = false)]
            public string Description { get; set; }


            [DataMember(Name = "id", EmitDefaultValue = false, IsRequired = false)]
            public string Id { get; set; }


            [DataMember(Name = "required_fields", EmitDefaultValue = false, IsRequired = false)]
            public string[] RequiredFields { get; set; }


            /// <summary>
            /// With EmitDefaultValue=false, a RetainDays of 0 is not written, and an absent
            /// "retain" reads as 0.
            /// </summary>
            [DataMember(Name = "retain", EmitDefaultValue = false, IsRequired = false)]
            public int RetainDays { get; set; }

        }  //end of supporting class DocClassBase 

        [DataContract]
        public class DocClass : DocClassBase
        {

            /// <summary>
            /// A false value is omitted on writing, because false is the default for bool.
            /// </summary>
            [DataMember(Name = "subclass_required", EmitDefaultValue = false, IsRequired = false)]
            public bool RequiredSubClass { get; set; }

        }


        [DataContract]
        public class DocSubClass : DocClassBase
        {

            /// <summary>
            /// Only the parent's id is carried.
            /// </summary>
            [DataMember(Name = "parent", EmitDefaultValue = false, IsRequired = false)]
            public Parent Parent { get; set; }
        }

        [DataContract]
        public class Parent
        {

            [DataMember(Name = "id", EmitDefaultValue = false, IsRequired = false)]
            public string Id { get; set; }
        }

        #endregion

        #region Email

        /// <summary>
        /// This extends DocProfile, so all profile members and their conversions apply to email
        /// profiles as well.
        /// </summary>
        [DataContract]
        public class EmailProfile : DocProfile
        {

            [DataMember(Name = "msg_id")]
            public string MsgId { get; set; }


            [DataMember(Name = "subject")]
            public string Subject { get; set; }

            /// <summary>
            /// This is the raw wire string. The typed SentDate is filled from it after reading.
            /// </summary>
            [DataMember(Name = "sent_date")]
            public string sent_date { get; set; }

            [IgnoreDataMember]
            public DateTime SentDate { get; set; }

            /// <summary>
            /// This is the raw wire string. The typed ReceivedDate is filled from it after reading.
            /// </summary>
            [DataMember(Name = "received_date")]
            public string received_date { get; set; }

            [IgnoreDataMember]
            public DateTime ReceivedDate { get; set; }

            /// <summary>
            /// Here the addresses arrive as arrays of objects, unlike EmailProfileEx, where they
            /// are single strings.
            /// </summary>
            [DataMember(Name = "from")]
            public WRestEmailAddress[] From { get; set; }

            [DataMember(Name = "to")]
            public WRestEmailAddress[] To { get; set; }

            [DataMember(Name = "cc")]
            public WRestEmailAddress[] CC { get; set; }

            [DataMember(Name = "attachments")]
            public WRestEmailAttachment[] Attachments { get; set; }

            [OnDeserialized()]
            void OnDeserialized(StreamingContext ctx)
            {
                // The base DocProfile callback runs before this one, so the profile dates are
                // already converted when the email dates are set here.
                SentDate = WRestJsonConvert.DeserializeDateTime(sent_date);
                ReceivedDate = WRestJsonConvert.DeserializeDateTime(received_date);
            }
        }

        /// <summary>
        /// Both parts are plain strings, and either may be null when absent.
        /// </summary>
        [DataContract]
        public class WRestEmailAddress
        {

            [DataMember(Name = "address")]
            public string Address { get; set; }

            [DataMember(Name = "name")]
            public string Name { get; set; }
        }

        /// <summary>
        /// Size is a long, so an absent value reads as 0.
        /// </summary>
        [DataContract]
        public class WRestEmailAttachment
        {

            /// <summary>
            /// The attachment id is kept as an opaque string.
            /// </summary>
            [DataMember(Name = "id")]
            public string Id { get; set; }

            [DataMember(Name = "name")]
            public string Name { get; set; }

            /// <summary>
            /// Size is a long, so an absent value reads as 0.
            /// </summary>
            [DataMember(Name = "size")]
            public long Size { get; set; }
        }

        /// <summary>
        /// This shares the JSON names of EmailProfile but maps from, to, cc and attachments to
        /// different types, so a message must be read with the contract that matches its shape.
        /// </summary>
        [DataContract]
        public class EmailProfileEx : DocProfile
        {

            [DataMember(Name = "msg_id")]
            public string MsgId { get; set; }

            [DataMember(Name = "conversation_id")]
            public string conversation_id { get; set; }

            [DataMember(Name = "subject")]
            public string Subject { get; set; }


            [DataMember(Name = "sent_date")]
            public string sent_date { get; set; }

            [IgnoreDataMember]
            public DateTime SentDate { get; set; }


            [DataMember(Name = "received_date")]
            public string received_date { get; set; }

            [IgnoreDataMember]
            public DateTime ReceivedDate { get; set; }


            /// <summary>
            /// These are single strings here, not address arrays.
            /// </summary>
            [DataMember(Name = "from")]
            public string From { get; set; }

            [DataMember(Name = "to")]
            public string To { get; set; }

            [DataMember(Name = "cc")]
            public string CC { get; set; }

            [DataMember(Name = "bcc")]
            public string BCC { get; set; }

            /// <summary>
            /// The JSON "attachments" member is read as a flag in this contract, but as an array in
            /// EmailProfile.
            /// </summary>
            [DataMember(Name = "attachments")]
            public bool has_attachment { get; set; }


            [OnDeserialized()]
            void OnDeserialized(StreamingContext ctx)
            {
                // The base DocProfile callback runs before this one, so the profile dates are
                // already converted when the email dates are set here.
                SentDate = WRestJsonConvert.DeserializeDateTime(sent_date);
                ReceivedDate = WRestJsonConvert.DeserializeDateTime(received_date);
            }

        }

        #endregion

        #region FilePicker (FilePickerController) (service\app\picker dms/custom entries)

        /// <summary>
        /// A container for data results from the OpenFile AFAS picker.
        /// </summary>
        [DataContract]
        public class FileOpenPickerOutputParameters : IExtensibleDataObject
        {
            /// <summary>
            /// A data placeholder which deserializes more deeply embedded properties, 
            /// undefined by this local class. Useful in some situations.
            /// </summary>
            public ExtensionDataObject ExtensionData { get; set; }

            /// <summary>
            /// This is the top-level result of the picker. The selected profiles are nested in
            /// output_data.
            /// </summary>
            [DataMember(Name = "message")]
            public string Message { get; set; }

            [DataMember(Name = "action")]
            public string Action { get; set; }

            /// <summary>
            /// This is null when the picker returns no output_data.
            /// </summary>
            [DataMember(Name = "output_data")]
            public FileOpenPickerOutputData OutputData { get; set; }
        }

        /// <summary>
        /// A container for data results from the OpenFile AFAS picker.
        /// </summary>
        [DataContract]
        public class FileOpenPickerOutputData : IExtensibleDataObject
        {
            /// <summary>
            /// A data placeholder which deserializes more deeply embedded properties, 
            /// undefined by this local class. Useful in some situations.
            /// </summary>
            public ExtensionDataObject ExtensionData { get; set; }

            /// <summary>
            /// Each selected entry is read with the full DocProfile contract, including its
            /// post-read conversions.
            /// </summary>
            [DataMember(Name = "selected")]
            public DocProfile[] Selected { get; set; }
        }

        #endregion

        #region CustomAttribute

        /// <summary>
        /// ExtensionData keeps members not declared here, so they survive a read-then-write round
        /// trip.
        /// </summary>
        [DataContract]
        public class CustomAttribute : IExtensibleDataObject
        {
            /// <summary>
            /// A data placeholder which deserializes more deeply embedded properties, 
            /// undefined by this local class. Useful in some situations.
            /// </summary>
            public ExtensionDataObject ExtensionData { get; set; }

            /// <summary>
            /// These setters are protected, so only the serializer or a derived class fills these
            /// values.
            /// </summary>
            [DataMember(Name = "id")]
            public string Id { get; protected set; }

            [DataMember(Name = "description")]
            public string Description { get; protected set; }

            [DataMember(Name = "wstype")]
            public string WsType { get; protected set; }

            [DataMember(Name = "enabled")]
            public bool Enabled { get; protected set; }

            /// <summary>
            /// The parent uses the same contract, so a chain of parents is read recursively until
            /// one is absent.
            /// </summary>
            [DataMember(Name = "parent")]
            public CustomAttribute Parent { get; protected set; }
        }

        #endregion

        #region DMS Integration (Send To / Outlook Note Save / C++ Integration)

        /// <summary>
        /// The correlation id ties each file path to its entry in OperationResult.
        /// </summary>
        [DataContract]
        public class FilePathDetails
        {

            [DataMember(Name = "correlation_id")]
            public string CorrelationID { get; set; }

            [DataMember(Name = "file_path")]
            public string FilePath { get; set; }

            [DataMember(Name = "name")]
            public string Name { get; set; }

            [DataMember(Name = "folder_name_in_zip")]
            public string FolderNameInZip { get; set; }
        }

        /// <summary>
        /// A container for a data set tailored (globally) for the Outlook Add-In
        /// </summary>
        [DataContract]
        [JsonObject(MemberSerialization.OptOut)]  // Include all public members.  Use JSON naming for members.
        public class Iwl
        {
            /// <summary>
            /// a string representing a server name (e.g. myserver:8081)
            /// </summary>
            [DataMember(Name = "dms", IsRequired = true)]
            public string Server { get; set; }

            /// <summary>
            /// a string verb, usually representing an action method
            /// </summary>
            [DataMember(Name = "verb")]
            public string Verb { get; set; }

            /// <summary>
            /// array of document profiles
            /// </summary>
            [DataMember(Name = "selected")]
            public DocProfile[] Selected { get; set; }

            /// <summary>
            /// string array of FilePaths
            /// </summary>
            [DataMember(Name = "file_paths")]
            public FilePathDetails[] FilePaths { get; set; }

            /// <summary>
            /// This is the raw wire form of Latest. It is public only so both serializers can reach
            /// it, and callers should use Latest.
            /// </summary>
            [DataMember(Name = "latest")]
            public string latest { get; set; }

            /// <summary>
            /// This property is ignored on the wire. Its value comes from, and is written back to,
            /// the string "latest" in the callbacks below.
            /// </summary>
            [IgnoreDataMember]
            public int? Latest { get; set; }

            /// <summary>
            /// string representing a user id
            /// </summary>
            [DataMember(Name = "user_id")]
            public string UserId { get; set; }

            /// <summary>
            /// This field is populated with a container for custom field values
            /// </summary>
            [IgnoreDataMember]
            public IDictionary<string, string> CustomProperties { get; private set; } =
                    new Dictionary<string, string>();

            /// <summary>
            /// An additional data container that is also deserialized (from either the IWLData or a new Extended Data object)
            /// </summary>
            [JsonExtensionData]
            private IDictionary<string, JToken> ExtraData { get; set; }

            #region "De/Serialization Helpers"

            /// <summary>
            /// Method called after de-serializing to move the extended deseralization container
            /// members into a more accessible container (non extended property)
            /// </summary>
            /// <param name="ctx">not used</param>
            [OnDeserialized()]
            void OnDeserialized(StreamingContext ctx)
            {
                // ExtraData is only filled by Newtonsoft when the JSON carries members that map to
                // no property. When it is null, CustomProperties keeps the dictionary it already
                // holds.
                if (ExtraData != null)
                {
                    // The dictionary is replaced, not merged. A null token becomes an empty
                    // string, so every key present in the JSON gets a non-null value. For example,
                    // {"x":null,"y":5} gives x="" and y="5".
                    this.CustomProperties =
                       (from kvp in ExtraData
                        select new { kvp.Key, Value = kvp.Value?.ToString() ?? string.Empty })
                       .ToDictionary(p => p.Key, p => p.Value);
                }
                // The wire field "latest" is a string. Latest holds its integer form, and the
                // helper decides what an absent or non-numeric value becomes.
                this.Latest = WRestJsonConvert.DeserializeInt(latest);
            }

            /// <summary>
            /// method called before serializing (for sending) to move the CustomProperties
            /// into the deserialization container (extended data property)
            /// </summary>
            /// <param name="ctx">not used</param>
            [OnSerializing()]
            void OnSerializing(StreamingContext ctx)
            {
                // Before writing, the custom values are copied back into the Newtonsoft extension
                // container, so they are emitted as top-level members next to the declared ones.
                if (CustomProperties != null)
                {
                    // Each string value is converted to a JToken. Keys come from a dictionary, so
                    // no duplicate member names can be produced here.
                    this.ExtraData =
                        (from kvp in this.CustomProperties
                         select new { kvp.Key, value = (JToken)kvp.Value })
                        .ToDictionary(p => p.Key, p => p.value);

                    
                }
                // The string field is refreshed from Latest on every serialization, so the integer
                // property is what determines what is sent.
                this.latest = WRestJsonConvert.SerializeInt(this.Latest);
            }
            #endregion
        }

        #endregion

        #region App Feature (app\feature)

        [DataContract]
        public class AppFeature
        {
            /// <summary>
            /// allow_app_store as below is no longer used in IWN. This property name is
            /// kept for backward-compatibiliby with previous versions
            /// </summary>
            [DataMember(Name = "app_store")]
            public bool AppStore { get; protected set; }

            /// <summary>
            /// to indicate that DMS support conversation
            /// </summary>
            [DataMember(Name = "email_conversations")]
            public bool EmailConversations { get; protected set; }

            /// <summary>
            /// to indicate that DMS support email reply/reply all mail save
            /// </summary>
            [DataMember(Name = "email_reply")]
            public bool EmailReply { get; protected set; }

            /// <summary>
            /// not used
            /// </summary>
            [DataMember(Name = "forms")]
            public bool Forms { get; protected set; }

            /// <summary>
            /// To indicate that DMS/app could handle/process external users realted scenarios
            /// </summary>
            [DataMember(Name = "global_users")]
            public bool GlobalUsers { get; protected set; }

            /// <summary>
            /// to indicate if DMS server is SPM enabled so that app can handle create new version code flow properly
            /// </summary>
            [DataMember(Name = "spm")]
            public bool Spm { get; protected set; }

            /// <summary>
            /// To indicate that DMS supports subclass property normalization.
            /// value changes to false if set to true in mit file
            /// </summary>
            [DataMember(Name = "subclass_normalization")]
            public bool SubclassNormalization { get; protected set; }

            /// <summary>
            /// Extension support for adding custom data to the DMS response object (i.e., iwl)
            /// </summary>
            [DataMember(Name = "app_auth_info")]
            public bool AppAuthInfo { get; protected set; }

            /// <summary>
            /// Extension support for adding custom data to the DMS response object (i.e., /feature)
            /// </summary>
            [DataMember(Name = "app_auth_info_v2")]
            public bool AppAuthInfoV2 { get; protected set; }

            /// <summary>
            /// indicates whether DMS supports mailbox sync or not.
            /// </summary>
            [DataMember(Name = "email_client_mailbox_sync_support")]
            public bool MailboxSync { get; protected set; }
            /// <summary>
            /// indicates whether DMS supports bulk import or not.
            /// </summary>
            [DataMember(Name = "document_bulk_import_support")]
            public bool DocumentBulkImportSupport { get; protected set; }

            /// <summary>
            /// indicates whether DMS supports custom domains or not.
            /// </summary>
            [DataMember(Name = "custom_domains")]
            public bool CustomDomains { get; protected set; }

            /// <summary>
            /// indicates whether Custom domain supports ip address based authorization or not.
            /// </summary>
            [DataMember(Name = "ip_address_authorization")]
            public bool IpAddressAuthorization { get; protected set; }

            /// <summary>
            /// indicates whether weldaVo Cloudserver integration enabled or not .
            /// </summary>
            [DataMember(Name = "cloudweldavo")]
            public bool CloudWeldaVo { get; protected set; }

            /// <summary>
            /// title subject search support (ignoring documents with .pdf\docx\file extension)
            /// </summary>
            [DataMember(Name = "multi_lang_document_search")]
            public bool MultipleLanguageDocumentSearch { get; protected set; }

            /// <summary>
            /// indicates whether appis a LinkSite app.
            /// </summary>
            [DataMember(Name = "linksite")]
            public bool LinkSite { get; protected set; } = true;
        }

        #endregion

        /// <summary>
        /// Operation result, adding support for access via correlation tokens
        /// (e.g. previous GUID operntation, now the ability to use any unique string)
        /// </summary>
        [DataContract(Name = "ExtendedData")]
        [JsonObject(MemberSerialization.OptOut)]  // Include all public members.  Use JSON naming for members.
        public class OperationResult
        {
            /// <summary>
            /// correlation ID for the input file operation
            /// </summary>
            [DataMember(Name = "correlationID", EmitDefaultValue = false, IsRequired = false)]
            public string CorrelationID { get; set; }

            /// <summary>
            /// array of correlation IDs for the input file operation
            /// </summary>
            [DataMember(Name = "correlationIDs", EmitDefaultValue = false, IsRequired = false)]
            public List<string> CorrelationIDs { get; set; }

            /// <summary>
            /// input file path
            /// </summary>
            [DataMember(Name = "inputPath", EmitDefaultValue = false, IsRequired = false)]
            public string InputPath { get; set; }

            /// <summary>
            /// an output path 
            /// </summary>
            [DataMember(Name = "outputPath")]
            public string OutputPath { get; set; }

            /// <summary>
            /// if the operation succeeds or not
            /// </summary>
            [DataMember(Name = "success", EmitDefaultValue = false, IsRequired = false)]
            public bool? Success { get; set; }

            /// <summary>
            /// error message if Success is false
            /// </summary>
            [DataMember(Name = "error", EmitDefaultValue = false, IsRequired = false)]
            public string Error { get; set; }
        }

        #region Doc Profile

        /// <summary>
        /// represent a document profile used in InterApp Link (such as, OpenFile picker etc..)
        /// </summary>
        [DataContract]
        public class DocProfile : IExtensibleDataObject
        {
            /// <summary>
            /// A data placeholder which deserializes more deeply embedded properties, 
            /// undefined by this local class. Useful in some situations.
            /// </summary>
            public ExtensionDataObject ExtensionData { get; set; }

            /// <summary>
            /// The raw strings are protected, so callers see only their typed counterparts. The
            /// serializer can still read and write them.
            /// </summary>
            [DataMember(Name = "access", EmitDefaultValue = false)]
            protected string Access { get; set; }
            [IgnoreDataMember]
            public WSAccessRights EffectiveRights { get; set; }

            [DataMember(Name = "activity_date", EmitDefaultValue = false)]
            protected string activity_date { get; set; }
            [IgnoreDataMember]
            public DateTime ActivityDate { get; set; }

            [DataMember(Name = "author")]
            public string Author { get; set; }

            [DataMember(Name = "author_description", EmitDefaultValue = false)]
            public string Author_Description { get; set; }

            [DataMember(Name = "checksum")]
            public string Checksum { get; set; }

            [DataMember(Name = "class")]
            public string Class { get; set; }

            [DataMember(Name = "class_description", EmitDefaultValue = false)]
            public string Class_Description { get; set; }

            [DataMember(Name = "comment", EmitDefaultValue = false)]
            public string Comment { get; set; }

            [DataMember(Name = "content_type", EmitDefaultValue = false)]
            public string Content_Type { get; set; }

            [DataMember(Name = "create_date")]
            protected string create_date { get; set; }
            [IgnoreDataMember]
            public DateTime CreateDate { get; set; }

            [DataMember(Name = "custom1", EmitDefaultValue = false)]
            public string Custom1 { get; set; }

            [DataMember(Name = "custom1_description", EmitDefaultValue = false)]
            public string Custom1_Description { get; set; }

            [DataMember(Name = "custom2", EmitDefaultValue = false)]
            public string Custom2 { get; set; }

            [DataMember(Name = "custom2_description", EmitDefaultValue = false)]
            public string Custom2_Description { get; set; }

            [DataMember(Name = "custom3", EmitDefaultValue = false)]
            public string Custom3 { get; set; }

            [DataMember(Name = "custom3_description", EmitDefaultValue = false)]
            public string Custom3_Description { get; set; }

            [DataMember(Name = "custom4", EmitDefaultValue = false)]
            public string Custom4 { get; set; }

            [DataMember(Name = "custom4_description", EmitDefaultValue = false)]
            public string Custom4_Description { get; set; }

            [DataMember(Name = "custom5", EmitDefaultValue = false)]
            public string Custom5 { get; set; }

            [DataMember(Name = "custom5_description", EmitDefaultValue = false)]
            public string Custom5_Description { get; set; }

            [DataMember(Name = "custom6", EmitDefaultValue = false)]
            public string Custom6 { get; set; }

            [DataMember(Name = "custom6_description", EmitDefaultValue = false)]
            public string Custom6_Description { get; set; }

            [DataMember(Name = "custom7", EmitDefaultValue = false)]
            public string Custom7 { get; set; }

            [DataMember(Name = "custom7_description", EmitDefaultValue = false)]
            public string Custom7_Description { get; set; }

            [DataMember(Name = "custom8", EmitDefaultValue = false)]
            public string Custom8 { get; set; }

            [DataMember(Name = "custom8_description", EmitDefaultValue = false)]
            public string Custom8_Description { get; set; }

            [DataMember(Name = "custom9", EmitDefaultValue = false)]
            public string Custom9 { get; set; }

            [DataMember(Name = "custom9_description", EmitDefaultValue = false)]
            public string Custom9_Description { get; set; }

            [DataMember(Name = "custom10", EmitDefaultValue = false)]
            public string Custom10 { get; set; }

            [DataMember(Name = "custom10_description", EmitDefaultValue = false)]
            public string Custom10_Description { get; set; }

            [DataMember(Name = "custom11", EmitDefaultValue = false)]
            public string Custom11 { get; set; }

            [DataMember(Name = "custom11_description", EmitDefaultValue = false)]
            public string Custom11_Description { get; set; }

            [DataMember(Name = "custom12", EmitDefaultValue = false)]
            public string Custom12 { get; set; }

            [DataMember(Name = "custom12_description", EmitDefaultValue = false)]
            public string Custom12_Description { get; set; }

            [DataMember(Name = "custom13", EmitDefaultValue = false)]
            public string Custom13 { get; set; }

            [DataMember(Name = "custom13_description", EmitDefaultValue = false)]
            public string Custom13_Description { get; set; }

            [DataMember(Name = "custom14", EmitDefaultValue = false)]
            public string Custom14 { get; set; }

            [DataMember(Name = "custom14_description", EmitDefaultValue = false)]
            public string Custom14_Description { get; set; }

            [DataMember(Name = "custom15", EmitDefaultValue = false)]
            public string Custom15 { get; set; }

            [DataMember(Name = "custom15_description", EmitDefaultValue = false)]
            public string Custom15_Description { get; set; }

            [DataMember(Name = "custom16", EmitDefaultValue = false)]
            public string Custom16 { get; set; }

            [DataMember(Name = "custom16_description", EmitDefaultValue = false)]
            public string Custom16_Description { get; set; }

            /// <summary>
            /// custom17 to custom20 are numeric and nullable, so an absent value stays null and,
            /// because of EmitDefaultValue=false, is not written.
            /// </summary>
            [DataMember(Name = "custom17", EmitDefaultValue = false)]
            public double? Custom17 { get; set; }

            [DataMember(Name = "custom17_description", EmitDefaultValue = false)]
            public string Custom17_Description { get; set; }

            [DataMember(Name = "custom18", EmitDefaultValue = false)]
            public double? Custom18 { get; set; }

            [DataMember(Name = "custom18_description", EmitDefaultValue = false)]
            public string Custom18_Description { get; set; }

            [DataMember(Name = "custom19", EmitDefaultValue = false)]
            public double? Custom19 { get; set; }

            [DataMember(Name = "custom19_description", EmitDefaultValue = false)]
            public string Custom19_Description { get; set; }

            [DataMember(Name = "custom20", EmitDefaultValue = false)]
            public double? Custom20 { get; set; }

            [DataMember(Name = "custom20_description", EmitDefaultValue = false)]
            public string Custom20_Description { get; set; }

            [DataMember(Name = "custom21", EmitDefaultValue = false)]
            protected string custom_21 { get; set; }
            [IgnoreDataMember]
            public DateTime? Custom21 { get; set; }

            [DataMember(Name = "custom22", EmitDefaultValue = false)]
            protected string custom_22 { get; set; }
            [IgnoreDataMember]
            public DateTime? Custom22 { get; set; }

            [DataMember(Name = "custom23", EmitDefaultValue = false)]
            protected string custom_23 { get; set; }
            [IgnoreDataMember]
            public DateTime? Custom23 { get; set; }

            [DataMember(Name = "custom24", EmitDefaultValue = false)]
            protected string custom_24 { get; set; }
            [IgnoreDataMember]
            public DateTime? Custom24 { get; set; }

            /// <summary>
            /// custom25 to custom28 are nullable flags. null means absent and is omitted, while
            /// false is still written.
            /// </summary>
            [DataMember(Name = "custom25", EmitDefaultValue = false)]
            public bool? Custom25 { get; set; }

            [DataMember(Name = "custom26", EmitDefaultValue = false)]
            public bool? Custom26 { get; set; }

            [DataMember(Name = "custom27", EmitDefaultValue = false)]
            public bool? Custom27 { get; set; }

            [DataMember(Name = "custom28", EmitDefaultValue = false)]
            public bool? Custom28 { get; set; }

            [DataMember(Name = "custom29", EmitDefaultValue = false)]
            public string Custom29 { get; set; }

            [DataMember(Name = "custom29_description", EmitDefaultValue = false)]
            public string Custom29_Description { get; set; }

            [DataMember(Name = "custom30", EmitDefaultValue = false)]
            public string Custom30 { get; set; }

            [DataMember(Name = "custom30_description", EmitDefaultValue = false)]
            public string Custom30_Description { get; set; }

            [DataMember(Name = "custom31", EmitDefaultValue = false)]
            public string Custom31 { get; set; }

            // not returned as part of document results
            [DataMember(Name = "database")]
            public string Database { get; set; }

            // not returned as part of document results
            [DataMember(Name = "default_security")]
            public string DefaultSecurity { get; set; }

            /// <summary>
            /// This is a non-nullable number, so a missing "document_number" reads as 0.
            /// </summary>
            [DataMember(Name = "document_number")]
            public long DocumentNumber { get; set; }

            [DataMember(Name = "edit_date")]
            protected string edit_date { get; set; }
            [IgnoreDataMember]
            public DateTime EditDate { get; set; }

            [DataMember(Name = "edit_profile_date")]
            protected string edit_profile_date { get; set; }
            [IgnoreDataMember]
            public DateTime EditProfileDate { get; set; }

            /// <summary>
            /// TRG Document extension normalized. For example, "File" will be normalized to ""
            /// </summary>
            [DataMember(Name = "extension")]
            public string Extension { get; set; }

            [DataMember(Name = "file_create_date", EmitDefaultValue = false)]
            protected string file_create_date { get; set; }
            [IgnoreDataMember]
            public DateTime FileCreateDate { get; set; }

            [DataMember(Name = "file_edit_date", EmitDefaultValue = false)]
            protected string file_edit_date { get; set; }
            [IgnoreDataMember]
            public DateTime FileEditDate { get; set; }

            [DataMember(Name = "has_attachment", EmitDefaultValue = false)]
            public bool? HasAttachment { get; set; }

            [DataMember(Name = "id")]
            public string Id { get; set; }

            [DataMember(Name = "is_in_use")]
            public bool InUse { get; set; }

            [DataMember(Name = "in_use_by", EmitDefaultValue = false)]
            public string InUseBy { get; set; }

            [DataMember(Name = "in_use_by_description", EmitDefaultValue = false)]
            public string InUseBy_Description { get; set; }

            [DataMember(Name = "indexable")]
            public bool? Indexable { get; set; }

            [DataMember(Name = "is_archived", EmitDefaultValue = false)]
            public bool? IsArchived { get; set; }

            [DataMember(Name = "is_checked_out")]
            public bool IsCheckedOut { get; set; }

            [DataMember(Name = "is_declared", EmitDefaultValue = false)]
            public bool? IsDeclared { get; set; }

            [DataMember(Name = "is_external", EmitDefaultValue = false)]
            public bool? IsExternal { get; set; }

            [DataMember(Name = "is_hipaa", EmitDefaultValue = false)]
            public bool? IsHipaa { get; set; }

            [DataMember(Name = "is_latest", EmitDefaultValue = false)]
            protected string is_latest { get; set; }
            [IgnoreDataMember]
            public int? IsLatest { get; set; }

            [DataMember(Name = "is_related", EmitDefaultValue = false)]
            public bool? IsRelated { get; set; }

            [DataMember(Name = "iwl", EmitDefaultValue = false)]
            public string Iwl { get; set; }

            [DataMember(Name = "last_user")]
            public string LastUser { get; set; }

            [DataMember(Name = "last_user_description", EmitDefaultValue = false)]
            public string LastUser_Description { get; set; }

            /// <summary>
            /// Unlike Iwl, the document's "latest" stays a plain string and has no typed
            /// counterpart.
            /// </summary>
            [DataMember(Name = "latest", EmitDefaultValue = false)]
            public string Latest { get; set; }

            [DataMember(Name = "name")]
            public string Name { get; set; }

            [DataMember(Name = "operator", EmitDefaultValue = false)]
            public string Operator { get; set; }

            [DataMember(Name = "operator_description", EmitDefaultValue = false)]
            public string Operator_Description { get; set; }

            /// <summary>
            /// With EmitDefaultValue=false, a RetainDays of 0 is left out on writing.
            /// </summary>
            [DataMember(Name = "retain_days", EmitDefaultValue = false)]
            public long RetainDays { get; set; }

            [DataMember(Name = "size")]
            public long Size { get; set; }

            [DataMember(Name = "subclass", EmitDefaultValue = false)]
            public string Subclass { get; set; }

            [DataMember(Name = "subclass_description", EmitDefaultValue = false)]
            public string Subclass_Description { get; set; }

            [DataMember(Name = "type")]
            public string Type { get; set; }

            [DataMember(Name = "type_description", EmitDefaultValue = false)]
            public string Type_Description { get; set; }

            /// <summary>
            /// This is a non-nullable number, so a missing "version" reads as 0.
            /// </summary>
            [DataMember(Name = "version")]
            public long Version { get; set; }

            [DataMember(Name = "workspace_id")]
            public string WorkspaceId { get; set; }

            [DataMember(Name = "workspace_name")]
            public string WorkspaceName { get; set; }

            [DataMember(Name = "wstype")]
            public string WorkType { get; set; }

            /// <summary>
            /// This is null, not empty, when the response has no "warnings" member.
            /// </summary>
            [DataMember(Name = "warnings")]
            public RequiredField[] Warnings { get; set; }

            /// <summary>
            /// This is null when the server sends no "operations", so check it before reading the
            /// flags.
            /// </summary>
            [DataMember(Name = "operations", EmitDefaultValue = false)]
            public DocOperations Operations { get; set; }

            [DataMember(Name = "lock_type")]
            public string LockType { get; set; }


            #region De/Serialization Helper Methods
            /*****************************************************/
            //////////////////////////////// HELPER METHODS for Serialization and Deserialization ///////////////////////
            /*****************************************************/
            [OnDeserialized()]
            void OnDeserialized(StreamingContext ctx)
            {
                // When activity_date is absent, the date is set directly to DateTime.MinValue
                // marked as UTC and the converter is not called. The other dates below pass their
                // raw string, null or not, straight to WRestJsonConvert.
                this.ActivityDate = this.activity_date != null
                    ? WRestJsonConvert.DeserializeDateTime(this.activity_date)
                    : new DateTime(DateTime.MinValue.Ticks, DateTimeKind.Utc);
                // Each raw date string is converted once, after every member has been read. The
                // typed date properties are ignored by the serializer, so setting them never
                // changes what is sent back.
                this.CreateDate = WRestJsonConvert.DeserializeDateTime(this.create_date);
                this.EditDate = WRestJsonConvert.DeserializeDateTime(this.edit_date);
                this.EditProfileDate = WRestJsonConvert.DeserializeDateTime(this.edit_profile_date);
                this.FileCreateDate = WRestJsonConvert.DeserializeDateTime(this.file_create_date);
                this.FileEditDate = WRestJsonConvert.DeserializeDateTime(this.file_edit_date);
                // custom21 to custom24 travel as strings and surface only through the nullable
                // DateTime properties Custom21 to Custom24.
                this.Custom21 = WRestJsonConvert.DeserializeDateTime(this.custom_21);
                this.Custom22 = WRestJsonConvert.DeserializeDateTime(this.custom_22);
                this.Custom23 = WRestJsonConvert.DeserializeDateTime(this.custom_23);
                this.Custom24 = WRestJsonConvert.DeserializeDateTime(this.custom_24);
                // is_latest travels as a string. The helper's result is stored in the nullable int
                // IsLatest, so an absent value can stay null.
                this.IsLatest = WRestJsonConvert.DeserializeBool(this.is_latest);
                // An absent or unrecognised "access" string falls back to WSAccessRights.None, so
                // EffectiveRights always holds a value after reading.
                this.EffectiveRights = WRestJsonConvert.DeserializeEnum<WSAccessRights>(this.Access, WSAccessRights.None);
            }
            #endregion

        }

        /// <summary>
        /// Used to deserialize the protocol's docprofile (fProfile) 
        /// result and wrap that data such that it can be used by the
        /// Work RESTful interface.
        /// </summary>
        [DataContract]
        public class CheckoutInfo : IExtensibleDataObject
        {
            /// <summary>
            /// A data placeholder which deserializes more deeply embedded properties, 
            /// undefined by this local class. Useful in some situations.
            /// </summary>
            public ExtensionDataObject ExtensionData { get; set; }

            /// <summary>
            /// Members missing from the JSON keep their defaults, and false for checkout_portable.
            /// </summary>
            [DataMember(Name = "alias")]
            public string Alias { get; set; }

            [DataMember(Name = "app_name")]
            public string AppName { get; set; }

            [DataMember(Name = "author")]
            public string Author { get; set; }


            [DataMember(Name = "checkout_comment")]
            public string CheckoutComment { get; set; }


            /// <summary>
            /// This is the raw wire string. The typed CheckoutDate is filled from it after reading.
            /// </summary>
            [DataMember(Name = "checkout_date")]
            public string checkout_date { get; set; }
            [IgnoreDataMember]
            public DateTime CheckoutDate { get; set; }


            [DataMember(Name = "checkout_description")]
            public string CheckoutDescription { get; set; }


            /// <summary>
            /// This is the raw wire string. The typed CheckoutDueDate is filled from it after
            /// reading.
            /// </summary>
            [DataMember(Name = "checkout_due_date")]
            public string checkout_due_date { get; set; }
            [IgnoreDataMember]
            public DateTime CheckoutDueDate { get; set; }


            [DataMember(Name = "checkout_location")]
            public string CheckoutLocation { get; set; }


            [DataMember(Name = "checkout_path")]
            public string CheckoutPath { get; set; }


            [DataMember(Name = "checkout_portable")]
            public bool CheckoutPortable { get; set; }


            [DataMember(Name = "database")]
            public string Database { get; set; }


            [DataMember(Name = "document_number")]
            public long DocumentNumber { get; set; }


            [DataMember(Name = "version")]
            public long Version { get; set; }


            [DataMember(Name = "in_use_by")]
            public string InUseBy { get; set; }

            [DataMember(Name = "in_use_by_description")]
            public string InUseByDescription { get; set; }


            [DataMember(Name = "lock_type")]
            public string LockType { get; set; }


            [DataMember(Name = "co_authors")]
            public string[] CoAuthors { get; set; }

            [OnDeserialized()]
            void OnDeserialized(StreamingContext ctx)
            {
                // Both checkout dates are kept as raw strings for the wire, and their typed forms
                // are produced only here.
                this.CheckoutDate = WRestJsonConvert.DeserializeDateTime(this.checkout_date);
                this.CheckoutDueDate = WRestJsonConvert.DeserializeDateTime(this.checkout_due_date);
            }
        }

        [DataContract]
        public class DocOperations
        {
            /// <summary>
            /// Each flag reads as false when the server omits it.
            /// </summary>
            [DataMember(Name = "copy")]
            public bool Copy { get; set; }

            /// <summary>
            /// The JSON name is "create_new_version", and the property name is used as it stands.
            /// </summary>
            [DataMember(Name = "create_new_version")]
            public bool CreateNewVesion { get; set; }

            [DataMember(Name = "freeze")]
            public bool Freeze { get; set; }

            [DataMember(Name = "replace")]
            public bool Replace { get; set; }

            [DataMember(Name = "declare")]
            public bool Declare { get; set; }

            [DataMember(Name = "restore")]
            public bool Restore { get; set; }

            [DataMember(Name = "undeclare")]
            public bool Undeclare { get; set; }

            [DataMember(Name = "move")]
            public bool Move { get; set; }

            [DataMember(Name = "update")]
            public bool Update { get; set; }

            [DataMember(Name = "delete")]
            public bool Delete { get; set; }

            [DataMember(Name = "unfreeze")]
            public bool Unfreeze { get; set; }

            [DataMember(Name = "unlock")]
            public bool Unlock { get; set; }

            [DataMember(Name = "archive")]
            public bool Archive { get; set; }

            [DataMember(Name = "set_security")]
            public bool SetSecurity { get; set; }

            [DataMember(Name = "lock")]
            public bool Lock { get; set; }

            [DataMember(Name = "relate")]
            public bool Relate { get; set; }
        }

        #endregion

        #region Required Fields for WS document class specific properties

        /// <summary>
        /// Class to accept info passed from WS proper and then serialize into JSON for mobile client.
        /// </summary>
        [DataContract]
        public class RequiredField
        {

            /// <summary>
            /// This is a code plus field name, carried in DocProfile.Warnings.
            /// </summary>
            [DataMember(Name = "code")]
            public string Code { get; set; }

            [DataMember(Name = "field")]
            public string Field { get; set; }
        }

        #endregion

        #region Mailbox Sync

        /// <summary>
        /// The raw from, to and cc strings are kept as wire members. The typed arrays are ignored
        /// by the serializer and rebuilt on every read.
        /// </summary>
        [DataContract]
        public class MailboxSyncCandidate : DocProfile
        {
            [DataMember(Name = "msg_id")]
            public string MsgId { get; set; }

            [DataMember(Name = "subject")]
            public string Subject { get; set; }

            [DataMember(Name = "sent_date")]
            public string sent_date { get; set; }

            [IgnoreDataMember]
            public DateTime SentDate { get; set; }

            [DataMember(Name = "received_date")]
            public string received_date { get; set; }

            [IgnoreDataMember]
            public DateTime ReceivedDate { get; set; }

            /// <summary>
            /// This is a comma-separated address string, turned into the From array after reading.
            /// </summary>
            [DataMember(Name = "from")]
            public string from { get; set; }

            /// <summary>
            /// This is filled only in OnDeserialized, never from the wire.
            /// </summary>
            [IgnoreDataMember]
            public WRestEmailAddress[] From { get; set; }

            [DataMember(Name = "to")]
            public string to { get; set; }

            [IgnoreDataMember]
            public WRestEmailAddress[] To { get; set; }

            [DataMember(Name = "cc")]
            public string cc { get; set; }

            [IgnoreDataMember]
            public WRestEmailAddress[] CC { get; set; }

            [OnDeserialized()]
            void OnDeserialized(StreamingContext ctx)
            {
                // The data contract serializer runs DocProfile's own OnDeserialized first. These
                // lines add only the email-specific dates.
                SentDate = WRestJsonConvert.DeserializeDateTime(sent_date);
                ReceivedDate = WRestJsonConvert.DeserializeDateTime(received_date);

                // A null or empty "from" leaves From null, not an empty array, so callers must
                // check for null.
                if (!string.IsNullOrEmpty(from))
                {
                    var Froms = from.Replace(" ", "").Split(',');

                    From = new WRestEmailAddress[Froms.Length];
                    for (int i = 0; i < Froms.Length; i++)
                    {
                        // The raw list carries no separate display name, so each token is used as
                        // both Name and Address.
                        From[i] = new WRestEmailAddress
                        {
                            Name = Froms[i],
                            Address = Froms[i]
                        };
                    }
                }

                // Same parsing as "from": spaces are stripped, the string is split on commas, and
                // To stays null when the string is empty.
                if (!string.IsNullOrEmpty(to))
                {
                    var Tos = to.Replace(" ", "").Split(',');

                    To = new WRestEmailAddress[Tos.Length];
                    for (int i = 0; i < Tos.Length; i++)
                    {
                        To[i] = new WRestEmailAddress
                        {
                            Name = Tos[i],
                            Address = Tos[i]
                        };
                    }
                }

                // Same parsing as "from": spaces are stripped, the string is split on commas, and
                // CC stays null when the string is empty.
                if (!string.IsNullOrEmpty(cc))
                {
                    var Ccs = cc.Replace(" ", "").Split(',');

                    CC = new WRestEmailAddress[Ccs.Length];
                    for (int i = 0; i < Ccs.Length; i++)
                    {
                        CC[i] = new WRestEmailAddress
                        {
                            Name = Ccs[i],
                            Address = Ccs[i]
                        };
                    }
                }
            }
        }
        #endregion

        #region Folder Nodes support

        /// <summary>
        /// These are plain settable members, so both reading and building for sending are possible.
        /// </summary>
        [DataContract]
        public class CustomsData
        {
            /// <summary>
            /// For a custom value of a folder or workspace, Parent is set when the value depends on
            /// another one.
            /// </summary>
            [DataMember(Name = "id")]
            public string Id { get; set; }

            [DataMember(Name = "ssid")]
            public string SSID { get; set; }

            [DataMember(Name = "description")]
            public string Description { get; set; }

            [DataMember(Name = "enabled")]
            public bool Enabled { get; set; }
            /// <summary>
            /// The JSON name is "hipaa", and the property name is used as it stands.
            /// </summary>
            [DataMember(Name = "hipaa")]
            public bool Hippa { get; set; }
            [DataMember(Name = "wstype")]
            public string Wstype { get; set; }
            [DataMember(Name = "database")]
            public string Database { get; set; }
            [DataMember(Name = "parent")]
            public CustomParent Parent { get; set; }

        }
        /// <summary>
        /// This identifies the parent custom value by id and ssid only.
        /// </summary>
        [DataContract]
        public class CustomParent
        {
            [DataMember(Name = "id")]
            public string Id { get; set; }

            [DataMember(Name = "ssid")]
            public string SSID { get; set; }
        }

        /// <summary>
        /// a folder node supporting /service/app/folders end-point
        /// </summary>
        [DataContract]
        public class FolderNode : IExtensibleDataObject
        {
            /// <summary>
            /// a data placeholder which deserializes more deeply embedded properties, 
            /// undefined by this local class. Useful in some situations.
            /// </summary>
            public ExtensionDataObject ExtensionData { get; set; }

            /// <summary>
            /// folder database
            /// </summary>
            [DataMember(Name = "database")]
            public string Database { get; set; }

            /// <summary>
            /// a folder type (e.g. "All Matters"; "Client Matters"; "My Matters"; "Document Shortcuts"; "Personal Folder")
            /// </summary>
            [DataMember(Name = "folder_type")]
            public string FolderType { get; set; }

            /// <summary>
            /// folder id (e.g. "GUID"; "FV|70|510")
            /// </summary>
            [DataMember(Name = "id", IsRequired = true)]
            public string Id { get; set; }

            /// <summary>
            /// folder name
            /// </summary>
            [DataMember(Name = "name")]
            public string Name { get; set; }

            /// <summary>
            /// always be "folder" -> client/matters -> folderId exists in folder type or workType/wsType is FV/CLFOLDER
            /// </summary>
            [DataMember(Name = "wstype", IsRequired = true)]
            public string WsType { get; set; }

            /// <summary>
            /// folder shortcut
            /// </summary>
            [DataMember(Name = "target")]
            public WRestMyFavorites.FavoritesFolderShortcut Target { get; protected set; }
        }
        #endregion

        #region Folder Filing Support
        /// <summary>
        /// Folder information supporting the filing operation.
        /// </summary>
        [DataContract]
        public class FilingFolder : IExtensibleDataObject
        {
            /// <summary>
            /// A data placeholder which deserializes more deeply embedded properties, 
            /// undefined by this local class. Useful in some situations.
            /// </summary>
            public ExtensionDataObject ExtensionData { get; set; }

            /// <summary>
            /// a folder profile property container
            /// </summary>
            [DataMember(Name = "client_type")]
            public int ClientType { get; protected set; }

            /// <summary>
            /// a database ID for a folder
            /// </summary>
            [DataMember(Name = "database")]
            public string Database { get; protected set; }

            /// <summary>
            /// folder enabled setting
            /// </summary>
            [DataMember(Name = "enabled")]
            public string Enabled { get; protected set; }

            /// <summary>
            /// string with Filing options (FILING_WITH_UPDATE, FILING_WITHOUT_UPDATE, FILING_NO_UPDATE)
            /// </summary>
            [DataMember(Name = "filing_option")]
            public int FilingOption { get; protected set; }

            /// <summary>
            /// the folder id 
            /// </summary>
            [DataMember(Name = "folder_id")]
            public int FolderId { get; protected set; }

            /// <summary>
            /// folder name
            /// </summary>
            [DataMember(Name = "folder_name")]
            public string FolderName { get; protected set; }

            /// <summary>
            /// string with mailbox folder id (for folders with mailbox_id)
            /// </summary>
            [DataMember(Name = "mailbox_folder_id")]
            public string MailboxFolderId { get; protected set; }

            /// <summary>
            /// a string with mailbox ID 
            /// </summary>
            [DataMember(Name = "mailbox_id")]
            public string MailboxId { get; protected set; }

            /// <summary>
            ///  property container
            /// </summary>
            [DataMember(Name = "properties")]
            public FilingFolderProperty[] Properties { get; protected set; } //WRestLib::WRestFilingFolderProperty

            /// <summary>
            /// int that indicates the request type (follow up, get properties, get defaults)
            /// </summary>
            [DataMember(Name = "request_type")]
            public int RequestType { get; protected set; }  // typedef enum REQUEST_TYPE ((NONE, FOLLOW_UP, UPDATE_PROPERTIES, SET_DEFAULT_FLDR, PROFILE_FOLDER_SHORTCUT, SET_VIEW_COLUMN_CONFIG, GET_MAILBOX_FOLDERS, GET_MRU_FOLDERS, GET_EMAIL_SETTINGS, BROWSE_FOLDERS, GET_MP_CONFIG_SETTINGS ,EXIT_PROCESING, VERIFY_PROFILE_FOLDER, READ_ABBYY_SETUP_VALUES, GET_OUTLOOK_INSTALL_PATH, FILING_HANDLER_ID)

            /// <summary>
            /// These are typed int, so non-numeric JSON values fail the read instead of becoming
            /// strings.
            /// </summary>
            [DataMember(Name = "sid")]
            public int Sid { get; protected set; }

            [DataMember(Name = "mailbox_owner")]
            public string MailboxOwner { get; protected set; }

            [DataMember(Name = "description")]
            public string Description { get; protected set; }
        }

        /// <summary>
        /// An option set (dictionary) used as a container for each property
        /// </summary>
        [CollectionDataContract]
        public class FilingFolderProperty : Dictionary<string, string>
        {
        }
        #endregion

        #region Security Policy (service\app\document\policy)

        /// <summary>
        /// The allow list and deny list are independent arrays of user id and full name pairs.
        /// </summary>
        [DataContract]
        public class SecurityPolicy
        {
            /// <summary>
            /// These are null when the server omits the list.
            /// </summary>
            [DataMember(Name = "allow_list")]
            public SecurityPolicyUser[] AllowList { get; set; }


            [DataMember(Name = "deny_list")]
            public SecurityPolicyUser[] DenyList { get; set; }


            /// <summary>
            /// The policy type is kept as a raw string, and no mapping to an enum is done here.
            /// </summary>
            [DataMember(Name = "security_policy")]
            public string SecurityPolicyType { get; set; }
        }

        /// <summary>
        /// The id is kept as a string.
        /// </summary>
        [DataContract]
        public class SecurityPolicyUser
        {
            [DataMember(Name = "full_name")]
            public string FullName { get; set; }


            [DataMember(Name = "id")]
            public string Id { get; set; }
        }

        #endregion

        #region User Details (user/ $user-id/trustee | user/me | user/projections and user/autosuggest)

        /// <summary>
        /// This adds wstype and enabled to the shared user contract. All base members are read as
        /// well.
        /// </summary>
        [DataContract]
        public class RestRespTrustee : UserDetails
        {
            /// <summary>
            /// wstype: user, group, org -> all is user. don't have group and org concepts.
            /// </summary>
            [DataMember(Name = "wstype")]
            public string WsType { get; protected set; }

            /// <summary>
            /// user enabled -> true: show up; false:  not show up.
            /// </summary>
            [DataMember(Name = "enabled")]
            public bool Enabled { get; protected set; }
        }

        /// <summary>
        /// Members absent from the response keep their defaults: null for strings, false for flags
        /// and 0 for user_nos.
        /// </summary>
        [DataContract]
        public class UserDetails : IExtensibleDataObject
        {
            /// <summary>
            /// A data placeholder which deserializes more deeply embedded properties, 
            /// undefined by this local class. Useful in some situations.
            /// </summary>
            public ExtensionDataObject ExtensionData { get; set; }

            /// <summary>
            /// user preferred database, for trustee, not returned
            /// </summary>
            [DataMember(Name = "database")]
            public string Database { get; protected set; }

            /// <summary>
            /// user AD DN
            /// </summary>
            [DataMember(Name = "distinguished_name")]
            public string DistinguishedName { get; protected set; }

            /// <summary>
            /// user AD mail
            /// </summary>
            [DataMember(Name = "email")]
            public string Email { get; protected set; }

            /// <summary>
            /// user AD name
            /// </summary>
            [DataMember(Name = "full_name")]
            public string FullName { get; protected set; }

            /// <summary>
            /// user databaseID
            /// </summary>
            [DataMember(Name = "id")]
            public string Id { get; protected set; }


            /// <summary>
            /// Returns an indication whether this user has been externalized or not.
            /// </summary>
            [DataMember(Name = "is_external")]
            public bool IsExternal { get; protected set; }


            /// <summary>
            /// If true allow to login into DMS
            /// </summary>
            [DataMember(Name = "login")]
            public bool Login { get; protected set; }


            /// <summary>
            /// User allow login from remote
            /// </summary>
            [DataMember(Name = "allow_logon")]
            public bool AllowLogon { get; protected set; }

            /// <summary>
            /// user preferred database, in user/me doesn't return.
            /// </summary>
            [DataMember(Name = "preferred_database")]
            public string PreferredDatabase { get; protected set; }

            /// <summary>
            /// Sync id
            /// </summary>
            [DataMember(Name = "sync_id")]
            public string SyncId { get; protected set; }

            /// <summary>
            /// user AD domain
            /// </summary>
            [DataMember(Name = "user_domain")]
            public string UserDomain { get; protected set; }

            /// <summary>
            /// Committee NO
            /// </summary>
            [DataMember(Name = "user_nos")]
            public int UserNos { get; protected set; }

            /// <summary>
            /// mobile, show the location in Work, for MJ42, need delete this, only show the phone number
            /// </summary>
            [DataMember(Name = "location")]
            public string Location { get; protected set; }

            /// <summary>
            /// mobile, show the phone number in Work
            /// </summary>
            [DataMember(Name = "phone")]
            public string Phone { get; protected set; }

            /// <summary>
            /// user DMS ID, show in app, for user detail info.
            /// </summary>
            [DataMember(Name = "user_id")]
            public string UserId { get; protected set; }

            /// <summary>
            /// For compatibility for 8.x.x version client App
            /// </summary>
            [DataMember(Name = "ssid")]
            public string Ssid { get; protected set; }
        }

        /// <summary>
        /// User details for if its operation is success, it will return the data to app.
        /// </summary>
        [DataContract]
        public class UserMeDetails
        {
            /// <summary>
            /// The "id" here is a string so that both GUID and integer forms read without
            /// conversion.
            /// </summary>
            [DataMember(Name = "distinguished_name")]
            public string DistinguishedName { get; protected set; }

            [DataMember(Name = "email")]
            public string Email { get; protected set; }

            [DataMember(Name = "full_name")]
            public string FullName { get; protected set; }

            /// <summary>
            /// 2.x, GUID | 1.x, integer
            /// </summary>
            [DataMember(Name = "id")]
            public string Id { get; protected set; }

            [DataMember(Name = "is_external")]
            public bool IsExternal { get; protected set; }

            /// <summary>
            /// mobile, show the location in Work, for MJ42, need delete this, only show the phone number
            /// </summary>
            [DataMember(Name = "location")]
            public string Location { get; protected set; }

            /// <summary>
            /// mobile, show the phone number in Work
            /// </summary>
            [DataMember(Name = "phone")]
            public string Phone { get; protected set; }

            [DataMember(Name = "preferred_database")]
            public string PreferredDatabase { get; protected set; }

            [DataMember(Name = "sync_id")]
            public string SyncId { get; protected set; }

            [DataMember(Name = "user_domain")]
            public string UserDomain { get; protected set; }

            /// <summary>
            /// user id
            /// </summary>
            [DataMember(Name = "user_id")]
            public string UserId { get; protected set; }

            [DataMember(Name = "user_nos")]
            public int UserNos { get; protected set; }

            /// <summary>
            /// document share JWT
            /// </summary>
            [DataMember(Name = "share_jwt")]
            public string ShareJwt { get; protected set; }

            /// <summary>
            /// For compatibility for 8.x.x version client App
            /// </summary>
            [DataMember(Name = "ssid")]
            public string Ssid { get; protected set; }
        }

        /// <summary>
        /// returned in projection call.
        /// </summary>
        [DataContract]
        public class MyMattersUserDetail
        {
            /// <summary>
            /// This contract is separate from UserDetails, and the id arrives as "userid" without
            /// an underscore.
            /// </summary>
            [DataMember(Name = "allow_logon")]
            public bool AllowLogon { get; protected set; }

            [DataMember(Name = "full_name")]
            public string FullName { get; protected set; }

            [DataMember(Name = "is_external")]
            public bool IsExternal { get; protected set; }

            /// <summary>
            /// user subscription status in the current project, false: not subscribed; true: subscribed
            /// </summary>
            [DataMember(Name = "is_subscribed")]
            public bool IsSubscribed { get; protected set; }

            /// <summary>
            /// if user not subscribed project, it is NULL; if subscribed, return subscription ID.
            /// </summary>
            [DataMember(Name = "subscription_id")]
            public string SubscriptionId { get; protected set; }

            /// <summary>
            /// The JSON name has no underscore, unlike "user_id" in UserDetails.
            /// </summary>
            [DataMember(Name = "userid")]
            public string UserId { get; protected set; }

        }
        #endregion

        #region WorkSpace (wsType == iwl)
        /// <summary>
        /// This pairs a field name with an error text. It is distinct from RequiredField, which
        /// pairs a code with a field.
        /// </summary>
        [DataContract]
        public class Warning
        {
            /// <summary>
            /// Returns the name of a field which was found to be missing.
            /// </summary>
            [DataMember(Name = "field")]
            public string Field { get; protected set; }

            /// <summary>
            /// Returns an error message string describing the field being not visible.
            /// </summary>
            [DataMember(Name = "error")]
            public string Error { get; protected set; }
        }

        /// <summary>
        /// "id" and "wstype" are required, so reading fails if either is missing.
        /// </summary>
        [DataContract]
        public class WorkspaceNode : IExtensibleDataObject
        {
            /// <summary>
            /// A data placeholder which deserializes more deeply embedded properties, 
            /// undefined by this local class. Useful in some situations.
            /// </summary>
            public ExtensionDataObject ExtensionData { get; set; }

            /// <summary>
            /// When a folder or workspace, is a GUID otherwise it is left open such
            /// as DMS_ATTACHMENT/GUID or NOTES_ATTACHMENT/GUID.
            /// </summary>
            [DataMember(Name = "id", IsRequired = true)]
            public string Id { get; set; }

            /// <summary>
            /// The database holding the workspace
            /// </summary>
            [DataMember(Name = "database")]
            public string Database { get; set; }

            /// <summary>
            /// Workspace name
            /// </summary>
            [DataMember(Name = "name")]
            public string Name { get; set; }

            /// <summary>
            /// Could be "FV", "iwl" or the workspace type
            /// </summary>
            [DataMember(Name = "wstype", IsRequired = true)]
            public string WsType { get; set; }
        }

        /// <summary>
        /// represents a facet object (id & iwl/workspace description)
        /// </summary>
        [DataContract]
        public class WorkspaceFacets : IExtensibleDataObject
        {
            /// <summary>
            /// A data placeholder which deserializes more deeply embedded properties, 
            /// undefined by this local class. Useful in some situations.
            /// </summary>
            public ExtensionDataObject ExtensionData { get; set; }

            /// <summary>
            /// facet alias
            /// </summary>
            [DataMember(Name = "alias")]
            public string Id { get; set; }

            /// <summary>
            /// facet description
            /// </summary>
            [DataMember(Name = "description")]
            public string Description { get; protected set; }
        }

        /// <summary>
        /// represents a matter object to support Trustee management in IWN
        /// </summary>
        [DataContract]
        public class ClientData : IExtensibleDataObject
        {
            /// <summary>
            /// A data placeholder which deserializes more deeply embedded properties, 
            /// undefined by this local class. Useful in some situations.
            /// </summary>
            public ExtensionDataObject ExtensionData { get; set; }

            /// <summary>
            /// matter last modified date
            /// </summary>
            [DataMember(Name = "activity_date")]
            public string activity_date { get; set; }

            /// <summary>
            /// matter database
            /// </summary>
            [DataMember(Name = "database")]
            public string database { get; set; }

            /// <summary>
            /// matter Description
            /// </summary>
            [DataMember(Name = "description")]
            public string description { get; set; }

            /// <summary>
            /// matter enabled or not
            /// </summary>
            [DataMember(Name = "enabled")]
            public bool enabled { get; set; }

            /// <summary>
            /// matter HIPAA or not
            /// </summary>
            [DataMember(Name = "hipaa")]
            public bool hipaa { get; set; }

            /// <summary>
            /// matter ID
            /// </summary>
            [DataMember(Name = "id")]
            public string id { get; set; }

            /// <summary>
            /// matter wstype
            /// </summary>
            [DataMember(Name = "wstype")]
            public string wstype { get; set; }
        }

        #endregion

        #region GridController

        /// <summary>
        /// GridController GetColumns api response data
        /// </summary>
        [ExcludeFromCodeCoverage]
        [DataContract]
        public class WRestGridColumnsData
        {
            /// <summary>
            /// WRest GetColumns data object
            /// </summary>
            [DataMember(Name = "data")]
            public WRestGridColumns Data { get; protected set; }
        }


        /// <summary>
        /// WRest GetColumns data object
        /// </summary>
        [ExcludeFromCodeCoverage]
        [DataContract]
        public class WRestGridColumns
        {
            /// <summary>
            /// Get GetColumns entry edit date
            /// </summary>
            [DataMember(Name = "edit_date", EmitDefaultValue = false)]
            public string EditDate { get; set; }

            /// <summary>
            /// Get GetColumns entry ID
            /// </summary>
            [DataMember(Name = "id")]
            public string ID { get; set; }

            /// <summary>
            /// Get GetColumns entry Type
            /// </summary>
            [DataMember(Name = "type")]
            public string Type { get; set; }

            /// <summary>
            /// Get GetColumns entry value
            /// </summary>
            [DataMember(Name = "value")]
            public WRestGridValue Value { get; protected set; }
        }

        /// <summary>
        /// WRest GetColumns data value object
        /// </summary>
        [ExcludeFromCodeCoverage]
        [DataContract]
        public class WRestGridValue
        {
            /// <summary>
            /// Get GetColumns entry width
            /// </summary>
            [DataMember(Name = "rowHeight")]
            public int Width { get; set; }

            /// <summary>
            /// Get GetColumns entry RowColor
            /// </summary>
            [DataMember(Name = "altRowColor")]
            public bool RowColor { get; set; }

            /// <summary>
            /// Get GetColumns entry Columns
            /// </summary>
            [DataMember(Name = "columns")]
            public WRestGridColumnValue Columns { get; set; }

            /// <summary>
            /// Get GetColumns entry GridSort
            /// </summary>
            [DataMember(Name = "gridSort")]
            public GridSort GridSort { get; set; }
        }

        /// <summary>
        /// WRest GetColumns data value column object
        /// </summary>
        [ExcludeFromCodeCoverage]
        [DataContract]
        public class WRestGridColumnValue
        {
            /// <summary>
            /// Get GetColumns entry Folder
            /// </summary>
            [DataMember(Name = "folder")]
            public List<string> Folder { get; set; }

            /// <summary>
            /// Get GetColumns entry Document
            /// </summary>
            [DataMember(Name = "document")]
            public List<string> Document { get; set; }

            /// <summary>
            /// Get GetColumns entry WorkSpace
            /// </summary>
            [DataMember(Name = "workspace")]
            public List<string> Workspace { get; set; }

            /// <summary>
            /// Get GetColumns entry EMail
            /// </summary>
            [DataMember(Name = "email")]
            public List<string> EMail { get; set; }

            /// <summary>
            /// Get GetColumns entry WorkspaceShortcut
            /// </summary>
            [DataMember(Name = "workspace_shortcut")]
            public List<string> WorkspaceShortcut { get; set; }

            /// <summary>
            /// Get GetColumns entry DocumentShortcut
            /// </summary>
            [DataMember(Name = "document_shortcut")]
            public List<string> DocumentShortcut { get; set; }

            /// <summary>
            /// Get GetColumns entry custom1
            /// </summary>
            [DataMember(Name = "custom1")]
            public List<string> Custom1 { get; set; }
        }

        /// <summary>
        /// WRest GetColumns data value GridSort object
        /// </summary>
        [DataContract]
        public class GridSort
        {
            /// <summary>
            /// Get GetColumns entry GridSort
            /// </summary>
            [DataMember(Name = "folder")]
            public List<SortItem> Folder { get; set; }

            /// <summary>
            /// Get GetColumns entry GridSort
            /// </summary>
            [DataMember(Name = "recent-workspace")]
            public List<SortItem> RecentWorkspace { get; set; }

            /// <summary>
            /// Get GetColumns entry GridSort
            /// </summary>
            [DataMember(Name = "document")]
            public List<SortItem> Document { get; set; }

            /// <summary>
            /// Get GetColumns entry GridSort
            /// </summary>
            [DataMember(Name = "workspace_shortcut")]
            public List<object> WorkspaceShortcut { get; set; }

            /// <summary>
            /// Get GetColumns entry GridSort
            /// </summary>
            [DataMember(Name = "search-workspaces")]
            public List<object> SearchWorkspaces { get; set; }
        }

        /// <summary>
        /// WRest GetColumns data value GridSort SortItem object
        /// </summary>
        [DataContract]
        public class SortItem
        {
            /// <summary>
            /// Get GetColumns entry ColId
            /// </summary>
            [DataMember(Name = "colId")]
            public string ColId { get; set; }

            /// <summary>
            /// Get GetColumns entry Sort
            /// </summary>
            [DataMember(Name = "sort")]
            public string Sort { get; set; }
        }

        #endregion
    }
}
