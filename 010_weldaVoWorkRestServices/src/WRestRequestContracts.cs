/*
 * Defines the JSON bodies the client sends: upload profiles for new documents, new versions,
 * e-mails and replaced originals, plus the mailbox-sync candidate search. Each upload profile
 * pairs the shared UploadProfileBase options with its own doc_profile class built on
 * DocProfileBase or CompactDocProfile. Date members are DateTime properties the serializer
 * ignores. An OnSerializing callback turns each one into a private text member just before
 * writing, so the JSON carries WRestJsonConvert.SerializeDateTime output. Members marked
 * EmitDefaultValue = false are left out when they hold their type's default.
 */
using System;
using System.Runtime.Serialization;

namespace weldaVo.Work.RestServices
{
    /// <summary>
    /// Request shapes sent to the REST API: the upload profiles and the mailbox-sync search.
    /// </summary>
    public static class WRestRequestContracts
    {
        /// <summary>
        /// A trustee and its access level, as an upload sets it on the new document.
        /// </summary>
        [DataContract]
        public class DocSecurity
        {
            /// <summary>
            /// EmitDefaultValue is left at its default here, so id and access_level are written
            /// even when null.
            /// </summary>
            [DataMember(Name = "id")]
            public string Id { get; set; }

            /// <summary>
            /// access_level is sent as the caller's string; nothing here checks it against a set of
            /// levels.
            /// </summary>
            [DataMember(Name = "access_level")]
            public string AccessLevel { get; set; }
        }

        /// <summary>
        /// The history entry an upload writes.
        /// </summary>
        [DataContract]
        public class DocAudit
        {
            /// <summary>
            /// activity_code has no EmitDefaultValue = false, so it is always written, as 0 when
            /// unset. The three text fields below are dropped when null.
            /// </summary>
            [DataMember(Name = "activity_code")]
            public int ActivityCode { get; set; }

            [DataMember(Name = "application", EmitDefaultValue = false)]
            public string Application { get; set; }

            [DataMember(Name = "location", EmitDefaultValue = false)]
            public string Location { get; set; }

            [DataMember(Name = "comments", EmitDefaultValue = false)]
            public string Comments { get; set; }
        }

        /// <summary>
        /// The few profile fields sent with a new version or a replaced original.
        /// </summary>
        [DataContract]
        public class CompactDocProfile
        {
            /// <summary>
            /// Each field is dropped when null, so a caller sets only what changes; an all-null
            /// instance serializes as an empty object.
            /// </summary>
            [DataMember(Name = "name", EmitDefaultValue = false)]
            public string Name { get; set; }

            [DataMember(Name = "extension", EmitDefaultValue = false)]
            public string Extension { get; set; }

            /// <summary>
            /// Type and extension are separate fields; the caller sets each one, and nothing
            /// derives one from the other.
            /// </summary>
            [DataMember(Name = "type", EmitDefaultValue = false)]
            public string Type { get; set; }

            [DataMember(Name = "comment", EmitDefaultValue = false)]
            public string Comment { get; set; }

            /// <summary>
            /// Written as content_type; DocProfileBase names the same field ContentType.
            /// </summary>
            [DataMember(Name = "content_type", EmitDefaultValue = false)]
            public string Content_Type { get; set; }
        }

        /// <summary>
        /// Profile fields that every full upload profile sends.
        /// </summary>
        [DataContract]
        public class DocProfileBase
        {
            [DataMember(Name = "author", EmitDefaultValue = false)]
            public string Author { get; set; }

            [DataMember(Name = "class", EmitDefaultValue = false)]
            public string Class { get; set; }

            [DataMember(Name = "comment", EmitDefaultValue = false)]
            public string Comment { get; set; }

            [DataMember(Name = "custom1", EmitDefaultValue = false)]
            public string Custom1 { get; set; }

            [DataMember(Name = "custom2", EmitDefaultValue = false)]
            public string Custom2 { get; set; }

            [DataMember(Name = "custom3", EmitDefaultValue = false)]
            public string Custom3 { get; set; }

            [DataMember(Name = "custom4", EmitDefaultValue = false)]
            public string Custom4 { get; set; }

            [DataMember(Name = "custom5", EmitDefaultValue = false)]
            public string Custom5 { get; set; }

            [DataMember(Name = "custom6", EmitDefaultValue = false)]
            public string Custom6 { get; set; }

            [DataMember(Name = "custom7", EmitDefaultValue = false)]
            public string Custom7 { get; set; }

