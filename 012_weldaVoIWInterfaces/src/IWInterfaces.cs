/*
 * Declares the contracts for OLE links, option sets, REST service agents and server selection.
 * None of the members has a body, so every behavior comes from the classes that implement them.
 * Interfaces marked ComVisible with a Guid keep a fixed COM identity, so COM clients bind to that
 * Guid rather than to the .NET name. IWRestAgency and IWServerMgr act as hubs: the first hands out
 * one agent per area through get-only properties, and the second returns IWWeldaVoServer instances
 * and the drive agent. Several collections derive from IEnumerable or IEnumerable<T>, so callers
 * can use foreach as well as the index and name lookups.
 */
namespace weldaVo.IWInterfaces
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    /// <summary>
    /// The Guid is the COM interface ID. COM clients bind by that ID and by member slot order, so
    /// changing the Guid, or inserting or reordering members, breaks COM callers that were built
    /// against the current layout.
    /// </summary>
    [Guid("FB16146E-8E17-4579-A0EF-AB5ACA0FE459"), ComVisible(true)]
    public interface IWOleLinkHandler
    {
        /// <summary>
        /// The source is passed as an IWDocument here, while AddLocalLink below takes a plain path
        /// string. Both return only a bool, so a caller learns success or failure and nothing more.
        /// </summary>
        bool AddOleLink(IWDocument wLinkSourceFile, bool displayAsIcon);

        bool AddLocalLink(string linkSourceFile, bool displayAsIcon);

        /// <summary>
        /// Both the link object and a separate linkId string are passed, so one IWOleLink can be
        /// addressed at the level of a single instance id.
        /// </summary>
        bool BreakOleLink(IWOleLink oleLink, string linkId);

        bool SelOleLinkObject(IWOleLink oleLink, string linkId);

        IWOleLink[] ExtractOleLinksFromDocument(IWDocument wdoc);

        IWOleLinkMap ExtractLinkMapFromDocument();

        void WriteLinkMapToDocument(IWOleLinkMap map);

        bool CanUpdateOleLinks();

        /// <summary>
        /// counts is an out parameter, so an implementation must assign it on every normal return,
        /// including when it returns false. Callers therefore always get a value back.
        /// </summary>
        bool ContainsOleLink(IWDocument wdoc, out IWOleLinkCounts counts);

        /// <summary>
        /// newLinkId is out and must be assigned on every normal return. The new source is supplied
        /// both as an IWDocument and as a path string.
        /// </summary>
        bool UpdateOrChangeLinkSource(IWOleLink oleLink, string linkId, IWDocument newLinkSourceFile, string newLinkSourcePath, out string newLinkId);
    }

    public interface IWOleLinkInstance
    {
        string LinkId { get; }

        string ActualFileName { get; }

        bool IsFeatureEnabled(EnumOleLinkInstanceFeatures e);

        IWOleLinkInstance Clone();
    }

    /// <summary>
    /// Enumerable with foreach, but the indexer is keyed by a string rather than by position,
    /// unlike IWOleLinks, which indexes by int.
    /// </summary>
    public interface IWOleLinkInstances : IEnumerable<IWOleLinkInstance>
    {
        int Count { get; }

        IWOleLinkInstance this[string index] { get; }

        bool Contains(string linkId);

        void Add(IWOleLinkInstance item);

        void Clear();

        IWOleLinkInstances Clone();
    }

    public interface IWOleLinkMap
    {
        bool Saved { get; set; }

        /// <summary>
        /// linkToLatest is a nullable bool, so callers can pass null as a third state besides true
        /// and false. The meaning of null is left to the implementation.
        /// </summary>
        bool AddOrUpdateLink(string sourceFullName, IWDocument wdocSource, bool? linkToLatest);

        bool AddConvertedLink(string sourceFullName, IWDocument wdocSource, bool? linkToLatest);

        /// <summary>
        /// link is passed by ref, so an implementation may replace the caller's reference with a
        /// different IWOleLink object rather than only changing the one passed in.
        /// </summary>
        bool FillupLink(ref IWOleLink link);

        /// <summary>
        /// Takes the set of links to keep as an array. An empty array is a legal argument, and what
        /// it removes depends on the implementation.
        /// </summary>
        void RemoveStaleLinks(IWOleLink[] activeLinks);

        void RemoveAllLinks();
        
        string ToJsonString();

        bool Any();
    }

    public interface IWOleLinkState
    {
        EnumOleLinkState Value { get; set; }

        bool Checkedout { get; set; }

        bool OutOfDated { get; set; }

        EnumOleLinkAction PostSyncAction { get; set; }

        IWDocument UpdatedDocumentProfile { get; set; }

        bool IsBroken { get; }

        bool IsNormal { get; }

        bool IsSyncRequired { get; }

        bool IsSyncOnDrive { get; }

        void Clear();

        IWOleLinkState Clone();
    }

    /// <summary>
    /// Enumerable with foreach and also indexed by int position. ToArray gives a snapshot array for
    /// code that needs one.
    /// </summary>
    public interface IWOleLinks : IEnumerable<IWOleLink>
    {
        int Count { get; }

        IWOleLink this[int index] { get; }

        /// <summary>
        /// Both overloads return an IWOleLink. The second also takes an EnumOleLinkInstanceFeatures
        /// value, the same enum that IWOleLinkInstance.IsFeatureEnabled queries.
        /// </summary>
        IWOleLink AddLinkInstance(string linkId);

        IWOleLink AddLinkInstance(string linkId, EnumOleLinkInstanceFeatures e);

        int InstanceCount();

        void Sort();

        IWOleLink[] ToArray();

        /// <summary>
        /// conflicts is out and must be assigned on every normal return, even when the method
        /// returns false.
        /// </summary>
        bool FindConflicts(out IWOleLink[] conflicts);
    }

    public interface IWOpenFormProperties : IWBaseFormProperties
    {
        /// <summary>
        /// ArrayList is untyped, so elements come back as object and must be cast by the reader.
        /// The compiler checks nothing about what is stored.
        /// </summary>
        ArrayList DocumentTypeFilters { get; set; }

        int SelectedFilterIndex { get; set; }
    }

    [Guid("DB59E88D-9704-4137-88BB-48B72A9FD6A1"), ComVisible(true)]
    public interface IWOption
    {
        string Name { get; set; }

        bool ApplyToAll { get; set; }

        IWOptionKeys OptionNameValueCollection { get; set; }
    }

    [Guid("F6D45914-D7DD-48A4-87A5-1FA176A134C7"), ComVisible(true)]
    public interface IWOptionKeys
    {
        /// <summary>
        /// Entries can be reached by index or by name. Add has a name-and-value overload and an
        /// overload that takes a ready IWContextItem.
        /// </summary>
        IWContextItem ItemByIndex(int index);

        IWContextItem ItemByName(string name);

        /// <summary>
        /// Returns the raw object, so value types come back boxed and callers cast them to the
        /// expected type.
        /// </summary>
        object ValueByName(string name);

        void Add(string name, object Value);

        void Add(IWContextItem oWSOptionKey);

        void RemoveByName(string name);

        void RemoveByIndex(int index);

        void Clear();

        int Count { get; }
    }

    /// <summary>
    /// Derives from the non-generic IEnumerable, so enumeration yields object. A foreach that
    /// declares its loop variable as IWOption performs a cast on each element.
    /// </summary>
    [Guid("25749B24-CCBA-4615-9A11-93EAAC888147"), ComVisible(true)]
    public interface IWOptions : IEnumerable
    {
        IWOption ItemByIndex(int index);

        IWOption ItemByName(string name);

        void Add(IWOption oWSOption);

        /// <summary>
        /// Builds the option from its parts, whereas the other Add overload accepts an IWOption
        /// that has already been built.
        /// </summary>
        void Add(string Name, bool ApplyToAll, IWOptionKeys keys);

        void RemoveByName(string name);

        void RemoveByIndex(int index);

        void Clear();

        int Count { get; }
    }

    public interface IWOptionsFileWatcher
    {
        /// <summary>
        /// Uses the plain EventHandler, so subscribers get only the sender and EventArgs, with no
        /// detail about the change.
        /// </summary>
        event EventHandler OnOptionsFileChanged;
    }

    /// <summary>
    /// Extends IWObject and is COM-visible, so the Guid rules above apply to its members as well.
    /// </summary>
    [Guid("06F593B5-B541-4D12-8063-7EB9F9A43C4E"), ComVisible(true)]
    public interface IWPartialDocument : IWObject
    {
        string IWL { get; set; }

        IWEnumDocumentType DocumentType { get; set; }

        long DocNum { get; set; }

        long VersionNumber { get; set; }

        IWObject ParentObject { get; set; }

        string Parent_ID { get; set; }

        IWDocument GetWDocument { get; }

        bool AlwaysLatest { get; set; }
    }

    /// <summary>
    /// All members are properties. GetPreferredVersion and NeedDownload are get-only, so they can
    /// only be read.
    /// </summary>
    public interface IWPickFile
    {
        string ApplicationName { get; set; }

        IWIntegratedApplication IntegratedApplication { get; set; }

        bool AlwaysLatest { get; set; }

        IWEnumAttemptFileOperation FileOperation { get; set; }

        bool NoVersionPrompts { get; set; }

        bool NoUITest { get; set; }

        IWDocument GetPreferredVersion { get; }

        bool NeedDownload { get; }

        bool IsOpenedFile { get; set; }
    }

    /// <summary>
    /// Every callback receives the document and a server name. The download and upload pairs also
    /// receive the local file path involved.
    /// </summary>
    public interface IWPlugInHostCallback
    {
        void OnBeforeDocumentDownload(IWDocument wdoc, string serverName, string downloadFilePath);

        void OnAfterDocumentDownload(IWDocument wdoc, string serverName, string downloadFilePath);

        void OnBeforeDocumentUpload(IWDocument wdoc, string serverName, string uploadFilePath);

        void OnAfterDocumentUpload(IWDocument wdoc, string serverName, string uploadFilePath);

        void OnDocumentProfileChanged(IWDocument wdoc, string serverName);
    }

    public interface IWPowerPointApplication
    {
        int GetFileCount(bool includeProtectedFile);

        bool CanCompare(string filePathOriginal, string filePathRevised);

        bool Compare(string filePathOriginal, string filePathRevised);

        bool CloseFile(string fileName);
    }

    public interface IWPowerPointDocument
    {
        bool IsProtected();

        bool InMergeMode { get; }
    }

    /// <summary>
    /// Disposable, so an owner should dispose it once it is finished with it. Loading is driven by
    /// StartLoading and StopLoading and observed through IsLoading and the three events.
    /// </summary>
    public interface IWPreloadedBrowser : IDisposable
    {
        IWBrowserControl BrowserControl { get; }

        string Url { get; set; }

        object Token { get; set; }

        bool IsLoading { get; }

        void StartLoading(bool waitForLoadingComplete);

        void StopLoading();

        bool IsMatched(string url);

        /// <summary>
        /// The default of 30000 is compiled into each call site. Changing it here only affects
        /// callers once they are rebuilt.
        /// </summary>
        bool WaitForStop(int timeout = 30000);

        /// <summary>
        /// Uses the Windows Forms WebBrowserDocumentCompletedEventHandler, so handlers get
        /// WebBrowserDocumentCompletedEventArgs carrying the completed URL.
        /// </summary>
        event WebBrowserDocumentCompletedEventHandler DocumentCompleted;

        event EventHandler LoadingStopped;

        event EventHandler WorkWebLoadingCompleted;
    }

    /// <summary>
    /// Get-only view that returns a browser control together with the URL and token it was
    /// preloaded with.
    /// </summary>
    public interface IWPreloadedBrowserCheckout
    {
        IWBrowserControl BrowserControl { get; }

        string PreloadedUrl { get; }

        object PreloadedToken { get; }
    }

    [Guid("8590BC3A-8CE1-4DBD-A178-0250E0102E97"), ComVisible(true)]
    public interface IWProductInfo
    {
        string CompanyName { get; set; }

        string SuiteName { get; set; }

        string SuiteVersion { get; set; }

        string ProductName { get; set; }

        string ProductVersion { get; set; }
    }

    [Guid("ffd7b93c-f47a-4910-b153-ab2901f3024a"), ComVisible(true)]
    public interface IWProfile
    {
        /// <summary>
        /// The value is typed object, so value types are boxed on the way in. The reading method
        /// returns object and needs a cast.
        /// </summary>
        void SetAttributeByID(WSProfileAttributeID attributeID, object value);

        object GetAttributeValueByID(WSProfileAttributeID attributeID);
    }

    [Guid("6E7289CB-596B-4627-A856-727379E6BCF9"), ComVisible(true)]
    public interface IWProfileSearchParameter
    {
        WSProfileAttributeID Attribute { get; }

        string Value { get; set; }
    }

    [Guid("8DF5BFDD-05CB-4FDF-A4A4-CDB508371D8D"), ComVisible(true)]
    public interface IWProfileSearchParameters : IEnumerable
    {
        /// <summary>
        /// Returns the parameter it created, so a caller can keep it and set Value later through
        /// the settable property. The Attribute property stays get-only.
        /// </summary>
        IWProfileSearchParameter Add(WSProfileAttributeID AttributeToAdd, string ValueToAdd);
        
        void Clear();

        bool Contains(WSProfileAttributeID AttributeToTestFor);
    }

    public interface IWProfileUpdater
    {
        IWDocument UpdateProfile(string filePath, string profile, string checkout_info, string workspace_info);
    }

    public interface IWProjectApplication
    {
        int GetFileCount(bool includeProtectedFile);

        bool CloseFile(string fileName);
    }

    public interface IWPropertiesChooser
    {
        /// <summary>
        /// The three events carry custom EventArgs types, so handlers get selection and sort
        /// details rather than bare EventArgs.
        /// </summary>
        event EventHandler<WPropertiesSelectionChangedEventArgs> PropertyRemoved;

        event EventHandler<WPropertiesSelectionChangedEventArgs> PropertyAdded;

        event EventHandler<WPropertySortingEventArgs> Sorting;

        WSProfileAttributeID[] DefaultProperties { get; set; }

        WSProfileAttributeID[] AllowedProperties { get; set; }

        WSProfileAttributeID[] SelectedProperties { get; set; }

        WSProfileAttributeID SortBy { get; set; }

        SortOrder SortOrder { get; set; }

        /// <summary>
        /// The position is a System.Drawing.Point and is passed together with the Windows Forms
        /// Control it belongs to.
        /// </summary>
        void Show(Control control, Point position);
    }

    /// <summary>
    /// Inherits IWRequestServer, so the weldaVoServer property comes with these settings. Every
    /// property except ReturnedObjects is set-only, so values put in cannot be read back through
    /// this interface.
    /// </summary>
    [Guid("2458543A-0881-4817-ADF3-30E051996381"), ComVisible(true)]
    public interface IWRequestObjects : IWRequestServer
    {
        IWEnumBrowseObjectType BrowseObjectType { set; }

        ArrayList BrowseFilterTypes { set; }

        WSRecentDocumentTypes DocumentFileterTypes { set; }

        int NumberOfItems { set; }

        int NumberOfDays { set; }

        int Offset { set; }

        IWObject SelectedDoc { set; }

        IWObjects ReturnedObjects { get; }
    }

    [Guid("64602400-C341-4BE0-9911-26821877E73C"), ComVisible(true)]
    public interface IWRequestServer
    {
        IWWeldaVoServer weldaVoServer { get; set; }
    }

    /// <summary>
    /// Disposable. Each agent property is get-only, and most agent interfaces are disposable
    /// themselves; IWRestFormAgent is the one that is not.
    /// </summary>
    public interface IWRestAgency : System.IDisposable
    {
        IWRestDocumentAgent DocumentAgent { get; }

        IWRestFolderAgent FolderAgent { get; }

        IWRestWorkspaceAgent WorkspaceAgent { get; }

        IWRestUserAgent UserAgent { get; }

        IWRestSettingAgent SettingAgent { get; }

        IWRestEmailAgent EmailAgent { get; }

        IWRestFileAgent FileAgent { get; }

        bool AutoRetry { get; set; }

        IWRestAnalyticsAgent AnalyticsAgent { get; }

        IWRestFormAgent FormAgent { get; }

        IWRestSearchAgent SearchAgent { get; }

        IWRestMiscAgent MiscAgent { get; }

        IWRestGroupAgent GroupAgent { get; }

        IWRestTrusteeAgent TrusteeAgent { get; }

        IWRestSecurityPolicyAgent SecurityPolicyAgent { get; }
    }

    /// <summary>
    /// Exposes the outcome of the last request as a return code, an error string, the exception,
    /// the raw response and a Succeeded flag.
    /// </summary>
    public interface IWRestAgentStatus
    {
        int LastReturnCode { get; }

        string LastRequestError { get; }

        Exception LastRequestException { get; }

        string LastResponse { get; }

        bool Succeeded { get; }

        int XRateLimit { get; }
    }

    public interface IWRestAnalyticsAgent : IDisposable
    {
        /// <summary>
        /// Properties go in as string-keyed objects, so callers may mix value types, which are
        /// boxed.
        /// </summary>
        bool Track(string eventId,  IDictionary<string, object> properties);

        IDictionary<string,object> CommonPropertiesValuesOverride { get; set; }
    }

    public interface IWRestConnector
    {
        int Initialize(string serverUrl);

        /// <summary>
        /// bSilentLogin defaults to false. That default is baked into callers at compile time.
        /// </summary>
        int AutoLogin(bool bSilentLogin = false);

        void Logout();

        void RefreshToken();

        bool TokenExpired();

        string ServerUrl { get; set; }

        string RestUrl { get; set; }

        string RestHostUrl { get; }

        string CustomerRestEndPoint { get; set; }

        /// <summary>
        /// Typed object, so callers must know the concrete token type to use it.
        /// IWServerMgr.GetServerByToken takes an object in the same way.
        /// </summary>
        object Token { get; set; }

        string ExtensionID { get; set; }

        int LastHttpStatusCode { get; }

        string UserID { get; }

        string CustomerID { get; set; }

        IWUser LoginUser { get; set; }

        string Domain { get; }

        IWEnumLoginType LoginType { get; set; }

        string[] Databases { get; }

        string[] FarDatabases { get; }

        int LastErrorCode { get; }

        string LastError { get; }

        Exception LastException { get; }

        DateTime TokenExpires { get; set; }

        Version RestAPIVersion { get; }

        bool ReloginDisallowed { get; set; }

        string RestApiJsonData { get; }

        /// <summary>
        /// Plain EventHandler, so subscribers learn only that authentication happened, not its
        /// details.
        /// </summary>
        event EventHandler Authenticated;
    }

    public interface IWRestDocumentAgent : System.IDisposable
    {
        string ResponseAsJson { get; }

        IWDocument GetDocument(IWObject wObj);
        
        /// <summary>
        /// The two extra bool flags are the only difference from the single-argument GetDocument.
        /// </summary>
        IWDocument GetDocument(IWObject wObj, bool alwaysIncludeOperations, bool alwaysIncludeCheckoutInfo);

        IWDocument GetDocumentProfile(IWObject wObj);

        /// <summary>
        /// overflow is out and assigned on every normal return. It sits next to the returned array
        /// as a second result.
        /// </summary>
        IWDocument[] GetDocuments(string database, IWRestQuery query, out bool overflow);

        /// <summary>
        /// filters defaults to null, so implementations receive null whenever a caller leaves it
        /// out.
        /// </summary>
        IWDocument[] GetRecentDocuments(Dictionary<string, string[]> filters = null);

        IWDocument[] GetRecentDocuments(Dictionary<string, object> filters, out bool overflow, List<string> profileFields);

        IWCheckoutInfo GetDocumentCheckoutInfo(IWObject wObj);

        bool UpdateDocumentCheckoutInfo(IWDocument wDoc);

        IWDocumentSecurity GetDocumentSecurity(IWObject wObj);

        bool UpdateDocumentCheckoutPath(IWDocument wDoc, string newCheckoutPath);

        bool UpdateDocumentHistory(IWDocument wDoc, IWDocumentHistory history);

        bool UpdateDocumentHistory(IWDocument wDoc, IWDocumentHistory[] histories);

        IWDocument CreateNewVersion(IWDocument wDoc, string uploadFilePath, string auditComments, bool keepLocked);

        IWDocument CreateNewVersion(IWObject wOriginal, IWDocument wDocProfile, string uploadFilePath, string auditComments, bool keepLocked);

        bool CheckoutDocument(IWDocument wDoc, IWCheckoutInfo wDocCheckoutInfo);

        IWDocument CheckinDocument(IWDocument wDoc, string uploadFilePath, bool keepLocked);

        IWDocument CheckinDocument(IWDocument wDoc, string uploadFilePath, string checkinComments, bool keepLocked);

        bool UnlockDocument(IWDocument wDoc);

        bool DownloadDocument(IWDocument wDoc, string downloadFilePath, IWEnumAttemptFileOperation op);

        /// <summary>
        /// The checkout info is passed by ref, so the implementation may hand back a different
        /// IWCheckoutInfo object in place of the one given.
        /// </summary>
        bool CheckoutAndDownloadDocument(IWDocument wDoc, ref IWCheckoutInfo wDocCheckoutInfo);

        IWOptionKeys GetDocumentOperations(IWObject wObj);

        void EnableCaching(bool enable);

        bool UpdateDocumentProfile(IWDocument wDoc);

        IWDocument CreateDocumentCopy(IWObject wDestinationFolder, IWDocument wOriginalDoc);

        IWDocument CreateNewDocument(IWObject wDestinationFolder, IWDocument wProfileDoc, string uploadFilePath, string auditComments, bool keepLocked);

        bool RelateFixedFormatDocument(IWDocument wSourceDoc, IWDocument wDestinationDoc);

        string GetVirtualDocument(string database);

        string GetVirtualVersion(IWObject wObj);

        object[] GetDocumentPath(IWObject wObj);

        string GetLatestVersionId(IWObject wObj);

        IWDocument[] GetDocumentVersions(IWObject wObj);

        IWDocument[] GetDocumentVersions(IWObject wObj, int limit);

        IWDocument[] GetCheckedOutDocuments(Dictionary<string, string[]> selectedFilters = null);

        /// <summary>
        /// The out parameter overflow comes before the optional profileFields, so positional
        /// callers must supply overflow before they can omit profileFields.
        /// </summary>
        IWDocument[] SearchDocuments(string database, Dictionary<string, object> filterParameters, int limit, out bool overflow, List<string> profileFields = null);

        IWDocumentClass[] GetDocumentClasses(IWRestQuery query);

        IWDocumentClass[] GetDocumentClasses(string database, IWRestQuery query);

        IWDocumentSubClass[] GetDocumentSubClasses(string parentId, IWRestQuery query);

        IWDocumentSubClass[] GetDocumentSubClasses(string database, string parentId, IWRestQuery query);
    }

    /// <summary>
    /// Disposable. IsIntegratedOleLinkingFeatureSupported has both a blocking property form and a
    /// Task-returning async form.
    /// </summary>
    public interface IWRestDriveAgent : System.IDisposable
    {
        bool TakeOffline(string docDrivePath);
        IWRestDriveSettings GetDriveSettings();
        IWDriveDocument GetDocument(string docDrivePath);
        IWDriveDocument[] GetDocument(IWObject wObj);

        bool IsIntegratedOleLinkingFeatureSupported { get; }

        Task<bool> IsIntegratedOleLinkingFeatureSupportedAsync();

        /// <summary>
        /// Returns a result code and passes out a syncId string. GetDocumentSyncStatus takes a
        /// syncId of that same type.
        /// </summary>
        EnumDriveSyncResultCode SyncDocument(IWDocument wDoc, out string syncId);

        /// <summary>
        /// Differs from the overload above only by the prompt flag.
        /// </summary>
        EnumDriveSyncResultCode SyncDocument(IWDocument wDoc, bool prompt, out string syncId);

        bool GetDocumentSyncStatus(string syncId, out IWDriveDocument[] syncedDriveDocs);

        bool UpdateDocumentContentType(string docDrivePath, string contentType);

        bool UpdateDocumentContentType(IWObject wObj, string contentType);
    }

    public interface IWRestDriveSettings
    {
        string NativeRootPath { get; }

        string Version { get; }

        bool SyncSingleDocument { get; }
    }

    public interface IWRestEmailAgent : System.IDisposable
    {
        string ResponseAsJson { get; }

        IWDocument UploadEmail(IWObject wDestinationFolder, IWDocument wProfileDoc, string uploadFilePath, string auditComments, bool bSetEmailDatesOnUpload);

        IWDocument WcsBulkUploadEmail(IWObject wDestinationFolder, IWDocument wProfileDoc, string uploadFilePath, string auditComments, bool interactive, bool bSetEmailDatesOnUpload);

        IWEmailProfile GetEmailProfile(IWObject wObj);

        /// <summary>
        /// after and before are nullable, so either bound can be left open by passing null.
        /// </summary>
        IWEmailProfile[] GetMailboxSyncCandidates(string database, DateTime? after, DateTime? before, string recipients, int limit, out bool overflow);

        IWEmail[] GetRecentEMails(IWRestQuery restQuery = null);

        IWEmail[] GetRecentEMails(Dictionary<string, object> combinedFilters, int limit, out bool overflow, List<string> profileFields);

        IWEmail[] SearchEmails(string database, Dictionary<string,object> filterParameters, int limit, List<string> profileFields, out bool overflow);
    }

    public interface IWRestFileAgent : System.IDisposable
    {
        bool DownloadFile(string fileUrl, string localFilePath);
    }

    public interface IWRestFolderAgent : IDisposable
    {
        string ResponseAsJson { get; }

        int LastReturnCode { get; }

        IWFolder GetFolder(string database, string id);

        IWSecurity GetFolderSecurity(IWObject wObj);

        IWFolder[] GetFolderPath(IWObject wObj);

        IWFolder[] SearchFolders(string database, IWRestQuery query, out bool overflow);

        /// <summary>
        /// Returns a nullable bool, so a caller must treat null as a third result distinct from
        /// true and false.
        /// </summary>
        bool? CanAddCustomFolders(string database, string id, bool checkFlexibleFolders);

        IWFolder[] SearchWorkspaceFolders(string sPreferredDB, string workspaceId, int limit, out bool overflow);

        IWFolder CreateDocumentFolder(IWObject parent, string folderName);

        IWSecurityPolicy GetFolderSecurityPolicy(string database, string id);
    }

    public interface IWRestFormAgent
    {
        WSProfileAttributeID[] GetDocumentVisibleFields(string database);

        WSProfileAttributeID[] GetWorkspaceVisibleFields(string database);

        WSProfileAttributeID[] GetNewDocumentFields(string database);
    }

    public interface IWRestGroupAgent : System.IDisposable
    {
        (List<IWUser>, int) GetGroupMembers(string groupId, IWRestQuery query);
    }

    public interface IWRestMiscAgent : System.IDisposable
    {
        string ResponseAsJson { get; }

        IWObject[] GetRecentClients(string customTable, Dictionary<string, string[]> selectedFilters = null);

        IWObject[] SearchClients(string sLibrary, string customTable, IWRestQuery query, out bool overflow);

        IWCustomAttribute[] SearchCustoms(string database, string custom, IWRestQuery query);

        IWAppType[] GetDocumentTypes(string database, IWRestQuery query);
    }

    /// <summary>
    /// Enumerates its entries as string pairs, while GetValue returns object. The typed Add
    /// overloads return the query so calls can chain, for example q.Add("limit", 10).Add("latest",
    /// true).
    /// </summary>
    public interface IWRestQuery : IEnumerable<KeyValuePair<string, string>>
    {
        IWRestQuery Add(string name, string value);

        IWRestQuery Add(string name, bool value);

        IWRestQuery Add(string name, int value);

        /// <summary>
        /// This overload returns void, so it ends a chain. Overload resolution chooses it only when
        /// no typed overload fits: Add("x", 5) binds the int version, while Add("x", (object)5)
        /// binds this one.
        /// </summary>
        void Add(string name, object value);

        bool ContainsKey(string key);

        object GetValue(string key);

        void Remove(string libraries);

        /// <summary>
        /// Declared as a method rather than a property, so callers must write Count().
        /// </summary>
        int Count();
    }

    public interface IWRestSearchAgent : System.IDisposable
    {
        IWCustomAttribute[] SearchCustomProperty(WCustomAttributType attributeType, IWRestQuery query);

        IWCustomAttribute[] SearchCustomProperty(string database, WCustomAttributType attributeType, IWRestQuery query);
    }

    public interface IWRestSecurityPolicyAgent : System.IDisposable
    {
        IWSecurityPolicy GetSecurityPolicy(IWObject obj, IWRestQuery query);
    }

    public interface IWRestSettingAgent : System.IDisposable
    {
        IWAppExtension[] GetAppExtensions();

        string GetProfileCaption(WSProfileAttributeID profileID, string library);

        IWAppFeature GetAppFeature();

        IWAppAuthInfo GetAppAuthInfo(string appId, string claims, string settings);

        IWAppSetting GetUserAppSetting(string appID, string userID, string settingID);

        IWAppSetting SetUserAppSetting(string appID, string userID, IWAppSetting input);

        IWViewColumn[] GetWorkspaceSearchViewSetting(string appID, string userID);

        bool GetMailboxSyncSetting();

        bool GetDocumentBulkImportSupportSetting();

        Version GetWebAppVersion();

        IWGridViewFields GetGridColumnHeaders(string userID);

        void GetGridDefaultColumnsList();

        IWWebSettings GetWebSettings(string appId, string settingId);

        void UpdateConfiguredFields(IWGridViewFields oGridColumns, string userID);
    }

    public interface IWRestTrusteeAgent : System.IDisposable
    {
        IWTrustee[] GetTrustees(IWRestQuery query);
    }

    public interface IWRestUserAgent : System.IDisposable
    {
        IWUser[] LookupUsers(IWRestQuery query);

        IWUser[] LookupUsers(string database, IWRestQuery query);

        IWUser GetUser(string userId);

        IWUser GetUser(string userId, string database);

        IWUser GetLoginUser();

        IWUser GetLoginUser(string database);

        IWUser[] GetMyMattersUsers(string database, string userId);
    }

    public interface IWRestWorkspaceAgent : System.IDisposable
    {
        /// <summary>
        /// Unlike the document, email and misc agents, this ResponseAsJson has a setter as well as
        /// a getter.
        /// </summary>
        string ResponseAsJson { get; set; }

        IWWorkspace[] GetRecentWorkspaces(string sUser, Dictionary<string, string[]> filters = null);

        IWObject[] GetMyFavorites(string sDatabase, Dictionary<string, string[]> selectedFilters = null);

        IWObject[] GetMyMatters(string sDatabase, string sUser, IWRestQuery query = null);

        IWObject[] GetCategoryChildren(string sDatabase, string sUser, string sID, IWRestQuery selectedFilterRestQuery = null);

        IWObject[] GetMyFavoritesCategoryChildren(string sDatabase, string sID);

        IWObject[] GetWorkspaceChildren(string sDatabase, string sWorkspaceID, int limit, out bool overflow);

        /// <summary>
        /// overflow is out and assigned on every normal return. Folder fields and document fields
        /// are passed as separate lists.
        /// </summary>
        IWObject[] GetFolderChildren(string database, string folderId, Dictionary<string, object> combinedFilters, int limit, out bool overflow, List<string> folderProfileFields, List<string> documentProfileFields);

        IWObject[] GetRecentFolders(int nFolderType, IWRestQuery query = null);

        IWSecurity GetWorkspaceSecurity(IWObject wObj);

        IWWorkspace GetWorkspaceProperties(IWObject wObj);

        /// <summary>
        /// Both SearchWorkspaces overloads pass out overflow. One takes an IWRestQuery and the
        /// other a filter dictionary with a cloud flag.
        /// </summary>
        IWObject[] SearchWorkspaces(bool bSearch, IWRestQuery query, int limit, out bool overflow);

        IWObject[] SearchWorkspaces(Dictionary<string, object> filterParameters, List<string> profileFields, bool cloud, int limit, out bool overflow);

        IWFacets GetWorkSpaceFacets(string[] libraries, string[] facets);
    }

    public interface IWSaveAttAsVersionCmd
    {
        string FileFullName { get; set; }

        IWDocument ServerDocument { get; set; }

        IWWeldaVoServer CurrentServer { get; set; }

        bool DeleteFilePostNewVersion { get; set; }

        bool ShowBrowseForm { get; set; }

        bool ShowNewVersionForm { get; set; }

        IWDocument ReturnedVersion { get; }
    }

    /// <summary>
    /// Dispose is declared directly instead of by inheriting IDisposable, so a using statement
    /// cannot accept a variable of this type; Dispose must be called by hand.
    /// </summary>
    public interface IWSaveFileDialog
    {
        bool AddExtension { get; set; }

        bool CheckFileExists { get; set; }

        bool CheckPathExists { get; set; }

        string DefaultExt { get; set; }

        string FileName { get; set; }

        string Filter { get; set; }

        int FilterIndex { get; set; }

        string InitialDirectory { get; set; }

        /// <summary>
        /// Takes the Windows Forms IWin32Window owner and returns a DialogResult.
        /// </summary>
        DialogResult ShowDialog(IWin32Window owner);

        void Dispose();
    }

    /// <summary>
    /// Inherits two interfaces, so an implementation must provide the members of both plus the four
    /// declared here.
    /// </summary>
    public interface IWSaveFormProperties : IWBaseSaveFormProperties, IWBaseFormProperties
    {
        string LocalFileName { get; set; }

        string SaveFileName { get; set; }

        string NewButton { get; set; }

        string FolderType { get; set; }
    }

    public interface IWSecurity
    {
        WSecurityType DefaultSecurity { get; set; }

        WSecurityType InheritedSecurity { get; set; }

        IWACL[] ACLs { get; set; }
    }

    [Guid("0D71346E-11F4-4FD9-91D0-F163EEB3DB26"), ComVisible(true)]
    public interface IWSecurityPolicy
    {
        /// <summary>
        /// Allowed and denied users are kept in separate arrays, next to a policy type value.
        /// </summary>
        IWSecurityPolicyUser[] AllowedUsers { get; set; }

        IWSecurityPolicyUser[] DeniedUsers { get; set; }

        WSecurityPolicyTypes SecurityPolicyType { get; set; }
    }

    public interface IWSecurityPolicyUser
    {
        string Id { get; set; }

        string FullName { get; set; }
    }
    public interface IWSegmentAnalytics
    {
        /// <summary>
        /// Both methods take an anonymous user id and report the outcome as a bool.
        /// </summary>
        bool Identify(string anonymousUserId);

        bool Track(string anonymousUserId, string eventId, IDictionary<string, object> properties);
    }

    [Guid("3AA4A2EE-2B7F-4F8B-9F66-B1494F482DB9"), ComVisible(true)]
    public interface IWServerCompatibilityChecker
    {
        bool IsCapabilityAvailable(EnumCapability capability);

        bool IsCapabilityAvailableOffline(EnumCapability capability);

        /// <summary>
        /// Get-only values read alongside the capability checks, which exist in an online and an
        /// offline form.
        /// </summary>
        string WebUrlPrefix { get; }

        Version WebAppVersion { get; }
    }

    /// <summary>
    /// Disposable. The status can be observed through LastStatus, StatusSetTime and the
    /// StatusUpdated event.
    /// </summary>
    public interface IWServerConnectivity : IDisposable
    {
        EServerConnectivity LastStatus { get; }

        DateTime StatusSetTime { get; }

        /// <summary>
        /// Returns void rather than a Task, so callers cannot await it or observe its completion
        /// through this call.
        /// </summary>
        void CheckNowAsync();

        event WServerConnectivityEventHandler StatusUpdated;

        /// <summary>
        /// timeout defaults to -1 and refreshStatusAfter to false, both compiled into callers. The
        /// call returns an EServerConnectivity value directly.
        /// </summary>
        EServerConnectivity IsServerReachable(int timeout = -1, bool refreshStatusAfter = false);

        string Server { get; }

        int Port { get; }

        EServerProbeMethod ProbeMethod { get; set; }

        /// <summary>
        /// Set-only, like WOptions below, so values supplied cannot be read back through this
        /// interface.
        /// </summary>
        IWServerProbe ExternalProbe { set; }

        IWOptions WOptions { set; }
    }

    [Guid("019FD03B-6C99-4D66-9881-B20303886E7A"), ComVisible(true)]
    public interface IWServerMgr
    {
        IWWeldaVoServers AllServers { get; }

        string UserConfigureFile { get; set; }

        string ServerConfigureFile { get; set; }

        string LocalOptionConfigFile { get; set; }

        string RoamingOptionConfigFile { get; set; }

        IWWeldaVoServer PreferredServer { get; set; }

        IWOptions LocalOptions { get; set; }

        IWOptions SysOptions { get; set; }

        /// <summary>
        /// Get-only, while LocalOptions and SysOptions are settable.
        /// </summary>
        IWOptions Options { get; }

        IWProductInfo ProductInfo { get; }

        void Clear();

        IWWeldaVoServer GetServer(IWDocument wDoc);

        IWWeldaVoServer GetServer(IWObject wObj);

        /// <summary>
        /// ambiguousMatch is out and assigned on every normal return. matchedServers defaults to
        /// null, and the result is a server collection rather than a single server.
        /// </summary>
        IWWeldaVoServers GetServerByDatabase(string dbName, out bool ambiguousMatch, IWWeldaVoServers matchedServers = null);

        IWWeldaVoServer GetServerByID(string id);

        IWWeldaVoServer GetServerByKnownObjects(object docObjects);

        IWWeldaVoServer GetServerByServerName(string name);

        IWWeldaVoServer GetServerByToken(object token);

        IWWeldaVoServer GetServerByUrl(string url);

        void AddUpdateServer(IWWeldaVoServer newServer);

        IWWeldaVoServers AppendServers(IWWeldaVoServers newServers);

        /// <summary>
        /// Each Connect2DocServer overload takes contextItems with a null default, so callers may
        /// leave it out.
        /// </summary>
        IWWeldaVoServer Connect2DocServer(IWDocument wDoc, IWContextItems contextItems = null);

        IWWeldaVoServer Connect2DocServerByID(string sID, IWContextItems contextItems = null);

        IWWeldaVoServer Connect2DocServerBySelectedObjects(object wObjects, IWContextItems contextItems = null);

        IWWeldaVoServer Connect2DocServerByIDs(ArrayList awSelectedIDs, IWContextItems contextItems = null);

        IWWeldaVoServer Connect2DocServerByWObjects(IWObjects wObjects, IWContextItems contextItems = null);

        IWWeldaVoServer Connect2DocServerByWObject(IWObject wObject, IWContextItems contextItems = null);

        /// <summary>
        /// server is passed by ref, so the caller's variable may be replaced. The numeric result
        /// comes back separately as a long.
        /// </summary>
        long SnapConnect(string serverName, ref IWWeldaVoServer server, IWContextItems contextItems = null);

        /// <summary>
        /// Takes both a database and a server name, and reports ambiguity through the out flag.
        /// </summary>
        IWWeldaVoServer GetBestMatchedServer(string dbName, string serverName, out bool ambiguousMatch);

        IWRestDriveAgent weldaVoDrive { get; }

        /// <summary>
        /// Uses its own delegate type, PreferredServerChangedHandler, so the handler signature
        /// follows that delegate rather than EventHandler.
        /// </summary>
        event PreferredServerChangedHandler PreferredServerChanged;
    }
}
