/*
 * Turns document objects from the application's own model into request profiles for a REST
 * document service, and turns REST response contracts back into the model's user, trustee, ACL,
 * folder, workspace, class, grid-column and security-policy objects. Each public upload builder
 * follows the same order: return null for a null document, copy trustees (and optionally lock
 * data) into a new profile, build the type-specific document profile, then attach an audit record
 * when comments are given. The document-profile builders share one base filler that reads every
 * common attribute through two small typed readers. Grid-column conversion resolves column names
 * through per-view mappings and falls back to a shared mapping.
 */
using weldaVo.IWInterfaces;
using weldaVo.Utilities;
using weldaVo.Work.RestServices;
using static weldaVo.Work.RestServices.WRestRequestContracts;
using static weldaVo.Work.RestServices.WRestResponseContracts;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;

namespace weldaVo.iwObjects
{
    public static class WRestConvert
    {
        /// <summary>
        /// Only description, size and type have a wire name here; every other attribute ID throws
        /// NotImplementedException.
        /// </summary>
        public static string From(WSProfileAttributeID input)
        {
            switch (input)
            {
                case WSProfileAttributeID.imProfileDescription:
                    return "description";
                case WSProfileAttributeID.imProfileSize:
                    return "docsize";
                case WSProfileAttributeID.imProfileType:
                    return "type";
                default:
                    throw new NotImplementedException("ConvertProfileAttributeID");
            }
        }

        /// <summary>
        /// Compact variant for replacing a document's original content: trustees and lock data come
        /// from the shared helpers, and the document profile carries only extension, name, type,
        /// content type and an optional comment.
        /// </summary>
        public static void From(IWDocument wDoc, bool keepLocked, out CompactReplaceOriginalUploadProfile profile)
        {
            if (wDoc == null)
            {
                profile = null;
                return;
            }

            profile = new CompactReplaceOriginalUploadProfile();
            // Sets WarningsFlag, trustees and, when keepLocked is true and a path exists, the
            // checkout fields before the document profile is attached.
            From(wDoc, keepLocked, profile);

            profile.DocProfile = new CompactDocProfile()
            {
                Extension = wDoc.DocExtension,
                Name = wDoc.GetAttributeValueByID(WSProfileAttributeID.imProfileDescription)?.ToString(),
                Type = wDoc.Type,
                Content_Type = wDoc.content_type
            };

            // The comment is copied only when the attribute is present, so the profile's Comment
            // stays unset rather than holding an empty string.
            if (wDoc.GetAttributeValueByID(WSProfileAttributeID.imProfileComment) != null)
            {
                profile.DocProfile.Comment = wDoc.GetAttributeValueByID(WSProfileAttributeID.imProfileComment).ToString();
            }
        }

        /// <summary>
        /// Compact new-version variant; unlike the replace variant it can also attach an audit
        /// record built from auditComments.
        /// </summary>
        public static void From(IWDocument wDoc, string auditComments,
            bool keepLocked, out CompactNewVersionUploadProfile profile)
        {
            if (wDoc == null)
            {
                profile = null;
                return;
            }

            profile = new CompactNewVersionUploadProfile();
            From(wDoc, keepLocked, profile);

            profile.DocProfile = new CompactDocProfile()
            {
                Extension = wDoc.DocExtension,
                Name = wDoc.GetAttributeValueByID(WSProfileAttributeID.imProfileDescription)?.ToString(),
                Type = wDoc.Type,
                Comment = wDoc.GetAttributeValueByID(WSProfileAttributeID.imProfileComment)?.ToString(),
                Content_Type = wDoc.content_type
            };

            // A null or empty auditComments gives no audit record, so Audit stays unset on the
            // profile.
            From(auditComments, out DocAudit auditProfile);
            if (auditProfile != null)
            {
                // New-version uploads tag their audit record with activity code 7, while
                // new-document and email uploads use 6.
                auditProfile.ActivityCode = 7;
                profile.Audit = auditProfile;
            }
        }

        /// <summary>
        /// Full replace-original profile; it takes no keepLocked flag and calls only the trustee
        /// helper, so no checkout or lock fields are ever filled.
        /// </summary>
        public static void From(IWDocument wDoc, out ReplaceOriginalUploadProfile profile)
        {
            if (wDoc == null)
            {
                profile = null;
                return;
            }

            profile = new ReplaceOriginalUploadProfile();
            From(wDoc, profile);

            // Adds edit dates, document number, version, ID and the IWL value on top of the common
            // attribute set.
            From(wDoc, out DocProfileAsReplaceOriginal docProfile);
            profile.DocProfile = docProfile;
        }