            [DataMember(Name = "custom8", EmitDefaultValue = false)]
            public string Custom8 { get; set; }

            [DataMember(Name = "custom9", EmitDefaultValue = false)]
            public string Custom9 { get; set; }

            [DataMember(Name = "custom10", EmitDefaultValue = false)]
            public string Custom10 { get; set; }

            [DataMember(Name = "custom11", EmitDefaultValue = false)]
            public string Custom11 { get; set; }

            [DataMember(Name = "custom12", EmitDefaultValue = false)]
            public string Custom12 { get; set; }

            [DataMember(Name = "custom13", EmitDefaultValue = false)]
            public string Custom13 { get; set; }

            [DataMember(Name = "custom14", EmitDefaultValue = false)]
            public string Custom14 { get; set; }

            [DataMember(Name = "custom15", EmitDefaultValue = false)]
            public string Custom15 { get; set; }

            [DataMember(Name = "custom16", EmitDefaultValue = false)]
            public string Custom16 { get; set; }

            /// <summary>
            /// Custom17 to Custom20 are typed object, so the JSON value takes whatever type the
            /// caller assigns, for example a bool or a number. Null leaves the field out.
            /// </summary>
            [DataMember(Name = "custom17", EmitDefaultValue = false)]
            public object Custom17 { get; set; }

            [DataMember(Name = "custom18", EmitDefaultValue = false)]
            public object Custom18 { get; set; }

            [DataMember(Name = "custom19", EmitDefaultValue = false)]
            public object Custom19 { get; set; }

            [DataMember(Name = "custom20", EmitDefaultValue = false)]
            public object Custom20 { get; set; }

            /// <summary>
            /// Callers set Custom21 to Custom24 as DateTime, but only their private _text partners
            /// are written. Assigning the DateTime has no effect on output until the next
            /// serialization runs OnSerializing.
            /// </summary>
            [IgnoreDataMember]
            public DateTime Custom21 { get; set; }

            /// <summary>
            /// Private, so only the serializer reads it; it stays out of the JSON while null.
            /// </summary>
            [DataMember(Name = "custom21", EmitDefaultValue = false)]
            private string custom21_text { get; set; }

            [IgnoreDataMember]
            public DateTime Custom22 { get; set; }

            [DataMember(Name = "custom22", EmitDefaultValue = false)]
            private string custom22_text { get; set; }

            [IgnoreDataMember]
            public DateTime Custom23 { get; set; }

            [DataMember(Name = "custom23", EmitDefaultValue = false)]
            private string custom23_text { get; set; }

            [IgnoreDataMember]
            public DateTime Custom24 { get; set; }

            [DataMember(Name = "custom24", EmitDefaultValue = false)]
            private string custom24_text { get; set; }

            /// <summary>
            /// Custom25 to Custom28 are object-typed like Custom17 to Custom20.
            /// </summary>
            [DataMember(Name = "custom25", EmitDefaultValue = false)]
            public object Custom25 { get; set; }

            [DataMember(Name = "custom26", EmitDefaultValue = false)]
            public object Custom26 { get; set; }

            [DataMember(Name = "custom27", EmitDefaultValue = false)]
            public object Custom27 { get; set; }

            [DataMember(Name = "custom28", EmitDefaultValue = false)]
            public object Custom28 { get; set; }

            /// <summary>
            /// Custom29 and Custom30 are plain strings again, sent only when non-null.
            /// </summary>
            [DataMember(Name = "custom29", EmitDefaultValue = false)]
            public string Custom29 { get; set; }

            [DataMember(Name = "custom30", EmitDefaultValue = false)]
            public string Custom30 { get; set; }

            /// <summary>
            /// database is dropped when null like the rest; nothing in this class fills it.
            /// </summary>
            [DataMember(Name = "database", EmitDefaultValue = false)]
            public string Database { get; set; }

            [DataMember(Name = "default_security", EmitDefaultValue = false)]
            public string DefaultSecurity { get; set; }

            [DataMember(Name = "name", EmitDefaultValue = false)]
            public string Name { get; set; }

            [DataMember(Name = "extension", EmitDefaultValue = false)]
            public string Extension { get; set; }

            /// <summary>
            /// CreateDate, FileCreateDate and FileEditDate follow the same pattern as Custom21 to
            /// Custom24, written as create_date, file_create_date and file_edit_date.
            /// </summary>
            [IgnoreDataMember]
            public DateTime CreateDate { get; set; }

            [DataMember(Name = "create_date", EmitDefaultValue = false)]
            private string create_date_text { get; set; }

