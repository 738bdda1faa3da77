/*
 * Carries out document operations against one server. Each call builds a request object, attaches
 * the agent's connector, sends the request and then copies the request's status into the agent
 * through PostRequest, so that LastReturnCode and Succeeded describe the last request. Results are
 * converted from response contracts into IWDocument and related types, and missing data becomes
 * null or an empty array. Several methods also update the passed document in place on success,
 * such as its checkout state or file path. CheckoutAndDownloadDocument chains lock, download and
 * checkout-info calls, and undoes the lock when the download fails.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using weldaVo.IWInterfaces;
using weldaVo.Utilities;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// Document operations of one connector: profiles, versions, upload, lock/unlock, checkout and
    /// download. Operations the server has no request for here throw NotSupportedException.
    /// </summary>
    public class WRestDocumentAgent : WRestOnlineAgentBase, IWRestDocumentAgent
    {
        /// <summary>
        /// Every agency built after this is assigned creates its document agent through this
        /// function, so replacing it changes the agent type for all new agencies.
        /// </summary>
        public static Func<IWRestConnector, IWRestDocumentAgent> CreateInstance { get; set; } = c => new WRestDocumentAgent(c);

        private bool _cachingEnabled;

        public WRestDocumentAgent(IWRestConnector c) : base(c)
        {
        }

        private IWDocument ToDocument(WRestResponseContracts.DocProfile profile)
        {
            // Hands the connector's server URL to the conversion along with the profile.
            return WRestConvert.ToWDocument(profile, RestConnector.ServerUrl);
        }

        /// <summary>
        /// Only attaches the connector and returns the same request; nothing is sent until the
        /// caller invokes Get, Post, Put, Patch, Delete or Download on it.
        /// </summary>
        private T Run<T>(T request) where T : WRestApiBase
        {
            request.Connector = RestConnector;
            return request;
        }

        public IWDocument GetDocument(IWObject wObj)
        {
            return GetDocument(wObj, false, false);
        }

        public IWDocument GetDocument(IWObject wObj, bool alwaysIncludeOperations, bool alwaysIncludeCheckoutInfo)
        {
            // An object that lacks either a database or an id is rejected as a null argument,
            // before any request is built.
            if (wObj == null || string.IsNullOrEmpty(wObj.Database) || string.IsNullOrEmpty(wObj.ID))
            {
                throw new ArgumentNullException(nameof(wObj));
            }

            var request = Run(new WRestDocument(wObj.Database, wObj.ID));
            if (alwaysIncludeOperations)
            {
                request.Query.Add("include_operations", true);
            }

            if (alwaysIncludeCheckoutInfo)
            {
                request.Query.Add("include_checkout_info", true);
            }

            var profile = request.Get();
            PostRequest(request);
            // Besides the LastResponse that PostRequest sets, the raw JSON is also kept in
            // ResponseAsJson, which no other method here sets.
            ResponseAsJson = request.ResponseAsJson;
            return ToDocument(profile);
        }

        public IWDocument GetDocumentProfile(IWObject wObj)
        {
            return GetDocument(wObj);
        }

        public IWDocument[] GetDocuments(string database, IWRestQuery query, out bool overflow)
        {
            var request = Run(new Work.RestServices.WRestDocuments(database));
            request.Query.Add(query);
            var data = request.Get();
            PostRequest(request);
            var items = data?.Data?.Items ?? new WRestResponseContracts.DocProfile[0];
            // Overflow means the server reports more matches than it returned: a TotalCount of 250
            // with 100 items gives true, and a missing response gives no items, a zero total and
            // false.
            overflow = (data?.TotalCount ?? 0) > items.Length;
            // Profiles that convert to null are dropped, so the result can be shorter than the
            // items received.
            return items.Select(ToDocument).Where(d => d != null).ToArray();
        }

        /// <summary>
        /// Recent documents, checkout-info updates, operations, profile updates, copies, related
        /// and virtual documents, and document paths all throw NotSupportedException.
        /// </summary>
        public IWDocument[] GetRecentDocuments(Dictionary<string, string[]> filters = null)
        {
            throw new NotSupportedException();
        }

        public IWDocument[] GetRecentDocuments(Dictionary<string, object> filters, out bool overflow, List<string> profileFields)
        {
            throw new NotSupportedException();
        }

        public IWCheckoutInfo GetDocumentCheckoutInfo(IWObject wObj)
        {
            var request = Run(new WRestDocumentCheckout(wObj.Database, wObj.ID));
            var data = request.Get();
            PostRequest(request);
            return WRestContracts.Convert(data?.Item);
        }

        public bool UpdateDocumentCheckoutInfo(IWDocument wDoc)
        {
            throw new NotSupportedException();
        }

        public IWDocumentSecurity GetDocumentSecurity(IWObject wObj)
        {
            var request = Run(new Work.RestServices.WRestDocumentSecurity(wObj.Database, wObj.ID));
            var data = request.Get();
            PostRequest(request);
            // No response body gives null rather than an empty security object; a body without ACL
            // items gives an empty ACL array.
            if (data == null)
            {
                return null;
            }

            return new WDocumentSecurity
            {
                DefaultSecurity = WRestConvert.ToWSecurityType(data.DefaultSecurity),
                ACLs = data.Items?.Select(WRestConvert.ToWAcl).ToArray() ?? new IWACL[0]
            };
        }

        public bool UpdateDocumentCheckoutPath(IWDocument wDoc, string newCheckoutPath)
        {
            var request = Run(new WRestDocumentCheckout(wDoc));
            // The result is the request status; the passed document's checkout_path is not
            // changed.
            request.Patch(newCheckoutPath);
            PostRequest(request);
            return Succeeded;
        }

        public bool UpdateDocumentHistory(IWDocument wDoc, IWDocumentHistory history)
        {
            return UpdateDocumentHistory(wDoc, new[] { history });
        }

        public bool UpdateDocumentHistory(IWDocument wDoc, IWDocumentHistory[] histories)
        {
            // Starts as true, so a null or empty list reports success without sending anything.
            bool ok = true;
            foreach (var history in histories ?? new IWDocumentHistory[0])
            {
                // Only IWDocumentHistory2 entries carry location, user and duration; other entries
                // send null for both strings and -1 as the duration.
                var more = history as IWDocumentHistory2;
                var request = Run(new WRestDocumentHistory2(wDoc));
                request.Post(history.activity_code, history.comments, history.application, more?.location, more?.user, history.pages_printed,
                    more != null ? (int)more.duration : -1);
                PostRequest(request);
                // One request is sent per entry. A failure makes the result false, but later
                // entries are still posted, and the agent's status afterwards is that of the last
                // entry only.
                ok &= Succeeded;
            }

            return ok;
        }

        public IWDocument CreateNewVersion(IWDocument wDoc, string uploadFilePath, string auditComments, bool keepLocked)
        {
            var request = Run(new WRestDocumentVersions(wDoc));
            // The checkout path is sent with the upload only when the new version stays locked.
            var profile = request.Post(uploadFilePath, auditComments, keepLocked, keepLocked ? wDoc.checkout_path : null);
            PostRequest(request);
            return profile == null ? null : WRestContracts.Convert(profile);
        }

        public IWDocument CreateNewVersion(IWObject wOriginal, IWDocument wDocProfile, string uploadFilePath, string auditComments, bool keepLocked)
        {
            // Builds the upload profile from the document's fields, the comment and the lock flag,
            // then posts it with the file to the original document's versions.
            WRestConvert.From(wDocProfile, auditComments, keepLocked, out WRestRequestContracts.NewVersionUploadProfile profile);
            var request = Run(new Work.RestServices.WRestDocumentVersions(wOriginal.Database, wOriginal.ID));
            var data = request.Post(profile, uploadFilePath);
            PostRequest(request);
            return ToDocument(data?.Profile);
        }

        /// <summary>
        /// Locks the document for the user with the checkout path, comment, location and due date
        /// given.
        /// </summary>
        public bool CheckoutDocument(IWDocument wDoc, IWCheckoutInfo wDocCheckoutInfo)
        {
            var request = Run(new WRestDocumentLock(wDoc));
            // When no checkout info is given, nulls and DateTime's default value are sent.
            request.Post(wDocCheckoutInfo?.checkout_path, wDocCheckoutInfo?.checkout_comment, wDocCheckoutInfo?.checkout_location,
                wDocCheckoutInfo?.checkout_due_date ?? default(DateTime));
            PostRequest(request);
            // The passed document is marked checked out only after the server accepted the lock,
            // so a failed call leaves it unchanged.
            if (Succeeded)
            {
                wDoc.IsCheckedOut = true;
                wDoc.checkout_path = wDocCheckoutInfo?.checkout_path;
            }

            return Succeeded;
        }

        public IWDocument CheckinDocument(IWDocument wDoc, string uploadFilePath, bool keepLocked)
        {
            return CheckinDocument(wDoc, uploadFilePath, null, keepLocked);
        }

        /// <summary>
        /// Replaces the file of the checked-out version.
        /// </summary>
        public IWDocument CheckinDocument(IWDocument wDoc, string uploadFilePath, string checkinComments, bool keepLocked)
        {
            var request = Run(new WRestDocumentFile(wDoc));
            // The upload uses the checkout path stored on the document, not one passed in; a null
            // response gives null.
            var profile = request.Put(uploadFilePath, checkinComments, keepLocked, wDoc.checkout_path);
            PostRequest(request);
            return profile == null ? null : WRestContracts.Convert(profile);
        }

        public bool UnlockDocument(IWDocument wDoc)
        {
            var request = Run(new WRestDocumentLock(wDoc));
            request.Delete();
            PostRequest(request);
            if (Succeeded)
            {
                // Only IsCheckedOut is cleared; checkout_path keeps its old value.
                wDoc.IsCheckedOut = false;
            }

            return Succeeded;
        }

        public bool DownloadDocument(IWDocument wDoc, string downloadFilePath, IWEnumAttemptFileOperation op)
        {
            // Missing parent folders of the target are created first; a bare file name has no
            // directory part and skips this step.
            string directory = Path.GetDirectoryName(downloadFilePath);
            if (!string.IsNullOrEmpty(directory) && !IWorkDirectory.Exists(directory))
            {
                IWorkDirectory.CreateDirectory(directory);
            }

            var request = Run(new WRestDocument(wDoc.Database, wDoc.ID));
            request.Download(downloadFilePath);
            PostRequest(request);
            if (Succeeded)
            {
                // FilePath is set only on success, so a failed download leaves the old path on the
                // document.
                wDoc.FilePath = downloadFilePath;
            }

            return Succeeded;
        }

        /// <summary>
        /// Locks the document to the checkout path and downloads it there; the lock is released
        /// again when the download fails.
        /// </summary>
        public bool CheckoutAndDownloadDocument(IWDocument wDoc, ref IWCheckoutInfo wDocCheckoutInfo)
        {
            // The status from a failed lock request is left as it is for the caller.
            if (!CheckoutDocument(wDoc, wDocCheckoutInfo))
            {
                return false;
            }

            if (!DownloadDocument(wDoc, wDocCheckoutInfo.checkout_path, IWEnumAttemptFileOperation.iwAttemptNone))
            {
                // UnlockDocument's PostRequest overwrites the status, so the download's code is
                // saved and put back. Only the code is restored; LastRequestError and the other
                // status properties keep the unlock request's values.
                int code = LastReturnCode;
                UnlockDocument(wDoc);
                LastReturnCode = code;
                return false;
            }

            // On success the checkout info is refreshed from the server, keeping the passed one
            // when that read yields null; this read also becomes the agent's last request status.
            wDocCheckoutInfo = GetDocumentCheckoutInfo(wDoc) ?? wDocCheckoutInfo;
            return true;
        }

        public IWOptionKeys GetDocumentOperations(IWObject wObj)
        {
            throw new NotSupportedException();
        }

        public void EnableCaching(bool enable)
        {
            _cachingEnabled = enable;
        }

        public bool UpdateDocumentProfile(IWDocument wDoc)
        {
            throw new NotSupportedException();
        }

        public IWDocument CreateDocumentCopy(IWObject wDestinationFolder, IWDocument wOriginalDoc)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Uploads a new document into the folder, with the profile the document holds.
        /// </summary>
        public IWDocument CreateNewDocument(IWObject wDestinationFolder, IWDocument wProfileDoc, string uploadFilePath, string auditComments, bool keepLocked)
        {
            if (wDestinationFolder == null)
            {
                throw new ArgumentNullException(nameof(wDestinationFolder));
            }

            // The profile must name both a class and a type; if either is empty, the error is
            // reported as a null argument.
            if (wProfileDoc == null || string.IsNullOrEmpty(wProfileDoc.Class) || string.IsNullOrEmpty(wProfileDoc.Type))
            {
                throw new ArgumentNullException(nameof(wProfileDoc));
            }

            // A path whose file does not exist throws before any request is sent.
            if (!IWorkFileInfo.CreateInstance(uploadFilePath).Exists)
            {
                throw new ArgumentOutOfRangeException(nameof(uploadFilePath));
            }

            WRestConvert.From(wProfileDoc, auditComments, keepLocked, out WRestRequestContracts.NewDocumentUploadProfile profile);
            var request = Run(new WRestFolderDocuments(wDestinationFolder.Database, wDestinationFolder.ID));
            var data = request.Post(uploadFilePath, profile);
            PostRequest(request);
            var document = ToDocument(data?.Profile);
            if (document != null)
            {
                // The folder id is written onto the result, linking the new document to the folder
                // it was uploaded into.
                document.Parent_ID = wDestinationFolder.ID;
            }

            return document;
        }

        public bool RelateFixedFormatDocument(IWDocument wSourceDoc, IWDocument wDestinationDoc)
        {
            throw new NotSupportedException();
        }

        public string GetVirtualDocument(string database)
        {
            throw new NotSupportedException();
        }

        public string GetVirtualVersion(IWObject wObj)
        {
            throw new NotSupportedException();
        }

        public object[] GetDocumentPath(IWObject wObj)
        {
            throw new NotSupportedException();
        }

        public string GetLatestVersionId(IWObject wObj)
        {
            var request = Run(new Work.RestServices.WRestDocumentVersionLatest(wObj.Database, wObj.ID));
            var data = request.Get();
            PostRequest(request);
            // No response, or no data in it, gives null.
            return data?.Data?.Id;
        }

        public IWDocument[] GetDocumentVersions(IWObject wObj)
        {
            return GetDocumentVersions(wObj, 0);
        }

        public IWDocument[] GetDocumentVersions(IWObject wObj, int limit)
        {
            // A plain object is wrapped in a WDocument that holds only its ID and Database,
            // because the request is built from a document.
            var request = Run(new WRestDocumentVersions(wObj as IWDocument ?? new WDocument { ID = wObj.ID, Database = wObj.Database }));
            // A limit of zero or less sends no limit parameter; the overload without a limit
            // passes zero.
            if (limit > 0)
            {
                request.Query.Add("limit", limit);
            }

            var data = request.Get();
            PostRequest(request);
            // A response without items gives an empty array, never null.
            return data?.Items?.Select(WRestContracts.Convert).ToArray() ?? new IWDocument[0];
        }

        public IWDocument[] GetCheckedOutDocuments(Dictionary<string, string[]> selectedFilters = null)
        {
            var request = Run(new Work.RestServices.WRestCheckedOutDocuments());
            if (selectedFilters != null)
            {
                request.Query.AddRange(selectedFilters);
            }

            var data = request.Get();
            PostRequest(request);
            return data?.Results?.Select(ToDocument).Where(d => d != null).ToArray() ?? new IWDocument[0];
        }

        public IWDocument[] SearchDocuments(string database, Dictionary<string, object> filterParameters, int limit, out bool overflow, List<string> profileFields = null)
        {
            var request = Run(new Work.RestServices.WRestSearchDocuments(database));
            // The out overflow flag comes straight from the search request; a null profileFields
            // list sends no field selection.
            var data = request.Post(new Work.RestServices.WRestSearchDocuments.PostData
            {
                searchFilters = filterParameters,
                Limit = limit,
                docProfileFields = profileFields == null ? null : new Work.RestServices.WRestSearchDocuments.DocProfileFields { docProfileFields = profileFields.ToArray() }
            }, out overflow);
            PostRequest(request);
            return data?.Select(ToDocument).Where(d => d != null).ToArray() ?? new IWDocument[0];
        }

        public IWDocumentClass[] GetDocumentClasses(IWRestQuery query)
        {
            // Uses the logged-in user's preferred database; the sub-class overload below does the
            // same.
            return GetDocumentClasses(RestConnector.LoginUser.preferred_database, query);
        }

        public IWDocumentClass[] GetDocumentClasses(string database, IWRestQuery query)
        {
            var request = Run(new Work.RestServices.WRestDocumentClass(database));
            request.Query.Add(query);
            var data = request.Get();
            PostRequest(request);
            return data?.Results?.Select(WRestConvert.ToWDocumentClass).ToArray() ?? new IWDocumentClass[0];
        }

        public IWDocumentSubClass[] GetDocumentSubClasses(string parentId, IWRestQuery query)
        {
            return GetDocumentSubClasses(RestConnector.LoginUser.preferred_database, parentId, query);
        }

        public IWDocumentSubClass[] GetDocumentSubClasses(string database, string parentId, IWRestQuery query)
        {
            var request = Run(new Work.RestServices.WRestDocumentSubClass(database, parentId));
            request.Query.Add(query);
            var data = request.Get();
            PostRequest(request);
            return data?.Results?.Select(WRestConvert.ToWDocumentSubClass).ToArray() ?? new IWDocumentSubClass[0];
        }

        /// <summary>
        /// Holds nothing to release; the connector is shared with the agency's other agents and is
        /// not disposed here.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