        /// <summary>
        /// Builds the profile for uploading a brand-new document, including lock data, the full
        /// document profile, an optional reserved document number and an optional audit record.
        /// </summary>
        public static void From(IWDocument wDoc, string auditComments,
            bool keepLocked, out NewDocumentUploadProfile profile)
        {
            if (wDoc == null)
            {
                profile = null;
                return;
            }

            profile = new NewDocumentUploadProfile();
            From(wDoc, keepLocked, profile);

            From(wDoc, out DocProfileAsNewDocument docProfile);
            profile.DocProfile = docProfile;

            // A VirtualID may carry a number reserved for the new document after an exclamation
            // mark; without one, ReservedDocNumber is left unset.
            if (!String.IsNullOrEmpty(wDoc.VirtualID))
            {
                // The pattern takes the first "!" followed by digits, e.g. VirtualID "abc!1234x"
                // matches "!1234" and group 1 holds "1234"; the one-second timeout makes a runaway
                // match throw RegexMatchTimeoutException instead of hanging.
                Match match = Regex.Match(wDoc.VirtualID, "!([0-9]+)", RegexOptions.None, TimeSpan.FromSeconds(1));
                if (match.Success)
                {
                    // The last group is the digit capture, converted to long, so "1234" becomes
                    // 1234L; a digit run beyond the range of long makes Convert.ChangeType throw
                    // OverflowException.
                    profile.ReservedDocNumber = (long)Convert.ChangeType(match.Groups[match.Groups.Count - 1].Value, typeof(long));
                }
            }

            From(auditComments, out var auditProfile);
            if (auditProfile != null)
            {
                auditProfile.ActivityCode = 6;
                profile.Audit = auditProfile;
            }
        }

        /// <summary>
        /// Full new-version profile; it differs from the compact one in carrying every common
        /// attribute through DocProfileAsNewVersion.
        /// </summary>
        public static void From(IWDocument wDoc, string auditComments,
            bool keepLocked, out NewVersionUploadProfile profile)
        {
            if (wDoc == null)
            {
                profile = null;
                return;
            }

            profile = new NewVersionUploadProfile();
            From(wDoc, keepLocked, profile);

            From(wDoc, out DocProfileAsNewVersion docProfile);
            profile.DocProfile = docProfile;

            From(auditComments, out var auditProfile);
            if (auditProfile != null)
            {
                auditProfile.ActivityCode = 7;
                profile.Audit = auditProfile;
            }
        }