            [IgnoreDataMember]
            public DateTime FileCreateDate { get; set; }

            [DataMember(Name = "file_create_date", EmitDefaultValue = false)]
            private string file_create_date_text { get; set; }

            [IgnoreDataMember]
            public DateTime FileEditDate { get; set; }

            [DataMember(Name = "file_edit_date", EmitDefaultValue = false)]
            private string file_edit_date_text { get; set; }

            [DataMember(Name = "content_type", EmitDefaultValue = false)]
            public string ContentType { get; set; }

            [DataMember(Name = "operator", EmitDefaultValue = false)]
            public string Operator { get; set; }

            /// <summary>
            /// A long with EmitDefaultValue = false, so a size of 0 is not sent at all.
            /// </summary>
            [DataMember(Name = "size", EmitDefaultValue = false)]
            public long Size { get; set; }

            [DataMember(Name = "subclass", EmitDefaultValue = false)]
            public string Subclass { get; set; }

            [DataMember(Name = "type", EmitDefaultValue = false)]
            public string Type { get; set; }

            /// <summary>
            /// Runs before members are written and overwrites every text partner from its DateTime,
            /// so the text members always mirror the DateTime properties at the time of writing.
            /// Derived classes add their own callbacks for their extra dates, and both run on the
            /// same serialization.
            /// </summary>
            [OnSerializing]
            private void OnSerializing(StreamingContext ctx)
            {
                custom21_text = WRestJsonConvert.SerializeDateTime(Custom21);
                custom22_text = WRestJsonConvert.SerializeDateTime(Custom22);
                custom23_text = WRestJsonConvert.SerializeDateTime(Custom23);
                custom24_text = WRestJsonConvert.SerializeDateTime(Custom24);
                create_date_text = WRestJsonConvert.SerializeDateTime(CreateDate);
                file_create_date_text = WRestJsonConvert.SerializeDateTime(FileCreateDate);
                file_edit_date_text = WRestJsonConvert.SerializeDateTime(FileEditDate);
            }
        }

        /// <summary>
        /// Adds custom31 to the shared fields. Each DocProfileAs class declares it, since
        /// DocProfileBase has none.
        /// </summary>
        [DataContract]
        public class DocProfileAsNewDocument : DocProfileBase
        {
            [DataMember(Name = "custom31", EmitDefaultValue = false)]
            public string Custom31 { get; set; }
        }

        [DataContract]
        public class DocProfileAsNewVersion : DocProfileBase
        {
            [DataMember(Name = "custom31", EmitDefaultValue = false)]
            public string Custom31 { get; set; }
        }

        [DataContract]
        public class DocProfileAsEmail : DocProfileBase
        {
            [DataMember(Name = "custom31", EmitDefaultValue = false)]
            public string Custom31 { get; set; }

            /// <summary>
            /// Object-typed, so a bool, a string or another value can be given; null is left out.
            /// </summary>
            [DataMember(Name = "has_attachment", EmitDefaultValue = false)]
            public object HasAttachment { get; set; }

            [DataMember(Name = "msg_id", EmitDefaultValue = false)]
            public string MsgId { get; set; }

            /// <summary>
            /// Set SentDate, not sent_date_text; the text member is overwritten from it on every
            /// serialization.
            /// </summary>
            [IgnoreDataMember]
            public DateTime SentDate { get; set; }

            [DataMember(Name = "sent_date", EmitDefaultValue = false)]
            private string sent_date_text { get; set; }

            /// <summary>
            /// Fills only sent_date_text; the base callback fills the shared dates on the same
            /// pass.
            /// </summary>
            [OnSerializing]
            private void OnSerializingEmail(StreamingContext ctx)
            {
                sent_date_text = WRestJsonConvert.SerializeDateTime(SentDate);
            }
        }

        [DataContract]
        public class DocProfileAsReplaceOriginal : DocProfileBase
        {
            [DataMember(Name = "custom31", EmitDefaultValue = false)]
            public string Custom31 { get; set; }

            /// <summary>
            /// EditDate and EditProfileDate follow the DateTime-plus-text pattern; only the private
            /// text members reach the JSON.
            /// </summary>
            [IgnoreDataMember]
            public DateTime EditDate { get; set; }

            [DataMember(Name = "edit_date", EmitDefaultValue = false)]
            private string edit_date_text { get; set; }

            [IgnoreDataMember]
            public DateTime EditProfileDate { get; set; }

            [DataMember(Name = "edit_profile_date", EmitDefaultValue = false)]
            private string edit_profile_date_text { get; set; }

