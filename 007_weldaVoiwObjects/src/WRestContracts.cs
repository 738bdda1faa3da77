/*
 * Maps the REST service's JSON data contracts to the program's interface objects and turns REST
 * string values into enums and dates. The nested DataContract classes describe the JSON shapes,
 * and each DataMember name gives the JSON key under data-contract serialization. The static
 * Convert overloads copy these fields into WCheckoutInfo, WUser, WDocument and WACL objects, using
 * ConvertDateTime and ConvertWorksiteType on the way. A null input to a Convert overload comes
 * back as null, while an unknown enum string or attribute ID throws.
 */
namespace weldaVo.iwObjects
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;
    using IWInterfaces;

    public static class WRestContracts
    {
        #region Operation

        /// <summary>
        /// Gives the REST field name for a profile attribute. Only description, size and type are
        /// mapped; any other ID throws NotImplementedException, so a newly used attribute needs its
        /// own case here.
        /// </summary>
        public static string ConvertFrom(WSProfileAttributeID id)
        {
            string result = string.Empty;

            switch (id)
            {
                case WSProfileAttributeID.WSPROFILEATTRIBUTE_ID_DESCRIPTION:
                    result = "description";
                    break;
                case WSProfileAttributeID.WSPROFILEATTRIBUTE_ID_SIZE:
                    result = "docsize";
                    break;
                case WSProfileAttributeID.WSPROFILEATTRIBUTE_ID_TYPE:
                    result = "type";
                    break;
                default:
                    throw new NotImplementedException("ConvertProfileAttributeID");
            }

            return result;
        }

        /// <summary>
        /// Both dates go through ConvertDateTime, so an unparseable or missing date becomes
        /// DateTime.MinValue rather than an exception.
        /// </summary>
        public static IWCheckoutInfo Convert(CheckoutDetails details)
        {
            if (details == null)
            {
                return null;
            }

            // CheckoutPortable is turned into its bool text, "True" or "False". The source's
            // in_use_by and in_use_by_description are not carried over.
            return new WCheckoutInfo
            {
                alias = details.Alias,
                app_name = details.AppName,
                checkout_comment = details.CheckoutComment,
                checkout_date = ConvertDateTime(details.CheckoutDate),
                checkout_description = details.CheckoutDescription,
                checkout_due_date = ConvertDateTime(details.CheckoutDueDate),
                checkout_location = details.CheckoutLocation,
                checkout_path = details.CheckoutPath,
                checkout_portable = details.CheckoutPortable.ToString(),
                database = details.Database,
                document_number = details.DocumentNumber,
                version = details.Version
            };
        }

        /// <summary>
        /// Database and Login from the user details are not copied into the WUser.
        /// </summary>
        public static IWUser Convert(UserDetails user)
        {
            if (user == null)
            {
                return null;
            }

            return new WUser
            {
                distinguished_name = user.DistinguishedName,
                email = user.Email,
                full_name = user.FullName,
                id = user.Id,
                is_external = user.IsExternal,
                location = user.Location,
                phone = user.Phone,
                preferred_database = user.PreferredDatabase,
                sync_id = user.SyncId,
                user_domain = user.UserDomain,
                user_id = user.UserId,
                user_nos = user.UserNos,
            };
        }

        /// <summary>
        /// A null or empty array gives null, not an empty array, so callers must test for null.
        /// Otherwise it returns one WUser per element, in the same order and with the same field
        /// mapping as the single-user overload.
        /// </summary>
        public static IWUser[] Convert(UserDetails[] users)
        {
            if (users == null || users.Length == 0)
            {
                return null;
            }

            var rets = new List<IWUser>();

            if (users != null)
            {
                foreach (var user in users)
                {
                    rets.Add(new WUser
                    {
                        distinguished_name = user.DistinguishedName,
                        email = user.Email,
                        full_name = user.FullName,
                        id = user.Id,
                        is_external = user.IsExternal,
                        location = user.Location,
                        phone = user.Phone,
                        preferred_database = user.PreferredDatabase,
                        sync_id = user.SyncId,
                        user_domain = user.UserDomain,
                        user_id = user.UserId,
                        user_nos = user.UserNos,
                    });
                }
            }

            return rets.ToArray();
        }

        /// <summary>
        /// The document's Description is taken from the profile's Name, and all five dates go
        /// through ConvertDateTime. WSType comes from ConvertWorksiteType, so a wstype value that
        /// is not blank, "document" or "email" makes this method throw ArgumentOutOfRangeException.
        /// LastUser is not copied, and DefaultSecurity is copied as the raw string.
        /// </summary>
        public static IWDocument Convert(DocProfile docProfile)
        {
            if (docProfile == null)
            {
                return null;
            }

            return new WDocument()
            {
                Author = docProfile.Author,
                Class = docProfile.Class,
                CreateDate = ConvertDateTime(docProfile.CreateDate),
                EditDate = ConvertDateTime(docProfile.EditDate),
                FileCreateDate = ConvertDateTime(docProfile.FileCreateDate),
                FileModifyDate = ConvertDateTime(docProfile.FileEditDate),
                EditProfileTime = ConvertDateTime(docProfile.EditProfileDate),
                Database = docProfile.Database,
                DefaultSecurity= docProfile.DefaultSecurity,
                Description = docProfile.Name,
                DocNum = docProfile.DocumentNumber,
                DocExtension = docProfile.Extension,
                ID = docProfile.Id,
                indexable = docProfile.Indexable,
                InUse = docProfile.InUse,
                in_use_by = docProfile.InUseBy,
                IsCheckedOut = docProfile.IsCheckedOut,
                Operator = docProfile.Operator,
                Size = docProfile.Size,
                Type = docProfile.Type,
                VersionNumber = docProfile.Version,
                workspace_id = docProfile.WorkspaceId,
                workspace_name = docProfile.WorkspaceName,
                WSType = ConvertWorksiteType(docProfile.WorkType)
            };

        }

        /// <summary>
        /// Access is cast straight to WSAccessRights without validation, so the integer from the
        /// service must use the same values as that enum.
        /// </summary>
        public static IWACL Convert(DocSecurity sec)
        {
            if (sec == null)
            {
                return null;
            }

            return new WACL()
            {
                id = sec.Id,
                type = sec.Type,
                access_level = sec.AccessLevel,
                name = sec.Name,
                sid = sec.Sid,
                access = (WSAccessRights)sec.Access
            };
        }

        /// <summary>
        /// Compares without regard to case; for example "Private" gives WSECURITYTYPE_PRIVATE. Any
        /// value other than public, private or view throws, including null, since string.Compare
        /// puts null before any string and so never returns 0 for it.
        /// </summary>
        public static WSecurityType ConvertDefaultSecurity(string input)
        {
            if (string.Compare(input, "public", true) == 0)
            {
                return WSecurityType.WSECURITYTYPE_PUBLIC;
            }
            else if (string.Compare(input, "private", true) == 0)
            {
                return WSecurityType.WSECURITYTYPE_PRIVATE;
            }
            else if (string.Compare(input, "view", true) == 0)
            {
                return WSecurityType.WSECURITYTYPE_VIEW;
            }
            throw new ArgumentOutOfRangeException(string.Format("not supported default security value {0}", input));
        }

        /// <summary>
        /// Null, empty or whitespace input gives WS_TYPE_UNDEFINED. Otherwise the match ignores
        /// case, so "Document" gives WS_TYPE_NORMAL and "EMAIL" gives WS_TYPE_EMAIL. Any other
        /// value throws.
        /// </summary>
        public static WSTypes ConvertWorksiteType(string input)
        {
            if (string.IsNullOrWhiteSpace(input))
            {
                return WSTypes.WS_TYPE_UNDEFINED;
            }
            else if (string.Compare(input, "document", true) == 0)
            {
                return WSTypes.WS_TYPE_NORMAL;
            }
            else if (string.Compare(input, "email", true) == 0)
            {
                return WSTypes.WS_TYPE_EMAIL;
            }
            throw new ArgumentOutOfRangeException(string.Format("not supported worksite type value {0}", input));
        }

        /// <summary>
        /// TryParse uses the current culture. On failure it leaves result at default(DateTime),
        /// which is DateTime.MinValue, and the bool it returns is ignored, so null, "" or a
        /// malformed date all yield MinValue.
        /// </summary>
        public static DateTime ConvertDateTime(string input)
        {
            DateTime.TryParse(input, out var result);
            return result;
        }

        #endregion

        /// <summary>
        /// JSON profile of one document or version. The setters are protected, so values come only
        /// from deserialization or subclasses. WRestDocumentVersions also returns this type
        /// directly.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Data Contract")]
        [DataContract]
        public class DocProfile
        {
            #region Operation

            [DataMember(Name = "author")]
            public string Author { get; protected set; }

            [DataMember(Name = "class")]
            public string Class { get; protected set; }

            /// <summary>
            /// Dates stay as strings here and are parsed only when Convert builds a WDocument.
            /// </summary>
            [DataMember(Name = "create_date")]
            public string CreateDate { get; protected set; }

            [DataMember(Name = "database")]
            public string Database { get; protected set; }

            [DataMember(Name = "default_security")]
            public string DefaultSecurity { get; protected set; }

            /// <summary>
            /// Numeric JSON values are read into int, while Id below stays a string.
            /// </summary>
            [DataMember(Name = "document_number")]
            public int DocumentNumber { get; protected set; }

            [DataMember(Name = "edit_date")]
            public string EditDate { get; protected set; }

            [DataMember(Name = "edit_profile_date")]
            public string EditProfileDate { get; protected set; }

            [DataMember(Name = "extension")]
            public string Extension { get; protected set; }

            [DataMember(Name = "file_create_date")]
            public string FileCreateDate { get; protected set; }

            [DataMember(Name = "file_edit_date")]
            public string FileEditDate { get; protected set; }

            [DataMember(Name = "id")]
            public string Id { get; protected set; }

            [DataMember(Name = "in_use")]
            public bool InUse { get; protected set; }

            [DataMember(Name = "in_use_by")]
            public string InUseBy { get; protected set; }

            [DataMember(Name = "indexable")]
            public bool Indexable { get; protected set; }

            [DataMember(Name = "is_checked_out")]
            public bool IsCheckedOut { get; protected set; }

            [DataMember(Name = "last_user")]
            public string LastUser { get; protected set; }

            /// <summary>
            /// Convert copies this "name" value into the document's Description.
            /// </summary>
            [DataMember(Name = "name")]
            public string Name { get; protected set; }

            [DataMember(Name = "operator")]
            public string Operator { get; protected set; }

            [DataMember(Name = "size")]
            public int Size { get; protected set; }

            [DataMember(Name = "type")]
            public string Type { get; protected set; }

            [DataMember(Name = "version")]
            public int Version { get; protected set; }

            [DataMember(Name = "workspace_id")]
            public string WorkspaceId { get; protected set; }

            [DataMember(Name = "workspace_name")]
            public string WorkspaceName { get; protected set; }

            /// <summary>
            /// Read by ConvertWorksiteType, which accepts only blank, "document" or "email".
            /// </summary>
            [DataMember(Name = "wstype")]
            public string WorkType { get; protected set; }

            #endregion
        }

        /// <summary>
        /// Checkout record of a document, received inside the "data" wrapper of
        /// WRestDocumentCheckout.GetData and turned into WCheckoutInfo by Convert.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Data Contract")]
        [DataContract]
        public class CheckoutDetails
        {
            #region Operation

            [DataMember(Name = "alias")]
            public string Alias { get; protected set; }

            [DataMember(Name = "app_name")]
            public string AppName { get; protected set; }

            [DataMember(Name = "checkout_comment")]
            public string CheckoutComment { get; protected set; }

            [DataMember(Name = "checkout_date")]
            public string CheckoutDate { get; protected set; }

            [DataMember(Name = "checkout_description")]
            public string CheckoutDescription { get; protected set; }

            [DataMember(Name = "checkout_due_date")]
            public string CheckoutDueDate { get; protected set; }

            [DataMember(Name = "checkout_location")]
            public string CheckoutLocation { get; protected set; }

            [DataMember(Name = "checkout_path")]
            public string CheckoutPath { get; protected set; }

            /// <summary>
            /// A JSON boolean here, which Convert turns into text.
            /// </summary>
            [DataMember(Name = "checkout_portable")]
            public bool CheckoutPortable { get; protected set; }

            [DataMember(Name = "database")]
            public string Database { get; protected set; }

            [DataMember(Name = "document_number")]
            public int DocumentNumber { get; protected set; }

            [DataMember(Name = "version")]
            public int Version { get; protected set; }

            /// <summary>
            /// Unlike the other members, these two have public setters. Convert does not read them.
            /// </summary>
            [DataMember(Name = "in_use_by")]
            public string in_use_by { get; set; }

            [DataMember(Name = "in_use_by_description")]
            public string in_use_by_description { get; set; }
            #endregion
        }

        /// <summary>
        /// One access-control entry; Convert casts Access to WSAccessRights.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Data Contract")]
        [DataContract]
        public class DocSecurity
        {
            #region Operation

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
            #endregion
        }

        /// <summary>
        /// Caption entry with label, locale and numbers. No Convert overload reads it.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Data Contract")]
        [DataContract]
        public class DocCaption
        {
            #region Operation

            [DataMember(Name = "database")]
            public string Database { get; protected set; }

            [DataMember(Name = "id")]
            public string Id { get; protected set; }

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

            #endregion
        }

        /// <summary>
        /// The JSON keys "name" and "url" are read into Organization and Website.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Data Contract")]
        [DataContract]
        public class AppExtensionPublisher
        {
            [DataMember(Name = "name")]
            public string Organization { get; protected set; }           

            [DataMember(Name = "url")]
            public string Website { get; protected set; }
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Data Contract")]
        [DataContract]
        public class AppExtensionPackage
        {
            [DataMember(Name = "href")]
            public string Href { get; protected set; }
        }

        /// <summary>
        /// Holds the "package" object found under the reply's "_links" key.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Data Contract")]
        [DataContract]
        public class AppExtensionLinks
        {
            [DataMember(Name = "package")]
            public AppExtensionPackage Package { get; protected set; }
        }

        /// <summary>
        /// App extension description. The JSON "edit_date" is read into LastFileUpdatedDate, and
        /// the package address is reached through Links.Package.Href.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Data Contract")]
        [DataContract]
        public class AppExtentionDetails
        {
            #region Operation

            [DataMember(Name = "id")]
            public string Id { get; protected set; }

            [DataMember(Name = "name")]
            public string Name { get; protected set; }

            [DataMember(Name = "publisher")]
            public AppExtensionPublisher Publisher { get; protected set; } 

            [DataMember(Name = "edit_date")]
            public string LastFileUpdatedDate { get; protected set; }

            [DataMember(Name = "_links")]
            public AppExtensionLinks Links { get; protected set; }

            #endregion
        }

        /// <summary>
        /// User record mapped to WUser by both Convert overloads.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Data Contract")]
        [DataContract]
        public class UserDetails
        {
            #region Operation

            [DataMember(Name = "database")]
            public string Database { get; protected set; }

            [DataMember(Name = "distinguished_name")]
            public string DistinguishedName { get; protected set; }

            [DataMember(Name = "email")]
            public string Email { get; protected set; }

            [DataMember(Name = "full_name")]
            public string FullName { get; protected set; }

            [DataMember(Name = "id")]
            public string Id { get; protected set; }

            [DataMember(Name = "is_external")]
            public bool IsExternal { get; protected set; }

            /// <summary>
            /// A bool from the JSON that neither user Convert overload copies.
            /// </summary>
            [DataMember(Name = "login")]
            public bool Login { get; protected set; }

            [DataMember(Name = "preferred_database")]
            public string PreferredDatabase { get; protected set; }

            [DataMember(Name = "sync_id")]
            public string SyncId { get; protected set; }

            [DataMember(Name = "user_domain")]
            public string UserDomain { get; protected set; }

            [DataMember(Name = "user_nos")]
            public int UserNos { get; protected set; }

            [DataMember(Name = "location")]
            public string Location { get; protected set; }

            [DataMember(Name = "phone")]
            public string Phone { get; protected set; }

            [DataMember(Name = "user_id")]
            public string UserId { get; protected set; }

            #endregion
        }

        /// <summary>
        /// Holds only the client application ID from the reply.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Data Contract")]
        [DataContract]
        public class RegisteredAppExtension
        {
            #region Operation

            [DataMember(Name = "client_app_id")]
            public string ClientAppId { get; protected set; }

            #endregion
        }

        /// <summary>
        /// One history entry of a document. Pages printed is kept as a string, while activity code
        /// and duration are integers.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Data Contract")]
        [DataContract]
        public class DocHistory
        {
            #region Operation

            [DataMember(Name = "activity_code")]
            public int ActivityCode { get; protected set; }

            [DataMember(Name = "application_name")]
            public string ApplicationName { get; protected set; }

            [DataMember(Name = "comments")]
            public string Comments { get; protected set; }

            [DataMember(Name = "duration")]
            public int Duration { get; protected set; }

            [DataMember(Name = "pages_printed")]
            public string PagesPrinted { get; protected set; }

            [DataMember(Name = "user")]
            public string User { get; protected set; }

            [DataMember(Name = "location")]
            public string Location { get; protected set; }

            #endregion
        }
    }
}