        /// <summary>
        /// Builds the upload profile for an email; it takes no lock flag, so only trustees are
        /// copied from the document before the email-specific fields.
        /// </summary>
        public static void From(IWDocument wDoc, string auditComments, out EmailUploadProfile profile)
        {
            if (wDoc == null)
            {
                profile = null;
                return;
            }

            profile = new EmailUploadProfile();
            From(wDoc, profile);

            // The trustee arrays set by the helper above are cleared only when default security is
            // "private" in any casing and the document's extra properties contain an item named
            // "FileAsPrivate"; both conditions must hold.
            if (string.Compare(wDoc.DefaultSecurity, "private",
                StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                var dynamicFields = wDoc.AdditionalProperties;
                if ((dynamicFields?.ItemByName("FileAsPrivate")) != null)
                {
                    // Empty arrays, not null, are assigned so the request carries explicitly empty
                    // trustee lists and no user or group ACLs from the document reach the server.
                    profile.UserTrustees = Array.Empty<DocSecurity>();
                    profile.GroupTrustees = Array.Empty<DocSecurity>();
                }
            }

            From(wDoc, out DocProfileAsEmail docProfile);
            profile.DocProfile = docProfile;

            From(auditComments, out var auditProfile);
            if (auditProfile != null)
            {
                auditProfile.ActivityCode = 6;
                profile.Audit = auditProfile;
            }
        }

        /// <summary>
        /// Creates an audit record only for non-empty comments, stamped with the running process
        /// name in upper case and the local machine name; callers fill ActivityCode themselves.
        /// </summary>
        private static void From(string auditComments, out DocAudit docAudit)
        {
            docAudit = null;
            if (!string.IsNullOrEmpty(auditComments))
            {
                docAudit = new DocAudit
                {
                    Application =
                        System.Diagnostics.Process.GetCurrentProcess().ProcessName.ToUpperInvariant(),
                    Location = Environment.MachineName,
                    Comments = auditComments
                };
            }
        }

        /// <summary>
        /// Fills the common attributes first, then the fields that only a replace-original request
        /// carries.
        /// </summary>
        private static void From(IWDocument wDoc, out DocProfileAsReplaceOriginal docProfile)
        {
            docProfile = new DocProfileAsReplaceOriginal();
            From(wDoc, docProfile);

            // The generic reader keeps an empty string as is, whereas the string reader used for
            // most other custom fields turns an empty value into null.
            docProfile.Custom31 = From<string>(wDoc, WSProfileAttributeID.imProfileCustom31);
            docProfile.EditDate = wDoc.EditDate;
            docProfile.EditProfileDate = wDoc.EditProfileTime;
            docProfile.DocumentNumber = wDoc.DocNum;
            docProfile.Version = wDoc.VersionNumber;
            docProfile.Id = wDoc.ID;
            // Indexable is passed through as the raw attribute value without converting it to a
            // concrete type.
            docProfile.Indexable = From<object>(wDoc, WSProfileAttributeID.imProfileIndexable);
            docProfile.Iwl = wDoc.IWL;
        }

        private static void From(IWDocument wDoc, out DocProfileAsNewDocument docProfile)
        {
            docProfile = new DocProfileAsNewDocument();
            From(wDoc, docProfile);

            // Custom31 here goes through the string reader, so an empty attribute becomes null
            // rather than an empty string.
            docProfile.Custom31 = From(wDoc, WSProfileAttributeID.imProfileCustom31);
        }

        private static void From(IWDocument wDoc, out DocProfileAsNewVersion docProfile)
        {
            docProfile = new DocProfileAsNewVersion();
            From(wDoc, docProfile);

            docProfile.Custom31 = From(wDoc, WSProfileAttributeID.imProfileCustom31);
        }

        /// <summary>
        /// Email profiles add attachment flag, message ID and sent time to the common fields.
        /// </summary>
        private static void From(IWDocument wDoc, out DocProfileAsEmail docProfile)
        {
            docProfile = new DocProfileAsEmail();
            From(wDoc, docProfile);

            docProfile.Custom31 = From(wDoc, WSProfileAttributeID.imProfileCustom31);
            docProfile.HasAttachment = From<object>(wDoc, WSProfileAttributeID.imProfileHasAttachment);
            docProfile.MsgId = From(wDoc, WSProfileAttributeID.imProfileMessageUniqueID);
            // A missing send-time attribute yields default(DateTime), that is DateTime.MinValue,
            // not null.
            docProfile.SentDate = From<DateTime>(wDoc, WSProfileAttributeID.imProfileEmailSendTime);
        }

        /// <summary>
        /// Shared filler for every full document profile; string-like fields go through the reader
        /// that maps empty text to null, while numeric-like fields use the generic converting
        /// reader.
        /// </summary>
        private static void From(IWDocument wDoc, DocProfileBase docProfile)
        {
            docProfile.Author = From(wDoc, WSProfileAttributeID.imProfileAuthor);
            docProfile.Class = From(wDoc, WSProfileAttributeID.imProfileClass);
            // Comment, DefaultSecurity and Extension use the generic reader, so an empty value
            // stays an empty string here, unlike Author or Class.
            docProfile.Comment = From<string>(wDoc, WSProfileAttributeID.imProfileComment);
            docProfile.CreateDate = wDoc.CreateDate;
            docProfile.Custom1 = From(wDoc, WSProfileAttributeID.imProfileCustom1);
            docProfile.Custom2 = From(wDoc, WSProfileAttributeID.imProfileCustom2);
            docProfile.Custom3 = From(wDoc, WSProfileAttributeID.imProfileCustom3);
            docProfile.Custom4 = From(wDoc, WSProfileAttributeID.imProfileCustom4);
            docProfile.Custom5 = From(wDoc, WSProfileAttributeID.imProfileCustom5);
            docProfile.Custom6 = From(wDoc, WSProfileAttributeID.imProfileCustom6);
            docProfile.Custom7 = From(wDoc, WSProfileAttributeID.imProfileCustom7);
            docProfile.Custom8 = From(wDoc, WSProfileAttributeID.imProfileCustom8);
            docProfile.Custom9 = From(wDoc, WSProfileAttributeID.imProfileCustom9);
            docProfile.Custom10 = From(wDoc, WSProfileAttributeID.imProfileCustom10);
            docProfile.Custom11 = From(wDoc, WSProfileAttributeID.imProfileCustom11);
            docProfile.Custom12 = From(wDoc, WSProfileAttributeID.imProfileCustom12);
            docProfile.Custom13 = From(wDoc, WSProfileAttributeID.imProfileCustom13);
            docProfile.Custom14 = From(wDoc, WSProfileAttributeID.imProfileCustom14);
            docProfile.Custom15 = From(wDoc, WSProfileAttributeID.imProfileCustom15);
            docProfile.Custom16 = From(wDoc, WSProfileAttributeID.imProfileCustom16);
            // Custom17 to Custom20 and Custom25 to Custom28 are passed through as raw objects,
            // while Custom21 to Custom24 are converted to DateTime.
            docProfile.Custom17 = From<object>(wDoc, WSProfileAttributeID.imProfileCustom17);
            docProfile.Custom18 = From<object>(wDoc, WSProfileAttributeID.imProfileCustom18);
            docProfile.Custom19 = From<object>(wDoc, WSProfileAttributeID.imProfileCustom19);
            docProfile.Custom20 = From<object>(wDoc, WSProfileAttributeID.imProfileCustom20);
            // A missing date attribute becomes DateTime.MinValue; a value that cannot be converted
            // to DateTime makes Convert.ChangeType throw.
            docProfile.Custom21 = From<DateTime>(wDoc, WSProfileAttributeID.imProfileCustom21);
            docProfile.Custom22 = From<DateTime>(wDoc, WSProfileAttributeID.imProfileCustom22);
            docProfile.Custom23 = From<DateTime>(wDoc, WSProfileAttributeID.imProfileCustom23);
            docProfile.Custom24 = From<DateTime>(wDoc, WSProfileAttributeID.imProfileCustom24);
            docProfile.Custom25 = From<object>(wDoc, WSProfileAttributeID.imProfileCustom25);
            docProfile.Custom26 = From<object>(wDoc, WSProfileAttributeID.imProfileCustom26);
            docProfile.Custom27 = From<object>(wDoc, WSProfileAttributeID.imProfileCustom27);
            docProfile.Custom28 = From<object>(wDoc, WSProfileAttributeID.imProfileCustom28);
            docProfile.Custom29 = From(wDoc, WSProfileAttributeID.imProfileCustom29);
            docProfile.Custom30 = From(wDoc, WSProfileAttributeID.imProfileCustom30);
            docProfile.Database = From(wDoc, WSProfileAttributeID.imProfileDatabase);
            docProfile.DefaultSecurity = From<string>(wDoc, WSProfileAttributeID.imProfileDefaultSecurity);
            // The description attribute is sent as the profile's Name.
            docProfile.Name = From(wDoc, WSProfileAttributeID.imProfileDescription);
            docProfile.Extension = From<string>(wDoc, WSProfileAttributeID.imProfileExtension);
            docProfile.FileCreateDate = wDoc.FileCreateDate;
            docProfile.FileEditDate = wDoc.FileModifyDate;
            docProfile.ContentType = wDoc.content_type;
            docProfile.Operator = From(wDoc, WSProfileAttributeID.imProfileOperator);
            docProfile.Size = wDoc.Size;
            docProfile.Subclass = From(wDoc, WSProfileAttributeID.imProfileSubClass);
            docProfile.Type = From(wDoc, WSProfileAttributeID.imProfileType);
        }

        /// <summary>
        /// Reads an attribute and converts it with Convert.ChangeType; a null attribute gives
        /// default(T), so for example a missing date reads as DateTime.MinValue and a missing
        /// string as null.
        /// </summary>
        private static T From<T>(IWDocument wDoc, WSProfileAttributeID attrId)
        {
            var attrValue = wDoc.GetAttributeValueByID(attrId);
            return attrValue == null ? default  : (T)Convert.ChangeType(attrValue, typeof(T));
        }

        /// <summary>
        /// Returns the attribute's text, mapping both a missing attribute and an empty string to
        /// null, e.g. "" becomes null and "Smith" stays "Smith".
        /// </summary>
        private static string From(IWDocument wDoc, WSProfileAttributeID attrId)
        {
            var result = wDoc.GetAttributeValueByID(attrId)?.ToString();
            return string.IsNullOrEmpty(result) ? null : result;
        }

        /// <summary>
        /// Splits the document's ACL entries into user and group trustees by their type text,
        /// compared case-insensitively; entries of any other type are dropped.
        /// </summary>
        private static void From(IWDocument wDoc, UploadProfileBase profile)
        {
            // Every profile that passes through here has the warnings flag switched on, whatever
            // the document holds.
            profile.WarningsFlag = true;

            if (wDoc.documentSecurity != null)
            {
                if (wDoc.documentSecurity.Count >= 0)
                {
                    List<DocSecurity> userACLs = new List<DocSecurity>();
                    List<DocSecurity> groupACLs = new List<DocSecurity>();
                    foreach (IWACL acl in wDoc.documentSecurity)
                    {
                        if (acl.type.Equals("user", StringComparison.OrdinalIgnoreCase))
                        {
                            userACLs.Add(new DocSecurity() { Id = acl.id, AccessLevel = acl.access_level });
                        }
                        else if (acl.type.Equals("group", StringComparison.OrdinalIgnoreCase))
                        {
                            groupACLs.Add(new DocSecurity() { Id = acl.id, AccessLevel = acl.access_level });
                        }
                    }

                    // Trustee arrays are assigned only when at least one entry of that kind
                    // exists, so a document with no user ACLs leaves UserTrustees at the profile's
                    // own default.
                    if (userACLs.Count > 0)
                        profile.UserTrustees = userACLs.ToArray();
                    if (groupACLs.Count > 0)
                        profile.GroupTrustees = groupACLs.ToArray();
                }
            }
        }

        /// <summary>
        /// Copies trustees, then, only when keepLocked is set and the document has a checkout path
        /// or a file path, fills the lock and checkout fields so the document stays checked out
        /// after upload.
        /// </summary>
        private static void From(IWDocument wDoc, bool keepLocked, UploadProfileBase profile)
        {
            From(wDoc, profile);

            if (keepLocked)
            {
                if (!string.IsNullOrEmpty(wDoc.checkout_path) || !string.IsNullOrEmpty(wDoc.FilePath))
                {
                    profile.KeepLocked = true;

                    // The checkout path takes priority; the plain file path is used only when no
                    // checkout path is set.
                    if (!string.IsNullOrEmpty(wDoc.checkout_path))
                    {
                        if (FileUtil.IsTempFile(wDoc.checkout_path))
                        {
                            //if this is a temporary path, change the path back to the original one so the host can checkin the file to the server and delete it later.
                            string newCheckoutPath = wDoc.checkout_path.Replace(".tmp", "." + wDoc.DocExtension);
                            profile.CheckoutPath = newCheckoutPath;
                        }
                        else
                        {
                            profile.CheckoutPath = wDoc.checkout_path;
                        }
                    }
                    else
                    {
                        if (FileUtil.IsTempFile(wDoc.FilePath))
                        {
                            //if this is a temporary path, change the path back to the original one so the host can checkin the file to the server and delete it later.
                            string newCheckoutPath = wDoc.FilePath.Replace(".tmp", "." + wDoc.DocExtension);
                            profile.CheckoutPath = newCheckoutPath;
                        }
                        else
                        {
                            profile.CheckoutPath = wDoc.FilePath;
                        }
                    }

                    // Without a recorded checkout location the local machine name is sent.
                    if (!string.IsNullOrEmpty(wDoc.checkout_location))
                    {
                        profile.CheckoutLocation = wDoc.checkout_location;
                    }
                    else
                    {
                        profile.CheckoutLocation = Environment.MachineName;
                    }

                    // Due date and checkout date are copied unchanged, even when the document has
                    // none set.
                    profile.CheckoutDueDate = wDoc.checkout_due_date;
                    profile.CheckoutDate = wDoc.checkout_date;

                    if (!string.IsNullOrEmpty(wDoc.checkout_comments))
                    {
                        profile.CheckoutComments = wDoc.checkout_comments;
                    }
                }
            }
        }

        /// <summary>
        /// Copies a REST trustee into the model's trustee object field by field; null input gives
        /// null.
        /// </summary>
        public static IWTrustee ToWTrustee(RestRespTrustee input)
        {
            IWTrustee result = null;
            if (input != null)
            {
                result = new WTrustee
                {
                    distinguished_name = input.DistinguishedName,
                    email = input.Email,
                    full_name = input.FullName,
                    id = input.Id,
                    allow_logon = input.AllowLogon,
                    is_external = input.IsExternal,
                    location = input.Location,
                    phone = input.Phone,
                    preferred_database = input.PreferredDatabase,
                    sync_id = input.SyncId,
                    user_domain = input.UserDomain,
                    user_id = input.UserId,
                    user_nos = input.UserNos,
                    IsGroup = input.WsType == "group",
                    Enabled = input.Enabled
                };
            }
            return result;
        }

        /// <summary>
        /// Maps the current user's details; unlike the plain user-details overload it carries the
        /// share token and no allow-logon flag.
        /// </summary>
        public static IWUser ToWUser(UserMeDetails input)
        {
            IWUser result = null;
            if (input != null)
            {
                result = new WUser
                {
                    distinguished_name = input.DistinguishedName,
                    email = input.Email,
                    full_name = input.FullName,
                    id = input.Id,
                    is_external = input.IsExternal,
                    location = input.Location,
                    phone = input.Phone,
                    preferred_database = input.PreferredDatabase,
                    sync_id = input.SyncId,
                    user_domain = input.UserDomain,
                    user_id = input.UserId,
                    user_nos = input.UserNos,
                    share_jwt = input.ShareJwt,
                };
            }
            return result;
        }

        public static IWUser ToWUser(UserDetails input)
        {
            IWUser result = null;
            if (input != null)
            {
                result = new WUser
                {
                    distinguished_name = input.DistinguishedName,
                    email = input.Email,
                    full_name = input.FullName,
                    id = input.Id,
                    allow_logon = input.AllowLogon,
                    is_external = input.IsExternal,
                    location = input.Location,
                    phone = input.Phone,
                    preferred_database = input.PreferredDatabase,
                    sync_id = input.SyncId,
                    user_domain = input.UserDomain,
                    user_id = input.UserId,
                    user_nos = input.UserNos
                };
            }
            return result;
        }
        /// <summary>
        /// This user detail supplies only full name, logon flag, external flag and user ID; every
        /// other user field stays at its default.
        /// </summary>
        public static IWUser ToWUser(MyMattersUserDetail input)
        {
            IWUser result = null;
            if (input != null)
            {
                result = new WUser
                {
                    full_name = input.FullName,
                    allow_logon = input.AllowLogon,
                    is_external = input.IsExternal,
                    user_id = input.UserId,
                };
            }
            return result;
        }

        /// <summary>
        /// Parses the default-security text case-insensitively into one of four values; any other
        /// text throws ArgumentOutOfRangeException, and null input throws NullReferenceException
        /// because Equals is called on it.
        /// </summary>
        public static WSecurityType ToWSecurityType(string input)
        {
            if (input.Equals("public", StringComparison.InvariantCultureIgnoreCase))
                return WSecurityType.PUBLIC;
            if (input.Equals("private", StringComparison.InvariantCultureIgnoreCase))
                return WSecurityType.PRIVATE;
            if (input.Equals("view", StringComparison.InvariantCultureIgnoreCase))
                return WSecurityType.VIEW;
            if (input.Equals("inherit", StringComparison.InvariantCultureIgnoreCase))
                return WSecurityType.INHERIT;
            throw new ArgumentOutOfRangeException(string.Format("not supported default security value {0}", input));
        }

        /// <summary>
        /// Inverse of ToWSecurityType, always producing lower-case text so the two round-trip.
        /// </summary>
        public static string ToSecurityString(WSecurityType input)
        {
            switch (input)
            {
                case WSecurityType.PUBLIC:
                    return "public";
                case WSecurityType.VIEW:
                    return "view";
                case WSecurityType.PRIVATE:
                    return "private";
                case WSecurityType.INHERIT:
                    return "inherit";
                default:
                    throw new ArgumentOutOfRangeException("input");
            }
        }

        /// <summary>
        /// The three ToWAcl overloads copy the same nine fields from document, workspace and folder
        /// security entries; the numeric Access value is cast straight to the rights enum.
        /// </summary>
        public static IWACL ToWAcl(weldaVo.Work.RestServices.WRestDocumentSecurity.DocSecurity input)
        {
            IWACL result = null;
            if (input != null)
            {
                result = new WACL
                {
                    id = input.Id,
                    type = input.Type,
                    access_level = input.AccessLevel,
                    name = input.Name,
                    sid = input.Sid,
                    access = (WSAccessRights)input.Access,
                    is_external = input.IsExternal,
                    allow_logon = input.IsDisabled,
                    is_group_enabled = input.IsGroupEnabled
                };
            }
            return result;
        }

        public static IWACL ToWAcl(WRestWorkspaceSecurity.WorkspaceSecurity input)
        {
            IWACL result = null;
            if (input != null)
            {
                result = new WACL
                {
                    id = input.Id,
                    type = input.Type,
                    access_level = input.AccessLevel,
                    name = input.Name,
                    sid = input.Sid,
                    access = (WSAccessRights)input.Access,
                    is_external = input.IsExternal,
                    allow_logon = input.IsDisabled,
                    is_group_enabled = input.IsGroupEnabled
                };
            }
            return result;
        }

        public static IWACL ToWAcl(WRestFolderSecurity.FolderSecurity input)
        {
            IWACL result = null;
            if (input != null)
            {
                result = new WACL
                {
                    id = input.Id,
                    type = input.Type,
                    access_level = input.AccessLevel,
                    name = input.Name,
                    sid = input.Sid,
                    access = (WSAccessRights)input.Access,
                    is_external = input.IsExternal,
                    allow_logon = input.IsDisabled,
                    is_group_enabled = input.IsGroupEnabled
                };
            }
            return result;
        }

        /// <summary>
        /// Wraps a document profile together with the server URL it came from; null input gives
        /// null.
        /// </summary>
        public static IWDocument ToWDocument(DocProfile input, string serverUrl)
        {
            IWDocument result = null;
            if (input != null)
            {
                result = new WDocument(input, serverUrl);
            }
            return result;
        }

        /// <summary>
        /// Returns null unless both a checkout path and a checkout location are present, so a
        /// record lacking either is treated as no checkout at all.
        /// </summary>
        public static IWCheckoutInfo ToWCheckoutInfo(CheckoutInfo input)
        {
            if (input == null || string.IsNullOrEmpty(input.CheckoutPath) || string.IsNullOrEmpty(input.CheckoutLocation)) return null;
            return new WCheckoutInfo
            {
                alias = input.Alias,
                app_name = input.AppName,
                author = input.Author,
                checkout_comment = input.CheckoutComment,
                checkout_date = input.CheckoutDate,
                checkout_description = input.CheckoutDescription,
                checkout_due_date = input.CheckoutDueDate,
                checkout_location = input.CheckoutLocation,
                checkout_path = input.CheckoutPath,
                checkout_portable = input.CheckoutPortable.ToString(),
                database = input.Database,
                document_number = input.DocumentNumber,
                version = input.Version,
                in_use_by = input.InUseBy,
                in_use_by_description = input.InUseByDescription,
                lock_type = input.LockType,
                co_authors = input.CoAuthors
            };
        }

        /// <summary>
        /// Blank or whitespace input returns the enum's zero value, "document" and "email" map
        /// case-insensitively, and any other text throws ArgumentOutOfRangeException.
        /// </summary>
        public static WSTypes ToWSTypes(string input)
        {
            if (string.IsNullOrWhiteSpace(input))
                return 0;
            if (input.Equals("document", StringComparison.InvariantCultureIgnoreCase))
                return WSTypes.DOCUMENT;
            if (input.Equals("email", StringComparison.InvariantCultureIgnoreCase))
                return WSTypes.EMAIL;
            throw new ArgumentOutOfRangeException(string.Format("not supported worksite type value {0}", input));
        }

        /// <summary>
        /// Serialises the REST node back to JSON and lets the folder object build itself from that
        /// text; the workspace converter below does the same.
        /// </summary>
        public static IWFolder ToWFolder(FolderNode input)
        {
            IWFolder result = null;
            if (input != null)
            {
                result = new WFolder(WRestJsonConvert.ToJsonString(input));
            }
            return result;
        }

        public static IWWorkspace ToWWorkspace(WorkspaceNode input)
        {
            IWWorkspace result = null;
            if (input != null)
            {
                result = new WWorkspace(WRestJsonConvert.ToJsonString(input));
            }
            return result;
        }

        /// <summary>
        /// Matches the exact lower-case names custom1 to custom12, custom29 and custom30; any other
        /// name, including different casing such as "Custom1", leaves the enum's zero value.
        /// </summary>
        private static WCustomAttributType ConvertJsonToCustomAttribute(string strType)
        {
            WCustomAttributType nType = 0;
            switch (strType)
            {
                case "custom1":
                    nType = WCustomAttributType.CUSTOM1;
                    break;
                case "custom2":
                    nType = WCustomAttributType.CUSTOM2;
                    break;
                case "custom3":
                    nType = WCustomAttributType.CUSTOM3;
                    break;
                case "custom4":
                    nType = WCustomAttributType.CUSTOM4;
                    break;
                case "custom5":
                    nType = WCustomAttributType.CUSTOM5;
                    break;
                case "custom6":
                    nType = WCustomAttributType.CUSTOM6;
                    break;
                case "custom7":
                    nType = WCustomAttributType.CUSTOM7;
                    break;
                case "custom8":
                    nType = WCustomAttributType.CUSTOM8;
                    break;
                case "custom9":
                    nType = WCustomAttributType.CUSTOM9;
                    break;
                case "custom10":
                    nType = WCustomAttributType.CUSTOM10;
                    break;
                case "custom11":
                    nType = WCustomAttributType.CUSTOM11;
                    break;
                case "custom12":
                    nType = WCustomAttributType.CUSTOM12;
                    break;
                case "custom29":
                    nType = WCustomAttributType.CUSTOM29;
                    break;
                case "custom30":
                    nType = WCustomAttributType.CUSTOM30;
                    break;
            }
            return nType;
        }
        /// <summary>
        /// Copies name, description and enabled state; a parent attribute is represented by a new
        /// object holding only the parent's ID as its name.
        /// </summary>
        public static IWCustomAttribute ToWCustomAttribute(CustomAttribute input)
        {
            IWCustomAttribute result = null;
            if (input != null)
            {
                result = new WCustomAttribute();
                result.Name = input.Id;
                result.Description = input.Description;
                result.Enabled = input.Enabled;
                result.WSType = ConvertJsonToCustomAttribute(input.WsType);
                if (input.Parent != null)
                {
                    result.Parent = new WCustomAttribute();
                    result.Parent.Name = input.Parent.Id;
                }
            }

            return result;
        }

        /// <summary>
        /// A required field name absent from the document mapping is dropped, e.g. two names of
        /// which only one is mapped give a one-element array; null RequiredFields gives an empty
        /// array; null input throws on the first member access.
        /// </summary>
        public static IWDocumentClass ToWDocumentClass(DocClass input)
        {
            return new WDocumentClass
            {
                Database = input.Database,
                Description = input.Description,
                Id = input.Id,
                RequiredSubClass = input.RequiredSubClass,
                RetainDays = input.RetainDays,
                RequiredFields = input.RequiredFields?.Where(field => MasterProfileMapping.SDocumentProfileMapping.ContainsKey(field))
                                    .Select(field => MasterProfileMapping.SDocumentProfileMapping[field]).ToArray() ?? Array.Empty<WSProfileAttributeID>()
            };
        }

        /// <summary>
        /// Same required-field mapping as the class converter; input.Parent must be non-null
        /// because its ID is read without a null check.
        /// </summary>
        public static IWDocumentSubClass ToWDocumentSubClass(DocSubClass input)
        {
            return new WDocumentSubClass
            {
                Database = input.Database,
                Description = input.Description,
                Id = input.Id,
                ParentId = input.Parent.Id,
                RetainDays = input.RetainDays,
                RequiredFields = input.RequiredFields?.Where(field => MasterProfileMapping.SDocumentProfileMapping.ContainsKey(field))
                                    .Select(field => MasterProfileMapping.SDocumentProfileMapping[field]).ToArray() ?? Array.Empty<WSProfileAttributeID>()
            };
        }

        /// <summary>
        /// Picks the column mapping for the view type; an unrecognised view type falls to the
        /// shared all-profiles mapping.
        /// </summary>
        private static WSProfileAttributeID? GetAttributeID(mapViewsType omapViewType, string sFieldName)
        {
            switch (omapViewType)
            {
                case mapViewsType.Document:
                    return MappedFieldName(MasterProfileMapping.SDocumentProfileMapping, sFieldName);
                case mapViewsType.EMail:
                    return MappedFieldName(MasterProfileMapping.SEMailProfileMapping, sFieldName);
                case mapViewsType.Folder:
                    return MappedFieldName(MasterProfileMapping.SFolderProfileMapping, sFieldName);
                case mapViewsType.Workspace:
                    return MappedFieldName(MasterProfileMapping.SWorkspaceProfileMapping, sFieldName);
                case mapViewsType.Custom:
                    return MappedFieldName(MasterProfileMapping.SCustomProfileMapping, sFieldName);
                case mapViewsType.DocumentShortcut:
                    return MappedFieldName(MasterProfileMapping.SDocumentShortcutProfileMapping, sFieldName);
                case mapViewsType.WorkspaceShortcut:
                    return MappedFieldName(MasterProfileMapping.SWorkspaceShortcutProfileMapping, sFieldName);
                default:
                    return MappedFieldName(MasterProfileMapping.SAllProfileMapping, sFieldName);
            }
        }
        /// <summary>
        /// Looks the name up in the given mapping first, then in the shared all-profiles mapping,
        /// and returns null when neither has it; lookups are by exact key, so casing must match the
        /// map's keys.
        /// </summary>
        private static WSProfileAttributeID? MappedFieldName(Dictionary<string, WSProfileAttributeID> profileMapping, string sFieldName)
        {
            if (profileMapping.ContainsKey(sFieldName))
                return profileMapping[sFieldName];
            else
            {
                if (MasterProfileMapping.SAllProfileMapping.ContainsKey(sFieldName))
                    return MasterProfileMapping.SAllProfileMapping[sFieldName];
                else
                {
                    LogMissingMapping(sFieldName);
                    return null;
                }
            }
        }

        private static void LogMissingMapping(string sFieldName)
        {
            var sRestText = "Profile is not added to the map - " + sFieldName;
        }
        /// <summary>
        /// Null or empty column lists give an empty list; names that resolve to no attribute are
        /// skipped, and the rest keep their input order paired with their original name.
        /// </summary>
        public static List<IWGridViewField> GetViewLists(mapViewsType omapViewType, List<string> listColumnNames)
        {
            List<IWGridViewField> lvColumnIDValues = new List<IWGridViewField>();

            if (listColumnNames == null || listColumnNames.Count == 0)
                return lvColumnIDValues;

            foreach (var sFieldName in listColumnNames)
            {
                WSProfileAttributeID? attributeID = GetAttributeID(omapViewType, sFieldName);
                if (attributeID != null)
                    lvColumnIDValues.Add(new CWGridViewField(attributeID.Value, sFieldName));
            }
            return lvColumnIDValues;
        }
        /// <summary>
        /// Resolves each view's column names through its own mapping; the custom view is read from
        /// Custom1, and each result list becomes an array on the returned column set.
        /// </summary>
        public static IWGridViewFields ToWGridColumns(WRestGridColumnValue input)
        {
            var docList = GetViewLists(mapViewsType.Document, input.Document);
            var folList = GetViewLists(mapViewsType.Folder, input.Folder);
            var workspaceList = GetViewLists(mapViewsType.Workspace, input.Workspace);
            var emailList = GetViewLists(mapViewsType.EMail, input.EMail);
            var workspaceShortcutList = GetViewLists(mapViewsType.WorkspaceShortcut, input.WorkspaceShortcut);
            var documentShortcutList = GetViewLists(mapViewsType.DocumentShortcut, input.DocumentShortcut);
            var customList = GetViewLists(mapViewsType.Custom, input.Custom1);



            IWGridViewFields result = new CWGridViewColumn()
            {
                DocumentList = docList?.ToArray(),
                FolderList = folList?.ToArray(),
                WorkspaceList = workspaceList?.ToArray(),
                EMailList = emailList?.ToArray(),
                Custom1List = customList?.ToArray(),
                Workspace_ShortcutList = workspaceShortcutList?.ToArray(),
                Document_ShortcutList = documentShortcutList?.ToArray()
            };

            return result;
        }

        /// <summary>
        /// Null lists in the policy stay null on the result rather than becoming empty arrays.
        /// </summary>
        public static IWSecurityPolicy ToWSecurityPolicy(SecurityPolicy input)
        {
            if (input == null)
            {
                return null;
            }

            return new WSecurityPolicy
            {
                AllowedUsers = input.AllowList?.Select(user => new WSecurityPolicyUser
                {
                    FullName = user.FullName,
                    Id = user.Id,
                }).ToArray<IWSecurityPolicyUser>(),
                DeniedUsers = input.DenyList?.Select(user => new WSecurityPolicyUser
                {
                    FullName = user.FullName,
                    Id = user.Id,
                }).ToArray<IWSecurityPolicyUser>(),
                SecurityPolicyType = input.SecurityPolicyType switch
                {
                    "restricted" => WSecurityPolicyTypes.Restricted,
                    "exclusionary" => WSecurityPolicyTypes.Exclusionary,
                    _ => WSecurityPolicyTypes.Unrestricted,
                },
            };
        }

    }
}