            /// <summary>
            /// document_number and version are longs dropped when 0, so leaving them unset sends
            /// neither field.
            /// </summary>
            [DataMember(Name = "document_number", EmitDefaultValue = false)]
            public long DocumentNumber { get; set; }

            [DataMember(Name = "version", EmitDefaultValue = false)]
            public long Version { get; set; }

            [DataMember(Name = "id", EmitDefaultValue = false)]
            public string Id { get; set; }

            /// <summary>
            /// Object-typed like HasAttachment, so the caller picks the JSON type of indexable.
            /// </summary>
            [DataMember(Name = "indexable", EmitDefaultValue = false)]
            public object Indexable { get; set; }

            [DataMember(Name = "iwl", EmitDefaultValue = false)]
            public string Iwl { get; set; }

            /// <summary>
            /// Refreshes edit_date_text and edit_profile_date_text from EditDate and
            /// EditProfileDate before writing, next to the base callback.
            /// </summary>
            [OnSerializing]
            private void OnSerializingReplace(StreamingContext ctx)
            {
                edit_date_text = WRestJsonConvert.SerializeDateTime(EditDate);
                edit_profile_date_text = WRestJsonConvert.SerializeDateTime(EditProfileDate);
            }
        }

        /// <summary>
        /// The upload options shared by every upload profile (the JSON part \"profile\" of the multipart upload).
        /// </summary>
        [DataContract]
        public class UploadProfileBase
        {
            /// <summary>
            /// Has no EmitDefaultValue = false, so warnings_for_required_and_disabled_fields is
            /// always written, false included, unlike KeepLocked below.
            /// </summary>
            [DataMember(Name = "warnings_for_required_and_disabled_fields")]
            public bool WarningsFlag { get; set; }

            /// <summary>
            /// Arrays are dropped when null. An empty array is not the default and is written as
            /// [].
            /// </summary>
            [DataMember(Name = "user_trustees", EmitDefaultValue = false)]
            public DocSecurity[] UserTrustees { get; set; }

            [DataMember(Name = "group_trustees", EmitDefaultValue = false)]
            public DocSecurity[] GroupTrustees { get; set; }

            /// <summary>
            /// A false KeepLocked is omitted, so the JSON only ever carries keep_locked: true.
            /// </summary>
            [DataMember(Name = "keep_locked", EmitDefaultValue = false)]
            public bool KeepLocked { get; set; }

            [DataMember(Name = "checkout_path", EmitDefaultValue = false)]
            public string CheckoutPath { get; set; }

            [DataMember(Name = "checkout_location", EmitDefaultValue = false)]
            public string CheckoutLocation { get; set; }

            [DataMember(Name = "checkout_comments", EmitDefaultValue = false)]
            public string CheckoutComments { get; set; }

            /// <summary>
            /// Checkout dates follow the same DateTime-plus-text pattern as the document profile.
            /// </summary>
            [IgnoreDataMember]
            public DateTime CheckoutDueDate { get; set; }

            [DataMember(Name = "checkout_due_date", EmitDefaultValue = false)]
            private string checkout_due_date_text { get; set; }

            [IgnoreDataMember]
            public DateTime CheckoutDate { get; set; }

            [DataMember(Name = "checkout_date", EmitDefaultValue = false)]
            private string checkout_date_text { get; set; }

            /// <summary>
            /// When a profile is serialized, this runs for the outer object, and the doc_profile
            /// object runs its own callbacks. Every date in the body is therefore refreshed in one
            /// pass.
            /// </summary>
            [OnSerializing]
            private void OnSerializing(StreamingContext ctx)
            {
                checkout_due_date_text = WRestJsonConvert.SerializeDateTime(CheckoutDueDate);
                checkout_date_text = WRestJsonConvert.SerializeDateTime(CheckoutDate);
            }
        }

        /// <summary>
        /// Used with CompactDocProfile; unlike CompactNewVersionUploadProfile it has no audit
        /// member.
        /// </summary>
        [DataContract]
        public class CompactReplaceOriginalUploadProfile : UploadProfileBase
        {
            /// <summary>
            /// doc_profile has no EmitDefaultValue = false, so a null profile is written as null
            /// rather than left out.
            /// </summary>
            [DataMember(Name = "doc_profile")]
            public CompactDocProfile DocProfile { get; set; }
        }

        /// <summary>
        /// Differs from CompactReplaceOriginalUploadProfile only by the optional audit entry.
        /// </summary>
        [DataContract]
        public class CompactNewVersionUploadProfile : UploadProfileBase
        {
            [DataMember(Name = "doc_profile")]
            public CompactDocProfile DocProfile { get; set; }

