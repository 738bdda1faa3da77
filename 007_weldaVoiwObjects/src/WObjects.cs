using weldaVo.IWInterfaces;
using weldaVo.Utilities;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace weldaVo.iwObjects
{
    [ComVisible(true)]
    [Guid("510EB3FF-7C05-471F-9F98-22F309A24D56")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("weldaVo.iwObjects.WObjects")]
    public class WObjects : IWObjects, IEnumerable
    {
        private const string TYPE_DOCUMENT = "document", TYPE_DOCUMENT_SHORTCUT = "document_shortcut", TYPE_EMAIL = "email";
        private const string TYPE_FOLDER = "folder", TYPE_FOLDER_SHORTCUT = "folder_shortcut";
        private const string TYPE_WORKSPACE = "workspace", TYPE_WORKSPACE_SHORTCUT = "workspace_shortcut";
        /// <summary>
        /// Untyped list; members are expected to be IWObject, and ItemByID casts every member.
        /// </summary>
        private ArrayList m_list = new();
        private readonly string _strServerName;
        public WObjects()
        {
        }

        public WObjects(string json, string serverName)
        {
            _strServerName = serverName;
            Initialize(json);
        }

        public WObjects(IEnumerable<IWObject> objects)
        {
            m_list.AddRange(objects.ToArray());
        }

        /// <summary>
        /// Construct IWObjects from json, it could be collection, or just one object
        /// </summary>
        /// <param name="json"></param>
        private void Initialize(string json)
        {
            // Empty input and an empty JSON object both leave the collection empty.
            if (string.IsNullOrWhiteSpace(json) || json == "{}")
            {
                return;
            }

            Log.Debug("Initialize for: " + json);

            JToken contentsItem = null;

            try
            {
                contentsItem = JToken.Parse(json);
            }
            catch
            {
                Log.Warn(string.Format("Not valid json file: {0}", json));
            }

            try
            {
                // Scalars, empty arrays, empty objects and non-JSON input all go to the ID-list
                // path.
                if (contentsItem != null && contentsItem.HasValues)
                {
                    if (contentsItem is JArray)
                    {
                        var children = contentsItem.Children();
                        foreach (var item in children)
                        {
                            ProcessJtoken(item);
                        }
                    }
                    else
                    {
                        // Single objects may be wrapped under "data", "profile" or "doc_profile";
                        // the first one found wins, otherwise the object itself is used.
                        var data = contentsItem.SelectToken("data");
                        if (data == null)
                        {
                            data = contentsItem.SelectToken("profile");
                        }

                        if (data == null)
                        {
                            data = contentsItem.SelectToken("doc_profile");
                        }

                        if (data == null)
                        {
                            data = contentsItem;
                        }

                        ProcessJtoken(data);
                    }
                }
                else
                {
                    BuildCollectionFromIDs(json);
                }
            }
            catch (Exception ex)
            {
                Log.Error("Initialize failed", ex);
            }
        }

        /// <summary>
        /// Build IWObjects collection from ids in format, id1,id2.
        /// </summary>
        private void BuildCollectionFromIDs(string json)
        {
            if (string.IsNullOrEmpty(json))
            {
                return;
            }

            var ids = json.Split(',');
            var internalUtil = new InternalUtil();
            foreach (var id in ids)
            {
                // An empty entry stops the loop, so IDs after ",," or after a trailing comma are
                // ignored.
                if (string.IsNullOrEmpty(id))
                    break;

                var doc = internalUtil.GetPartialObjectInfoFromID(id);
                if (doc != null)
                {
                    doc.ServerName = _strServerName;
                }
                // When no details are found for an ID, a bare object built from the ID alone is
                // added instead.
                AddItem(doc ?? new WObject(null, id, _strServerName));
            }
        }

        public IWObject ItemByID(string id)
        {
            foreach (var wDoc in m_list)
            {
                // Exact, case-sensitive match; the first match wins.
                if (string.CompareOrdinal(((IWObject)wDoc).ID, id) == 0)
                {
                    return wDoc as IWObject;
                }
            }
            return null;
        }

        public IWObject Item(int index)
        {
            if (index >= 0 && index < m_list.Count)
            {
                return m_list[index] as IWObject;
            }
            return null;
        }

        public int Count { get { return m_list.Count; } }

        public System.Collections.IEnumerator GetEnumerator()
        {
            return m_list.GetEnumerator();
        }

        /// <summary>
        /// Exposes the live list, so callers' changes affect this collection.
        /// </summary>
        public ArrayList InternalList { get { return m_list; } }

        public void AddItem(IWObject doc)
        {
            if (doc != null)
            {
                m_list.Add(doc);
            }
        }

        public void AppendWObjects(IWObjects colObjects)
        {
            if (colObjects != null && colObjects.Count > 0)
            {
                foreach (IWObject item in colObjects)
                {
                    m_list.Add(item);
                }
            }
        }

        /// <summary>
        /// Other types give an empty collection.
        /// </summary>
        public IWObjects Filter(WSTypes type)
        {
            var objectsFiltered = new WObjects();
            if (type == WSTypes.WSTYPE_DOCUMENT)
            {
                foreach (var obj in m_list)
                {
                    if (obj is IWDocument doc)
                        objectsFiltered.AddItem(doc);
                }
            }
            else if (type == WSTypes.WSTYPE_FOLDER)
            {
                foreach (var obj in m_list)
                {
                    if (obj is IWFolder doc)
                        objectsFiltered.AddItem(doc);
                }
            }
            else if (type == WSTypes.WSTYPE_WORKSPACE)
            {
                foreach (var obj in m_list)
                {
                    if (obj is IWWorkspace doc)
                        objectsFiltered.AddItem(doc);
                }
            }
            return objectsFiltered;
        }

        public void DescendingSort()
        {
            var shouldSort = true;

            //If First document in the list is checked out and has checkout date empty or min value or max value donot sort
            if (m_list != null && m_list.Count > 0)
            {
                var wObject = m_list[0] as IWObject;
                // The sort is skipped when the first item is checked out with no usable checkout
                // date (MinValue or MaxValue).
                if (wObject is IWDocument
                    && (wObject as IWDocument).IsCheckedOut
                    && ((wObject as IWDocument).checkout_date == DateTime.MinValue
                    || (wObject as IWDocument).checkout_date == DateTime.MaxValue)
                    )
                {
                    shouldSort = false;
                }
            }

            if (shouldSort)
            {
                //Sort as Folders, Workspace, Documents
                m_list.Sort(new WTypenDatetimeComparer());
            }
        }

        public void GetSubList(int index = 0, int nCount = 0)
        {
            if (nCount == 0)
                return;

            // The list is cut only when it is longer than nCount; an index plus nCount past the
            // end keeps the remaining items.
            if (m_list != null && m_list.Count > nCount)
            {
                m_list = m_list.GetRange(index, Math.Min(nCount, m_list.Count - index));
            }
        }

        public void Clear()
        {
            m_list.Clear();
        }

        /// <summary>
        /// Process json token to convert into respective entity.
        /// </summary>
        /// <param name="docToken">Json token which will be converted to respective entity if the type of json token is respective type.</param>
        private void ProcessJtoken(JToken docToken)
        {
            if (docToken == null)
            {
                return;
            }

            // Throws when "wstype" is missing; the exception is caught and logged by Initialize,
            // and later items are lost.
            var wstype = docToken["wstype"].ToString();
            // The document-shortcut check is case-sensitive, unlike the others; unknown types are
            // ignored.
            if (string.Compare(wstype, TYPE_DOCUMENT, StringComparison.OrdinalIgnoreCase) == 0 || string.Compare(wstype, TYPE_DOCUMENT_SHORTCUT) == 0)
            {
                AddItem(new WDocument(docToken.ToString(), _strServerName));
            }
            else if (string.Compare(wstype, TYPE_FOLDER, StringComparison.OrdinalIgnoreCase) == 0)
            {
                AddItem(new WFolder(docToken.ToString(), _strServerName));
            }
            else if (string.Compare(wstype, TYPE_FOLDER_SHORTCUT, StringComparison.OrdinalIgnoreCase) == 0)
            {
                // Shortcuts are built without the server name.
                AddItem(new WFolderShortcut(docToken.ToString()));
            }
            else if (string.Compare(wstype, TYPE_WORKSPACE, StringComparison.OrdinalIgnoreCase) == 0)
            {
                AddItem(new WWorkspace(docToken.ToString(), _strServerName));
            }
            else if (string.Compare(wstype, TYPE_WORKSPACE_SHORTCUT, StringComparison.OrdinalIgnoreCase) == 0)
            {
                AddItem(new WWorkspaceShortcut(docToken.ToString()));
            }
            else if (string.Compare(wstype, TYPE_EMAIL, StringComparison.OrdinalIgnoreCase) == 0)
            {
                var mail = new WEmail(docToken.ToString())
                {
                    ServerName = _strServerName
                };

                AddItem(mail);
            }
        }

        /// <summary>
        /// Additionaly verify if we already have the same document in the collection.
        /// There was a case where part of the code sends XML from filesystem, where author is different from the
        /// one in the database and we are getting the same document twice, lusca should prevent this kind of duplication.
        /// This is a schema where we are adding the same document from the different sources at the same time.
        /// - Smartview [XML/Filesystem]
        /// - + [XML DB] + [Lusca Versions DB] = Result in Smartview
        /// Allow two different versions of same document to to added.
        /// </summary>
        /// <param name="wObj">Object which we need to add to the collection</param>
        /// <returns>True if we already have same document (different version). False otherwise</returns>
        public bool DocumentExists(IWObject wObj)
        {
            // Only documents with a positive version are checked.
            if (wObj is not IWObjectBase checkDoc || checkDoc.BaseVersion <= 0)
                return false;
            foreach (var it in m_list)
            {
                // True only for the same number and database with a different version; an
                // identical version is not reported.
                if (it is IWObjectBase myDoc && myDoc.BaseNumber > 0 && myDoc.BaseVersion > 0 && 
                    checkDoc.BaseNumber == myDoc.BaseNumber && checkDoc.BaseVersion != myDoc.BaseVersion &&
                    string.Compare(checkDoc.Database, myDoc.Database, StringComparison.OrdinalIgnoreCase) == 0)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Sorts the elements in a list using the specified System.Collections.IComparer interface.
        /// </summary>
        /// <param name="comparer">The System.Collections.IComparer implementation to use when comparing elements.</param>
        public void Sort(System.Collections.IComparer comparer)
        {
            if (m_list != null && m_list.Count > 0)
            {
                m_list.Sort(comparer);
            }
        }
    }
}
