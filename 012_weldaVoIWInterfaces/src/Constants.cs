/*
 * Defines the fixed numeric codes, as enums, that name profile, search, version-history and custom
 * attributes, client and operation kinds, request and mapping states, access rights, security
 * settings and object types. Sixteen of the eighteen enums carry ComVisibleAttribute(true), so COM
 * callers see the same names and numbers. Many members are aliases that share a value with a base
 * member, so several naming schemes resolve to one code. The enums hold no state and need no call
 * order, but their numbers are fixed values: the same concept, such as Custom1, has a different
 * number in each enum, so values must be mapped by name and not cast from one enum to another.
 * Only WSRecentDocumentTypes and WSTypes are bit flags meant to be combined.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    #region WCustomAttributType
    /// <summary>
    /// Values run 1 to 12, then 29 and 30; 0 and 13 to 28 have no member. So
    /// default(WCustomAttributType) is 0, prints as "0", and Enum.IsDefined returns false for it.
    /// Casting to WSProfileAttributeID does not line up: iwCustom1 (1) becomes imProfileDocNum (1),
    /// while imProfileCustomN is N + 24, so iwCustom29 corresponds to imProfileCustom29 (53).
    /// </summary>
    [ComVisibleAttribute(true)]
    public enum WCustomAttributType
    {
        iwCustom1 = 1,
        iwCustom2 = 2,
        iwCustom3 = 3,
        iwCustom4 = 4,
        iwCustom5 = 5,
        iwCustom6 = 6,
	    iwCustom7 = 7,
	    iwCustom8 = 8,
	    iwCustom9 = 9,
	    iwCustom10 = 10,
	    iwCustom11 = 11, 
	    iwCustom12 = 12,
        iwCustom29 = 29,
        iwCustom30 = 30,
        /// <summary>
        /// Each CUSTOMn alias takes its value from iwCustomn, so changing a base value moves its
        /// alias with it. For a shared value, Enum.ToString may return either name.
        /// </summary>
        CUSTOM1 = iwCustom1, CUSTOM2 = iwCustom2, CUSTOM3 = iwCustom3, CUSTOM4 = iwCustom4, CUSTOM5 = iwCustom5, CUSTOM6 = iwCustom6,
        CUSTOM7 = iwCustom7, CUSTOM8 = iwCustom8, CUSTOM9 = iwCustom9, CUSTOM10 = iwCustom10, CUSTOM11 = iwCustom11, CUSTOM12 = iwCustom12,
        CUSTOM29 = iwCustom29, CUSTOM30 = iwCustom30,
    } ;
    #endregion

    #region WEMClientType
    /// <summary>
    /// Values 0 to 9 are explicit, and 0 is also the default of an unset field.
    /// </summary>
    [ComVisibleAttribute(true)]
    public enum WEMClientType
    {
        ClientUnknown = 0,
        ClientBlackberry = 1,
        ClientWindowsMobile = 2,
        ClientMSOutlook = 3,
        ClientLotusNotes = 4,
        ClientGroupWise = 5,
        ClientMobilityServer = 6,
        ClientWeb = 7,
        ClientIPhone = 8,
        ClientCommunicationServer = 9,
        /// <summary>
        /// This alias equals ClientUnknown, so a switch over WEMClientType cannot list both names
        /// as case labels, because the compiler rejects the duplicate label.
        /// </summary>
        EM_CLIENT_TYPE_UNKNWON = ClientUnknown
    }
    #endregion

    #region WEMFilingRequestType
    /// <summary>
    /// Three codes, 0 to 2; the alias below shares 0 with FilingRequestUnknown.
    /// </summary>
    [ComVisibleAttribute(true)]
    public enum WEMFilingRequestType
    {
        FilingRequestUnknown = 0,
        FilingRequestFile = 1,
        FilingRequestFolder = 2,
        EM_CLIENT_REQUEST_TYPE_UNKNOWN = FilingRequestUnknown
    }
    #endregion

    #region WEMFolderMappingStatus
    /// <summary>
    /// Every named status except EMMappingUnknown is negative, from -1 down to -3, and 0 is the
    /// default. Positive values have no name in this enum.
    /// </summary>
    [ComVisibleAttribute(true)]
    public enum WEMFolderMappingStatus
    {
        EMMappingFailed = -3,
        EMMappingSucceeded = -2,
        EMMappingInitialized = -1,
        EMMappingUnknown = 0
    }
    #endregion

    #region WEMOperation
    /// <summary>
    /// Codes 0 to 6 are consecutive and explicit, and OperationUnknown (0) is what an unset field
    /// holds.
    /// </summary>
    [ComVisibleAttribute(true)]
    public enum WEMOperation
    {
        OperationUnknown = 0,
        OperationCopy = 1,
        OperationMove = 2,
        OperationMarkFiled = 3,
        OperationMarkFilingError = 4,
        OperationDirty = 5,
        EM_OP_FILE_OR_PROFILE = 6
    }
    #endregion

    #region WEMRequestStatus
    /// <summary>
    /// As with folder mapping, the named request states are negative, from -1 down to -9, and 0
    /// means unknown. A test such as status &lt; 0 therefore selects every named state except
    /// EMRequestUnknown.
    /// </summary>
    [ComVisibleAttribute(true)]
    public enum WEMRequestStatus
    {
        EMRequestServerCanceled = -9,
        EMRequestExceededMaxRetries = -8,
        EMRequestErrorRetry = -7,
        EMRequestFailure = -6,
        EMRequestDeleted = -5,
        EMRequestDeleting = -4,
        EMRequestComplete = -3,
        EMRequestProcessing = -2,
        EMRequestSubmitted = -1,
        EMRequestUnknown = 0
    }
    #endregion

    #region WFolderSearchAttributeID
    /// <summary>
    /// No member has an explicit value, so numbering starts at 0 in declaration order: imAnywhere
    /// 0, imEmail 3, imName 5, imType 9. Inserting or reordering a member renumbers every member
    /// after it for COM callers. Same-named members of WWorkspaceSearchAttributeID have other
    /// numbers, for example imName is 35 there.
    /// </summary>
    [ComVisibleAttribute(true)]
    public enum WFolderSearchAttributeID
    {
        imAnywhere,
        imCustom1,
        imCustom2, 
        imEmail,
        imLimit,
        imName,
        imOffset,
        imSubtype,
        imTotal,
        imType
    }
    #endregion

    #region WSAccessRights
    /// <summary>
    /// This is not a Flags enum, so 0 to 4 are distinct codes and not bits. The names on the next
    /// lines are aliases of none and read.
    /// </summary>
    [ComVisibleAttribute(true)]
    public enum WSAccessRights
    {
        none = 0,
        read = 1,
        read_write = 2,
        full_access = 3,
        /// <summary>
        /// NoRights, WSACC_NONE, None and none are all 0. Enum.Parse with ignoreCase may match
        /// either None or none, and both give the same value.
        /// </summary>
        NoRights = none, WSACC_NONE = none, None = none,
        EFFECTIVERIGHTS_READ = read, WSAccess_Read = read, _view = read,
        /// <summary>
        /// The explicit 4 matters here. Without it the member would take the previous member's
        /// value plus one; _view is read (1), so it would become 2 and collide with read_write.
        /// </summary>
        WSAccess_List = 4,
    } 
    #endregion

    #region WSFilingTypes
    /// <summary>
    /// Unknown is -1 and the later members count up from it: MappedFolder 0, Inbox 1, SendAndFile
    /// 2, Interactive 3, Local 4. So default(WSFilingTypes) is MappedFolder, not Unknown, and a
    /// field that must start undefined has to be set to Unknown explicitly.
    /// </summary>
    [ComVisibleAttribute(true)]
    public enum WSFilingTypes
    {
        Unknown = -1,       // Object is undefined
        MappedFolder,       // Mapped folder: check in/save, pop up search (drop) dialog
        Inbox,              // Email inbox: Extract the email & attachs from email, file individully
        SendAndFile,        // Send and File: Activate Send Dialog, and user performs file operation when send succeeds
        Interactive,        // Interactive mode: Ask user, filing is ambiguous
        Local               // Local Save Types
    } 
    #endregion

    #region WSProfileAttributeID
    /// <summary>
    /// Every base member has an explicit value. The unused ranges are 55 to 59, 86 to 88, 90 to 95,
    /// 132 to 199, 204 and 217 to 300. Codes here differ from the same-named fields in
    /// WVersionHistoryAttributeID and WCustomAttributType.
    /// </summary>
    [ComVisibleAttribute(true)]
    public enum WSProfileAttributeID
    {
        imProfileDatabase = 0,
        imProfileDocNum = 1,
        imProfileVersion = 2 ,
        imProfileDescription = 3,
        imProfileName = 4,
        imProfileAuthor = 5,
        imProfileOperator = 6,
        imProfileType = 7,
        imProfileClass = 8,
        imProfileSubClass = 9,
        imProfileEditDate = 10,
        imProfileCreateDate = 11,
        imProfileRetainDays = 12,
        imProfileSize = 13,
        imProfileIndexable = 14,
        imProfileIsRelated = 15,
        imProfileLocation = 16,
        imProfileDefaultSecurity = 17,
        imProfileLastUser = 18,
        imProfileInUseBy = 19,
        imProfileNetNode = 20,
        imProfileInUse = 21,
        imProfileCheckedOut = 22,
        imProfileArchived = 23,
        imProfileComment = 24,
        /// <summary>
        /// Custom 1 to 30 occupy 25 to 54 without gaps, each N + 24; for example imProfileCustom12
        /// is 36. imProfileCustom31 does not continue the run and sits at 96.
        /// </summary>
        imProfileCustom1 = 25,
        imProfileCustom2 = 26,
        imProfileCustom3 = 27,
        imProfileCustom4 = 28,
        imProfileCustom5 = 29,
        imProfileCustom6 = 30,
        imProfileCustom7 = 31,
        imProfileCustom8 = 32,
        imProfileCustom9 = 33,
        imProfileCustom10 = 34,
        imProfileCustom11 = 35,
        imProfileCustom12 = 36,
        imProfileCustom13 = 37,
        imProfileCustom14 = 38,
        imProfileCustom15 = 39,
        imProfileCustom16 = 40,
        imProfileCustom17 = 41,
        imProfileCustom18 = 42,
        imProfileCustom19 = 43,
        imProfileCustom20 = 44,
        imProfileCustom21 = 45,
        imProfileCustom22 = 46,
        imProfileCustom23 = 47,
        imProfileCustom24 = 48,
        imProfileCustom25 = 49,
        imProfileCustom26 = 50,
        imProfileCustom27 = 51,
        imProfileCustom28 = 52,
        imProfileCustom29 = 53,
        imProfileCustom30 = 54,
        /// <summary>
        /// Description members exist only for customs 1 to 12, 29 and 30, the same set as
        /// WCustomAttributType. Customs 1 to 12 map to 60 to 71 (N + 59), then 29 maps to 72 and 30
        /// to 73.
        /// </summary>
        imProfileCustom1Description = 60,
        imProfileCustom2Description = 61,
        imProfileCustom3Description = 62,
        imProfileCustom4Description = 63,
        imProfileCustom5Description = 64,
        imProfileCustom6Description = 65,
        imProfileCustom7Description = 66,
        imProfileCustom8Description = 67,
        imProfileCustom9Description = 68,
        imProfileCustom10Description = 69,
        imProfileCustom11Description = 70,
        imProfileCustom12Description = 71,
        imProfileCustom29Description = 72,
        imProfileCustom30Description = 73,
        imProfileAuthorDescription = 74,
        imProfileOperatorDescription = 75,
        imProfileTypeDescription = 76,
        imProfileClassDescription = 77,
        imProfileSubClassDescription = 78,
        imProfileLastUserDescription = 79,
        imProfileInUseByDescription = 80,
        imProfileEditTime = 81,
        imProfileExtension = 82,
        imProfileFullText = 83,
        imProfileSubType = 84,
        imProfileEditProfileTime = 85,
        imProfileContainerID = 89,
        imProfileCustom31 = 96,
        imProfileMarkedForArchive = 97,
        imProfileEchoEnabled = 98,
        imProfileAccessTime = 99,
        imProfileMessageUniqueID = 100,
        imProfileIsExternal = 101,
        imProfileHasAttachment = 102,
        imProfileExternalAsNormal = 103,
        imProfileProjectItemSID = 104,
        imProfileProjectItemParentSID = 105,
        imProfileCheckoutPath = 106,
        imProfileCheckoutDueDate = 107,
        imProfileCheckoutComments = 108,
        imProfileCheckoutWhen = 109,
        imProfileQuickRetrieve = 110,
        imProfileFrozen = 111,
        imProfileDeclareDate = 112,
        imProfileFileCreateDate = 113,
        imProfileFileModifyDate = 114,
        imProfileSystemCreateDate = 115,
        imProfileSystemModifyDate = 116,
        imProfileRestorable = 117,
        imProfileHipaaCompliant = 118,
        imProfileFtLanguageId = 119,

        // New attributes introduced for LinkSite server integration
        imProfileLSDocURL = 120,                // LinkSite document URL
        imProfileIsLinkSiteDoc = 121,           // Is a LinkSite Document
        imProfileLSDocSource = 122,             // document source LinkSite or Weldavo
        imProfileLSWSDocSource = 123,           // LinkSite workspace source
        imProfileDeclared = 124,                // Is the document declared or not

        /// <summary>
        /// Although declared among the 120s, this member is 200; its place in the list has no
        /// effect because the values are explicit. If imProfileOwner lost its explicit 125, it
        /// would become 201 and clash with imProfileFileTarget.
        /// </summary>
        imProfileEmailSendTime = 200,
        imProfileOwner = 125,

        // Attributes supported in IW9
        imProfileOwnerDescription = 126,
        imProfileEmail = 127,
        imProfileInheritedDefaultSecurity = 128,

        // Checked out location
        imProfileCheckoutLocation = 129,

        // Workspace attributes
        imProfileWorkspaceID = 130,
        imProfileWorkspaceName = 131,

        // weldaVo Work 10.2
        imProfileFileTarget             	= 201,
        imProfileEmailReceivedDate      	= 202,

        // weldaVo Work 10.4
        imProfileScope						= 203,

        //weldaVo Work 10.7
        imProfileActivities                 = 205,
        imProfileSender                     = 206,
        imProfileFavoriteTypes              = 207,

        // Email attribute support to speed up search
        imProfileEmailFrom                  = 208,
        imProfileEmailTo                    = 209,
        imProfileEmailCc                    = 210,
        imProfileEmailBcc                   = 211,
        imProfileRecipient                  = 212,

        // Email display name
        imProfileAlias                      = 213,
        // Folder specific profile attributes
        imProfileHasSubfolders              = 214,
        imProfileHasDocuments               = 215,
        /// <summary>
        /// imProfileLockType (216) is the highest base code before the alias block; the next
        /// explicit base codes start at 301.
        /// </summary>
        imProfileLockType = 216,
        /// <summary>
        /// From here to the block of explicit values starting at 301, each member is defined by
        /// another member's name and shares its number. For example Author, AUTHOR, WSP_DOC_AUTHOR,
        /// WSProfile_Author and WS_ATTR_CREATEDBYUSERNUM are all 5. Enum.GetValues returns such
        /// values repeatedly, and Enum.ToString may return any of the names.
        /// </summary>
        ATTR_ID_CHECKED_OUT_BY_DESCRIPTION = imProfileInUseByDescription,
        AUTHOR = imProfileAuthor,
        ActivityDate = imProfileActivities,
        Author = imProfileAuthor,
        AuthorDescription = imProfileAuthorDescription,
        CHECKEDOUT = imProfileCheckedOut,
        CHECKOUTLOCATION = imProfileCheckoutLocation,
        CLASS = imProfileClass,
        COMMENTS = imProfileComment,
        CREATEDATE = imProfileCreateDate,
        CUSTOM1 = imProfileCustom1,
        CUSTOM10 = imProfileCustom10,
        CUSTOM11 = imProfileCustom11,
        CUSTOM12 = imProfileCustom12,
        CUSTOM13 = imProfileCustom13,
        CUSTOM14 = imProfileCustom14,
        CUSTOM15 = imProfileCustom15,
        CUSTOM16 = imProfileCustom16,
        CUSTOM17 = imProfileCustom17,
        CUSTOM18 = imProfileCustom18,
        CUSTOM19 = imProfileCustom19,
        CUSTOM2 = imProfileCustom2,
        CUSTOM20 = imProfileCustom20,
        CUSTOM21 = imProfileCustom21,
        CUSTOM22 = imProfileCustom22,
        CUSTOM23 = imProfileCustom23,
        CUSTOM24 = imProfileCustom24,
        CUSTOM25 = imProfileCustom25,
        CUSTOM26 = imProfileCustom26,
        CUSTOM27 = imProfileCustom27,
        CUSTOM28 = imProfileCustom28,
        CUSTOM29 = imProfileCustom29,
        CUSTOM3 = imProfileCustom3,
        CUSTOM30 = imProfileCustom30,
        CUSTOM4 = imProfileCustom4,
        CUSTOM5 = imProfileCustom5,
        CUSTOM6 = imProfileCustom6,
        CUSTOM7 = imProfileCustom7,
        CUSTOM8 = imProfileCustom8,
        CUSTOM9 = imProfileCustom9,
        /// <summary>
        /// Class and CLASS are distinct identifiers sharing 8, as Size and SIZE share 13. A
        /// case-insensitive parse yields the same value for either.
        /// </summary>
        Class = imProfileClass,
        ClassDescription = imProfileClassDescription,
        CreateDate = imProfileCreateDate,
        Custom1 = imProfileCustom1,
        Custom1Description = imProfileCustom1Description,
        Custom2 = imProfileCustom2,
        Custom3 = imProfileCustom3,
        Custom30 = imProfileCustom30,
        DEFAULTSECURITY = imProfileDefaultSecurity,
        DESCRIPTION = imProfileDescription,
        DOCNUMBER = imProfileDocNum,
        Database = imProfileDatabase,
        DefaultSecurity = imProfileDefaultSecurity,
        Description = imProfileDescription,
        DocNumber = imProfileDocNum,
        EDITDATE = imProfileEditDate,
        EditDate = imProfileEditDate,
        EditProfileDate = imProfileEditProfileTime,
        FileCreateDate = imProfileFileCreateDate,
        FileEditDate = imProfileFileModifyDate,
        HasAttachment = imProfileHasAttachment,
        ISARCHIVED = imProfileArchived,
        ISDECLARED = imProfileDeclared,
        InUseBy = imProfileInUseBy,
        Indexable = imProfileIndexable,
        IsCheckedOut = imProfileCheckedOut,
        IsExternal = imProfileIsExternal,
        IsExternalAsNormal = imProfileExternalAsNormal,
        IsHiPaa = imProfileHipaaCompliant,
        IsInUse = imProfileInUse,
        LASTUSER = imProfileLastUser,
        LastUser = imProfileLastUser,
        Location = imProfileLocation,
        NAME = imProfileName,
        Name = imProfileName,
        OPERATOR = imProfileOperator,
        OWNER = imProfileOwner,
        Operator = imProfileOperator,
        OperatorDescription = imProfileOperatorDescription,
        RELATEDDOCUMENTS = imProfileIsRelated,
        RetainDays = imProfileRetainDays,
        SIZE = imProfileSize,
        SUBCLASS = imProfileSubClass,
        Size = imProfileSize,
        SubClass = imProfileSubClass,
        SubClassDescription = imProfileSubClassDescription,
        SubType = imProfileSubType,
        TYPE = imProfileType,
        Type = imProfileType,
        TypeDescription = imProfileTypeDescription,
        VERSION = imProfileVersion,
        Version = imProfileVersion,
        WSPROFILEATTRIBUTE_ID_DESCRIPTION = imProfileDescription,
        WSPROFILEATTRIBUTE_ID_SIZE = imProfileSize,
        WSPROFILEATTRIBUTE_ID_TYPE = imProfileType,
        WSP_DOC_ACTIVITY_DATE = imProfileActivities,
        WSP_DOC_AUTHOR = imProfileAuthor,
        WSP_DOC_AUTHOR_NAME = imProfileAuthorDescription,
        WSP_DOC_CHECKOUT_COMMENTS = imProfileCheckoutComments,
        WSP_DOC_CHECKOUT_DUE_DATE = imProfileCheckoutDueDate,
        WSP_DOC_CHECKOUT_PATH = imProfileCheckoutPath,
        WSP_DOC_CHECKOUT_WHEN = imProfileCheckoutWhen,
        WSP_DOC_CLASS_ID = imProfileClass,
        WSP_DOC_CLASS_NAME = imProfileClassDescription,
        WSP_DOC_COMMENT = imProfileComment,
        WSP_DOC_CREATE_DATE = imProfileCreateDate,
        /// <summary>
        /// WSP_DOC_CUSTOM_nn_NAME aliases exist only where a Description base member exists (01 to
        /// 12, 29, 30). Customs 13 to 28 and 31 have only value aliases.
        /// </summary>
        WSP_DOC_CUSTOM_01 = imProfileCustom1,
        WSP_DOC_CUSTOM_01_NAME = imProfileCustom1Description,
        WSP_DOC_CUSTOM_02 = imProfileCustom2,
        WSP_DOC_CUSTOM_02_NAME = imProfileCustom2Description,
        WSP_DOC_CUSTOM_03 = imProfileCustom3,
        WSP_DOC_CUSTOM_03_NAME = imProfileCustom3Description,
        WSP_DOC_CUSTOM_04 = imProfileCustom4,
        WSP_DOC_CUSTOM_04_NAME = imProfileCustom4Description,
        WSP_DOC_CUSTOM_05 = imProfileCustom5,
        WSP_DOC_CUSTOM_05_NAME = imProfileCustom5Description,
        WSP_DOC_CUSTOM_06 = imProfileCustom6,
        WSP_DOC_CUSTOM_06_NAME = imProfileCustom6Description,
        WSP_DOC_CUSTOM_07 = imProfileCustom7,
        WSP_DOC_CUSTOM_07_NAME = imProfileCustom7Description,
        WSP_DOC_CUSTOM_08 = imProfileCustom8,
        WSP_DOC_CUSTOM_08_NAME = imProfileCustom8Description,
        WSP_DOC_CUSTOM_09 = imProfileCustom9,
        WSP_DOC_CUSTOM_09_NAME = imProfileCustom9Description,
        WSP_DOC_CUSTOM_10 = imProfileCustom10,
        WSP_DOC_CUSTOM_10_NAME = imProfileCustom10Description,
        WSP_DOC_CUSTOM_11 = imProfileCustom11,
        WSP_DOC_CUSTOM_11_NAME = imProfileCustom11Description,
        WSP_DOC_CUSTOM_12 = imProfileCustom12,
        WSP_DOC_CUSTOM_12_NAME = imProfileCustom12Description,
        WSP_DOC_CUSTOM_13 = imProfileCustom13,
        WSP_DOC_CUSTOM_14 = imProfileCustom14,
        WSP_DOC_CUSTOM_15 = imProfileCustom15,
        WSP_DOC_CUSTOM_16 = imProfileCustom16,
        WSP_DOC_CUSTOM_17 = imProfileCustom17,
        WSP_DOC_CUSTOM_18 = imProfileCustom18,
        WSP_DOC_CUSTOM_19 = imProfileCustom19,
        WSP_DOC_CUSTOM_20 = imProfileCustom20,
        WSP_DOC_CUSTOM_21 = imProfileCustom21,
        WSP_DOC_CUSTOM_22 = imProfileCustom22,
        WSP_DOC_CUSTOM_23 = imProfileCustom23,
        WSP_DOC_CUSTOM_24 = imProfileCustom24,
        WSP_DOC_CUSTOM_25 = imProfileCustom25,
        WSP_DOC_CUSTOM_26 = imProfileCustom26,
        WSP_DOC_CUSTOM_27 = imProfileCustom27,
        WSP_DOC_CUSTOM_28 = imProfileCustom28,
        WSP_DOC_CUSTOM_29 = imProfileCustom29,
        WSP_DOC_CUSTOM_29_NAME = imProfileCustom29Description,
        WSP_DOC_CUSTOM_30 = imProfileCustom30,
        WSP_DOC_CUSTOM_30_NAME = imProfileCustom30Description,
        WSP_DOC_CUSTOM_31 = imProfileCustom31,
        WSP_DOC_DATABASE = imProfileDatabase,
        WSP_DOC_DECLARED_DATE = imProfileDeclareDate,
        WSP_DOC_DEFAULT_SECURITY = imProfileDefaultSecurity,
        WSP_DOC_DESCRIPTION = imProfileDescription,
        WSP_DOC_DOCNUM = imProfileDocNum,
        WSP_DOC_ECHOENABLED = imProfileEchoEnabled,
        WSP_DOC_EDIT_DATE = imProfileEditDate,
        WSP_DOC_EDIT_PROFILE_DATE = imProfileEditProfileTime,
        WSP_DOC_EDIT_TIME = imProfileEditTime,
        WSP_DOC_EXTENSION = imProfileExtension,
        WSP_DOC_FILE_CREATE_DATE = imProfileFileCreateDate,
        WSP_DOC_FILE_MODIFY_DATE = imProfileFileModifyDate,
        WSP_DOC_FT_LANGUAGE_ID = imProfileFtLanguageId,
        WSP_DOC_FULLTEXT = imProfileFullText,
        WSP_DOC_HAS_DOCUMENTS = imProfileHasDocuments,
        WSP_DOC_HAS_SUBFOLDERS = imProfileHasSubfolders,
        WSP_DOC_INDEXABLE = imProfileIndexable,
        WSP_DOC_IN_USE_BY = imProfileInUseBy,
        WSP_DOC_IN_USE_BY_NAME = imProfileInUseByDescription,
        WSP_DOC_IS_ARCHIVED = imProfileArchived,
        WSP_DOC_IS_CHECKED_OUT = imProfileCheckedOut,
        WSP_DOC_IS_EXTERNAL = imProfileIsExternal,
        WSP_DOC_IS_EXTERNAL_AS_NORMAL = imProfileExternalAsNormal,
        WSP_DOC_IS_HIPAA = imProfileHipaaCompliant,
        WSP_DOC_IS_IN_USE = imProfileInUse,
        WSP_DOC_IS_RELATED = imProfileIsRelated,
        WSP_DOC_IS_RESTORABLE = imProfileRestorable,
        WSP_DOC_LAST_USER = imProfileLastUser,
        WSP_DOC_LAST_USER_NAME = imProfileLastUserDescription,
        WSP_DOC_LOCATION = imProfileLocation,
        WSP_DOC_MARKEDFORARCHIVE = imProfileMarkedForArchive,
        WSP_DOC_MSGID = imProfileMessageUniqueID,
        WSP_DOC_NAME = imProfileName,
        WSP_DOC_NETNODE = imProfileNetNode,
        WSP_DOC_OPERATOR = imProfileOperator,
        WSP_DOC_OPERATOR_NAME = imProfileOperatorDescription,
        WSP_DOC_OWNER = imProfileOwner,
        WSP_DOC_OWNER_NAME = imProfileOwnerDescription,
        WSP_DOC_PARENT_CONTAINER_ID = imProfileContainerID,
        WSP_DOC_PROFILEFROZEN = imProfileFrozen,
        WSP_DOC_PROJECTITEMPARENTSID = imProfileProjectItemParentSID,
        WSP_DOC_PROJECTITEMSID = imProfileProjectItemSID,
        WSP_DOC_QUICK_RETRIEVE = imProfileQuickRetrieve,
        WSP_DOC_RETAIN_DAYS = imProfileRetainDays,
        WSP_DOC_SIZE = imProfileSize,
        WSP_DOC_SUBCLASS_ID = imProfileSubClass,
        WSP_DOC_SUBCLASS_NAME = imProfileSubClassDescription,
        WSP_DOC_SUBTYPE = imProfileSubType,
        WSP_DOC_SYS_CREATE_DATE = imProfileSystemCreateDate,
        WSP_DOC_SYS_MODIFY_DATE = imProfileSystemModifyDate,
        WSP_DOC_TYPE_ID = imProfileType,
        WSP_DOC_TYPE_NAME = imProfileTypeDescription,
        WSP_DOC_VERSION = imProfileVersion,
        WSP_EMAIL_BCC = imProfileEmailBcc,
        WSP_EMAIL_CC = imProfileEmailCc,
        WSP_EMAIL_FROM = imProfileEmailFrom,
        WSP_EMAIL_RECEIVED_DATE = imProfileEmailReceivedDate,
        WSP_EMAIL_SENT_DATE = imProfileEmailSendTime,
        WSP_EMAIL_TO = imProfileEmailTo,
        WSP_LS_ISLINKSITE = imProfileIsLinkSiteDoc,
        WSP_LS_SOURCE = imProfileLSDocSource,
        WSP_LS_URL = imProfileLSDocURL,
        WSP_LS_WS_SOURCE = imProfileLSWSDocSource,
        WSP_WORK_EMAIL = imProfileEmail,
        WSP_WORK_INHERIT_SECURITY = imProfileInheritedDefaultSecurity,
        WSP_WORK_LOCATION = imProfileLocation,
        WSProfile_ActivityDate = imProfileActivities,
        WSProfile_Author = imProfileAuthor,
        WSProfile_AuthorDescription = imProfileAuthorDescription,
        WSProfile_Class = imProfileClass,
        WSProfile_ClassDescription = imProfileClassDescription,
        WSProfile_CustDescr1 = imProfileCustom1Description,
        WSProfile_CustDescr10 = imProfileCustom10Description,
        WSProfile_CustDescr11 = imProfileCustom11Description,
        WSProfile_CustDescr12 = imProfileCustom12Description,
        WSProfile_CustDescr2 = imProfileCustom2Description,
        WSProfile_CustDescr29 = imProfileCustom29Description,
        WSProfile_CustDescr3 = imProfileCustom3Description,
        WSProfile_CustDescr30 = imProfileCustom30Description,
        WSProfile_CustDescr4 = imProfileCustom4Description,
        WSProfile_CustDescr5 = imProfileCustom5Description,
        WSProfile_CustDescr6 = imProfileCustom6Description,
        WSProfile_CustDescr7 = imProfileCustom7Description,
        WSProfile_CustDescr8 = imProfileCustom8Description,
        WSProfile_CustDescr9 = imProfileCustom9Description,
        WSProfile_Custom1 = imProfileCustom1,
        WSProfile_Custom10 = imProfileCustom10,
        WSProfile_Custom11 = imProfileCustom11,
        WSProfile_Custom12 = imProfileCustom12,
        WSProfile_Custom13 = imProfileCustom13,
        WSProfile_Custom14 = imProfileCustom14,
        WSProfile_Custom15 = imProfileCustom15,
        WSProfile_Custom16 = imProfileCustom16,
        WSProfile_Custom17 = imProfileCustom17,
        WSProfile_Custom18 = imProfileCustom18,
        WSProfile_Custom19 = imProfileCustom19,
        WSProfile_Custom2 = imProfileCustom2,
        WSProfile_Custom20 = imProfileCustom20,
        WSProfile_Custom21 = imProfileCustom21,
        WSProfile_Custom22 = imProfileCustom22,
        WSProfile_Custom23 = imProfileCustom23,
        WSProfile_Custom24 = imProfileCustom24,
        WSProfile_Custom25 = imProfileCustom25,
        WSProfile_Custom26 = imProfileCustom26,
        WSProfile_Custom27 = imProfileCustom27,
        WSProfile_Custom28 = imProfileCustom28,
        WSProfile_Custom29 = imProfileCustom29,
        WSProfile_Custom3 = imProfileCustom3,
        WSProfile_Custom30 = imProfileCustom30,
        WSProfile_Custom31 = imProfileCustom31,
        WSProfile_Custom4 = imProfileCustom4,
        WSProfile_Custom5 = imProfileCustom5,
        WSProfile_Custom6 = imProfileCustom6,
        WSProfile_Custom7 = imProfileCustom7,
        WSProfile_Custom8 = imProfileCustom8,
        WSProfile_Custom9 = imProfileCustom9,
        WSProfile_Database = imProfileDatabase,
        WSProfile_DefaultSecurity = imProfileDefaultSecurity,
        WSProfile_Description = imProfileDescription,
        WSProfile_EditDate = imProfileEditDate,
        WSProfile_Email = imProfileEmail,
        WSProfile_InheritedDefaultSecurity = imProfileInheritedDefaultSecurity,
        WSProfile_IsExternalAsNormal = imProfileExternalAsNormal,
        WSProfile_Name = imProfileName,
        WSProfile_SubType = imProfileSubType,
        WSProfile_Subclass = imProfileSubClass,
        WSProfile_SubclassDescription = imProfileSubClassDescription,
        /// <summary>
        /// The WS_ATTR_ names point at the same base codes as the other schemes. For example
        /// WS_ATTR_EDITEDBYUSERNUM is imProfileLastUser (18), and WS_ATTR_EMAIL_DATE is
        /// imProfileEmailSendTime (200).
        /// </summary>
        WS_ATTR_BCC = imProfileEmailBcc,
        WS_ATTR_CC = imProfileEmailCc,
        WS_ATTR_CHECKEDOUTUSERNUM = imProfileInUseBy,
        WS_ATTR_CREATEDBYUSERNUM = imProfileAuthor,
        WS_ATTR_DOCNUM = imProfileDocNum,
        WS_ATTR_DOCVERSION = imProfileVersion,
        WS_ATTR_EDITEDBYUSERNUM = imProfileLastUser,
        WS_ATTR_EMAIL_DATE = imProfileEmailSendTime,
        WS_ATTR_EMAIL_RECEIVED_DATE = imProfileEmailReceivedDate,
        WS_ATTR_FIFTEENTH_CUSTOM_DEFINED = imProfileCustom15,
        WS_ATTR_FIRST_CUSTOM_DEFINED = imProfileCustom1,
        WS_ATTR_FROM = imProfileEmailFrom,
        WS_ATTR_TO = imProfileEmailTo,
        WS_ATTR_WORKSPACE_ID = imProfileWorkspaceID,
        Custom14Description = imProfileCustom30Description,
        /// <summary>
        /// 301 to 310 are base values with no im-prefixed counterpart. They lie above every other
        /// code in this enum, so they cannot collide with 0 to 216.
        /// </summary>
        WHEREUSED = 301,
        WSP_DOC_ISHCUSTOM_WSID = 302,
        WSP_DOC_IS_CONTAINER = 303,
        WSP_DOC_IS_RECORD = 304,
        WSP_DOC_MANAGED_STATE = 305,
        WSP_DOC_PARENT_CONTAINER = 306,
        WS_ATTR_DELETEDBYUSERNUM = 307,
        WS_ATTR_LASTPICKEDNUM = 308,
        WS_ATTR_PROFILEDBYNUM = 309,
        WS_ATTR_RATINGREVIEWERNUM = 310,
    };
    #endregion

     #region WSSecurityType
    /// <summary>
    /// The members are separate explicit codes, 80, 86, 88 and 0, and are not combined as bits.
    /// imInherit is 0 and so is the default.
    /// </summary>
    [ComVisibleAttribute(true)]
    public enum WSecurityType
    {
        imPublic = 80,
        imView = 86,
        imPrivate = 88,
        imInherit = 0,
        PUBLIC = imPublic, WSECURITYTYPE_PUBLIC = imPublic,
        VIEW = imView, WSECURITYTYPE_VIEW = imView,
        PRIVATE = imPrivate, WSECURITYTYPE_PRIVATE = imPrivate,
        /// <summary>
        /// INHERIT and Inherited both alias imInherit (0), so an unset WSecurityType field reads as
        /// Inherited.
        /// </summary>
        INHERIT = imInherit, Inherited = imInherit,
    }
	#endregion
	
    #region WSSecurityPolicyTypes
    /// <summary>
    /// The Guid attribute fixes this type's identity in type libraries exported for COM; a
    /// different GUID makes it a different type to COM clients. Members count from 0: None 0,
    /// Restricted 1, OpenWithExclusions 2, and Unrestricted and WSSecurityPolicy_None both alias 0.
    /// </summary>
    [
        GuidAttribute("24C9B099-1BB9-4A0D-8FEF-3E1CA142B4AF"),
        ComVisibleAttribute(true)
    ]
    public enum WSecurityPolicyTypes
    {
        None,
        Restricted,
        OpenWithExclusions,
        WSSecurityPolicy_None = None, Unrestricted = None,
        WSSecurityPolicy_Restricted = Restricted,
        Exclusionary = OpenWithExclusions, WSSecurityPolicy_Exclusionary = OpenWithExclusions,
    }
    #endregion

	#region WWorkspaceSearchAttributeID
    /// <summary>
    /// After imAdditionalFields = 0 the members number upward in declaration order: imAnywhere 1,
    /// imCustom1 5, imCustom16 20, imDocumentNumber 23, imType 44. Inserting a member anywhere
    /// shifts all later codes.
    /// </summary>
    [ComVisibleAttribute(true)]
	public enum WWorkspaceSearchAttributeID
	{
		imAdditionalFields = 0,
		imAnywhere,
		imAuthor,
		imCheckedOut,
		imComments,
		imCustom1,
		imCustom2,
		imCustom3,
		imCustom4,
		imCustom5,
		imCustom6,
		imCustom7,
		imCustom8,
		imCustom9,
		imCustom10,
		imCustom11,
		imCustom12,
		imCustom13,
		imCustom14,
		imCustom15,
		imCustom16,
		/// <summary>
		/// imCustom29 directly follows imCustom16, so it is 21, and imCustom30 is 22. These codes
		/// line up with neither WCustomAttributType (29) nor WSProfileAttributeID (53).
		/// </summary>
		imCustom29,
		imCustom30,
		imDocumentNumber,
		imDocumentVersion,
		imEditDate,
		imEmailOnly,
		imExcludeEmails,
		imFileTarget,
		imHasAttachment,
		imInUse,
		imInUseBy,
		imLanguage,
		imLastUser,
		imLimit,
		imName,
		imOffset,
		imOperator,
		imOwner,
		imReceiveDate,
		imRecipient,
		imSender,
		imSubject,
		imTotal,
		imType
	}
	#endregion
	
	#region WSRecentDocumentTypes
    /// <summary>
    /// A Flags enum of single bits 1 to 64; for example edit | view | print is 35. all is 0 and
    /// carries no bit, so (value &amp; all) != 0 is never true and HasFlag(all) is always true. To
    /// detect all, compare the value with 0 directly.
    /// </summary>
    [Flags]
    [ComVisibleAttribute(true)]
	public enum WSRecentDocumentTypes 
        {
        all = 0, 
        edit =  1,
        view = 2,
        download = 4,
        email = 8,
        version = 16,
        print = 32,
        copy = 64
        }
    #endregion
		
	#region WSTypes
    /// <summary>
    /// Bits run from 1 to 2048, each a single power of two, and the aliases below reuse those bits.
    /// For example Folder | Document | Email is 14.
    /// </summary>
    [Flags]
    [ComVisibleAttribute(true)]
    public enum WSTypes
    {
       All = 0,
        Workspace = 1,
        Folder = 2,
        Document = 4,
        Email = 8,
        Tab = 16,
        DocumentSearchFolder = 32,
        Folder_Shortcut = 64,
        Document_Shortcut = 128,
        Client = 256,
        Workspace_Shortcut = 512,
        MyFavorites = 1024,
        weldaVoShare = 2048,
        /// <summary>
        /// All, WSType_None and WS_TYPE_UNDEFINED share 0, so an unset field, a "none" value and
        /// All cannot be told apart by value.
        /// </summary>
        WSType_None = All,
        WS_TYPE_UNDEFINED = All,
        WSType_Workspace = Workspace,
        WSTYPE_WORKSPACE = Workspace,
        WS_WORKSPACE_N_ROOM = Workspace,
        WSType_Folder = Folder,
        WSTYPE_FOLDER = Folder,
        wsoFilingFolder = Folder,
        DOCUMENT = Document,
        WSTYPE_DOCUMENT = Document,
        WS_TYPE_NORMAL = Document,
        EMAIL = Email,
        WS_EMAIL = Email,
        WS_TYPE_EMAIL = Email,
        WS_TAB = Tab,
        WSType_Category = Tab,
        WSType_SearchFolder = DocumentSearchFolder,
        WSType_FolderShortcut = Folder_Shortcut,
        WS_DOCUMENT_SHORTCUT = Document_Shortcut,
        WorkspaceShortcut = Workspace_Shortcut,
        WSType_WorkspaceShortcut = Workspace_Shortcut,
        /// <summary>
        /// This name is an alias of weldaVoShare (2048), the highest bit, not a separate shortcut
        /// bit.
        /// </summary>
        WSType_DigitalDeskShortcut = weldaVoShare,
    }
    #endregion

    #region WVersionHistoryAttributeID
    /// <summary>
    /// Explicit codes run 0 to 70 without gaps, but they differ from WSProfileAttributeID for the
    /// same field. For example imAuthor is 2 here and imProfileAuthor is 5; imCustom1 is 37 here
    /// and imProfileCustom1 is 25.
    /// </summary>
    [ComVisibleAttribute(true)]
    public enum WVersionHistoryAttributeID
    {
        imDescription = 0,
        imVersion = 1,
        imAuthor = 2,
        imAuthorDescription = 3,
        imName = 4,
        imOperator = 5,
        imOperatorDescription = 6,
        imType = 7,
        imTypeDescription = 8,
        imSubType = 9,
        imClass = 10,
        imClassDescription = 11,
        imSubClass = 12,
        imSubClassDescription = 13,
        imEditDate = 14,
        imCreateDate = 15,
        imEditProfileDate = 16,
        imRetainDays = 17,
        imSizeType = 18,
        imSizeWord = 19,
        imSizeLow = 20,
        imSizeHigh = 21,
        imIndexable = 22,
        imWorkspaceID = 23,
        imWorkspaceName = 24,
        imDefaultSecurity = 25,
        imLastUser = 26,
        imLastUserDescription = 27,
        imInUseBy = 28,
        imInUseByDescription = 29,
        imNetNode = 30,
        imInUse = 31,
        imCheckedOut = 32,
        imArchived = 33,
        imComment = 34,
        imNumberOfVersions = 35,
        imNumberOfAttachments = 36,
        /// <summary>
        /// imCustom1 sits at 37 among non-custom fields, and imCustom2 resumes at 44 after
        /// imDocumentNumber (43). So there is no single offset: customs 2 to 12 are N + 42, 29 is
        /// 55 and 30 is 56.
        /// </summary>
        imCustom1 = 37,
        imCheckoutPath = 38,
        imCheckoutDueDate = 39,
        imCheckoutComments = 40,
        imCheckoutWhen = 41,
        imLastVersion = 42,
        imDocumentNumber = 43,
        imCustom2 = 44,
        imCustom3 = 45,
        imCustom4 = 46,
        imCustom5 = 47,
        imCustom6 = 48,
        imCustom7 = 49,
        imCustom8 = 50,
        imCustom9 = 51,
        imCustom10 = 52,
        imCustom11 = 53,
        imCustom12 = 54,
        imCustom29 = 55,
        imCustom30 = 56,
        /// <summary>
        /// The Description codes 57 to 70 cover customs 1 to 12, 29 and 30 in order: N + 56 for 1
        /// to 12, then 69 for 29 and 70 for 30.
        /// </summary>
        imCustom1Description = 57,
        imCustom2Description = 58,
        imCustom3Description = 59,
        imCustom4Description = 60,
        imCustom5Description = 61,
        imCustom6Description = 62,
        imCustom7Description = 63,
        imCustom8Description = 64,
        imCustom9Description = 65,
        imCustom10Description = 66,
        imCustom11Description = 67,
        imCustom12Description = 68,
        imCustom29Description = 69,
        imCustom30Description = 70,
    }
    #endregion

    #region iwFormWstype
    /// <summary>
    /// This enum and iwWordCompareDestination are the only two without ComVisibleAttribute(true),
    /// so their COM exposure follows the assembly-level setting. Values count from 0: Custom1 0,
    /// Folder 1, Workspace 2. Folder is 1 here but 2 in WSTypes, so the two cannot be cast between.
    /// </summary>
    public enum iwFormWstype
    {
        Custom1 = 0,
        Folder,
        Workspace,
    };

    #endregion

    #region iwWordCompareDestination
    /// <summary>
    /// Values count from 0: Original 0, which is also the default, Revised 1, New 2.
    /// </summary>
    public enum iwWordCompareDestination
    {
        Original = 0,
        Revised,
        New,
    };
    #endregion
}