            [DataMember(Name = "audit", EmitDefaultValue = false)]
            public DocAudit Audit { get; set; }
        }

        [DataContract]
        public class ReplaceOriginalUploadProfile : UploadProfileBase
        {
            [DataMember(Name = "doc_profile")]
            public DocProfileAsReplaceOriginal DocProfile { get; set; }
        }

        [DataContract]
        public class NewDocumentUploadProfile : UploadProfileBase
        {
            [DataMember(Name = "doc_profile")]
            public DocProfileAsNewDocument DocProfile { get; set; }

            /// <summary>
            /// Leaving this at 0 sends no reserved_doc_number.
            /// </summary>
            [DataMember(Name = "reserved_doc_number", EmitDefaultValue = false)]
            public long ReservedDocNumber { get; set; }

            /// <summary>
            /// Dropped when null, so an upload can go without a history entry.
            /// </summary>
            [DataMember(Name = "audit", EmitDefaultValue = false)]
            public DocAudit Audit { get; set; }
        }

        [DataContract]
        public class NewVersionUploadProfile : UploadProfileBase
        {
            [DataMember(Name = "doc_profile")]
            public DocProfileAsNewVersion DocProfile { get; set; }

            [DataMember(Name = "audit", EmitDefaultValue = false)]
            public DocAudit Audit { get; set; }
        }

        /// <summary>
        /// Pairs the shared options with DocProfileAsEmail, so its body carries sent_date, msg_id
        /// and has_attachment when set.
        /// </summary>
        [DataContract]
        public class EmailUploadProfile : UploadProfileBase
        {
            [DataMember(Name = "doc_profile")]
            public DocProfileAsEmail DocProfile { get; set; }

            [DataMember(Name = "audit", EmitDefaultValue = false)]
            public DocAudit Audit { get; set; }
        }

        /// <summary>
        /// The profile fields a reply should hold.
        /// </summary>
        [DataContract]
        public class ProfileFields
        {
            /// <summary>
            /// The array is written under the JSON name "email"; for example, Fields = { "name",
            /// "msg_id" } gives "email": ["name","msg_id"].
            /// </summary>
            [DataMember(Name = "email", EmitDefaultValue = false)]
            public string[] Fields { get; set; }
        }

        /// <summary>
        /// Selects the e-mails filed in a date range that were sent to or from the given addresses.
        /// </summary>
        [DataContract]
        public class MailboxSyncCandidateFilter
        {
            [DataMember(Name = "email_addresses", EmitDefaultValue = false)]
            public string[] EmailAddresses { get; set; }

            /// <summary>
            /// The nullable dates are the public side; their text forms below are what the JSON
            /// carries.
            /// </summary>
            [IgnoreDataMember]
            public DateTime? CreateDateFrom { get; set; }

            [IgnoreDataMember]
            public DateTime? CreateDateTo { get; set; }

            /// <summary>
            /// Private and filled only by OnSerializing; left out while null.
            /// </summary>
            [DataMember(Name = "create_date_from", EmitDefaultValue = false)]
            private string create_date_from { get; set; }

            [DataMember(Name = "create_date_to", EmitDefaultValue = false)]
            private string create_date_to { get; set; }

            /// <summary>
            /// Passes the nullable values straight to SerializeDateTime, so a filter without a date
            /// range relies on what that call returns for null.
            /// </summary>
            [OnSerializing]
            private void OnSerializing(StreamingContext ctx)
            {
                create_date_from = WRestJsonConvert.SerializeDateTime(CreateDateFrom);
                create_date_to = WRestJsonConvert.SerializeDateTime(CreateDateTo);
            }
        }

        /// <summary>
        /// Body of the mailbox-sync candidates search.
        /// </summary>
        [DataContract]
        public class MailboxSyncCandidateRequest
        {
            /// <summary>
            /// Filter and Fields are dropped when null, leaving a body such as { "limit": 50 } when
            /// only Limit is set.
            /// </summary>
            [DataMember(Name = "filters", EmitDefaultValue = false)]
            public MailboxSyncCandidateFilter Filter { get; set; }

            [DataMember(Name = "profile_fields", EmitDefaultValue = false)]
            public ProfileFields Fields { get; set; }

            /// <summary>
            /// A Limit of 0 is not sent, so 0 sends no limit field at all.
            /// </summary>
            [DataMember(Name = "limit", EmitDefaultValue = false)]
            public int Limit { get; set; }
        }
    }
}
