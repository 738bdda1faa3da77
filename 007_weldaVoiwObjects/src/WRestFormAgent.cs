/*
 * Fetches the list of field names that the server's form configuration marks for a database and
 * form type, and turns those names into WSProfileAttributeID values. Each public method names one
 * form type ("edit_document", "edit_workspace" or "new_document"), hands it to GetVisibleFields
 * for the server call, and passes the returned string array to the static Convert mapping. The
 * constructor is private, so callers obtain instances through the CreateInstance delegate, which
 * passes in the connector that every request later uses. No state is kept between calls apart from
 * that connector.
 */
using weldaVo.IWInterfaces;
using weldaVo.Utilities;
using weldaVo.Work.RestServices;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace weldaVo.iwObjects
{
    public class WRestFormAgent : WRestOnlineAgentBase, IWRestFormAgent
    {

        #region static
 
        /// <summary>
        /// Settable factory and the only public way to create an agent, since the constructor is
        /// private. Assigning a different delegate changes what every caller going through
        /// CreateInstance receives, including callers expecting this class.
        /// </summary>
        public static Func<IWRestConnector, IWRestFormAgent> CreateInstance { get; set; } =
            (c) => new WRestFormAgent(c);

        #endregion

        #region constructor
        private WRestFormAgent(IWRestConnector c) : base(c)
        {
            // Stores the connector on RestConnector after the base constructor has been given the
            // same connector; GetVisibleFields reads it from here for each request.
            this.RestConnector = c;
        }
        #endregion

        #region members
 
        /// <summary>
        /// Builds a WRestForm request for the given database and form type, sends it, and returns
        /// the field names from its FormData. The result is null when no form data came back, and
        /// callers must handle that null.
        /// </summary>
        private string[] GetVisibleFields(string database, string formType)
        {
            Log.TraceEnter();
            // Declared outside the using block so the data read inside it can be returned after
            // the request object is disposed.
            WRestForm.GetData getDataRes = null;
            // The connector is set on the request object so that it goes to the same server and
            // session as the rest of this agent's calls.
            using (var apiObject = new WRestForm(database, formType) { Connector = this.RestConnector })
            {
                // Get is called before PostRequest, and that order of the two calls is kept here.
                apiObject.Get();
                this.PostRequest(apiObject);
                // FormData is read while still inside the using block, before the request object
                // is disposed.
                getDataRes = apiObject.FormData;
            }
            Log.TraceExit();
            // The null-conditional returns null, not an empty array, when FormData is missing.
            return getDataRes?.Fields;
        }
        /// <summary>
        /// Gets the document form fields
        /// </summary>
        /// <param name="database"></param>
        /// <returns></returns>
        public WSProfileAttributeID[] GetDocumentVisibleFields(string database)
        {
            // check client config from system admin to see which fields are visibile on doc edit
            return WRestFormAgent.Convert(GetVisibleFields(database, "edit_document"));
        }

        /// <summary>
        /// Gets the workspace form fields
        /// </summary>
        /// <param name="database"></param>
        /// <returns></returns>
        public WSProfileAttributeID[] GetWorkspaceVisibleFields(string database)
        {
            // check client config from system admin to see which fields are visibile on existing workspace edit
            var list = this.GetVisibleFields(database, "edit_workspace");
            // A null list becomes an empty array; Convert would also return an empty array for
            // null, so this branch gives the same result as the document path, which passes the
            // list straight through.
            var res = (list != null) ?
                WRestFormAgent.Convert(list) :
                Array.Empty<WSProfileAttributeID>();

            // Callers always get a non-null array, possibly of length zero.
            return res;
        }

        /// <summary>
        /// Gets the new document fields
        /// </summary>
        /// <param name="database"></param>
        /// <returns></returns>
        public WSProfileAttributeID[] GetNewDocumentFields(string database)
        {
            // check client config from system admin to see which fields are visibile doc creation
            var list = this.GetVisibleFields(database, "new_document");
            // Same null handling as the workspace method: no form data from the server gives an
            // empty array rather than null.
            var res = (list != null) ? 
                WRestFormAgent.Convert(list) : 
                Array.Empty<WSProfileAttributeID>();
            // The returned array keeps the server's field order, so callers that lay out fields in
            // sequence follow that order.
            return res;
        }
        /// <summary>
        /// This method converts a list of WS profile attribute fields to IWnterface profile attribute fields.
        /// </summary>
        /// <param name="fields">WS profile attribute fields.</param>
        /// <returns>List of interface profile attribute fields.</returns>
        private static WSProfileAttributeID[] Convert(IReadOnlyList<string> fields)
        {
            // Collects results in the same order as the input names; a name that appears twice in
            // the input is added twice.
            List<WSProfileAttributeID> tmp = new List<WSProfileAttributeID>();
            // A null input skips the loop and yields an empty array, so Convert never returns
            // null.
            if( fields != null )
            {
                // The string[] from GetVisibleFields is accepted here because arrays implement
                // IReadOnlyList<string>.
                for (int i = 0; i< fields.Count; i++)
                {
                    // Matching is exact and case-sensitive, and there is no default branch, so any
                    // unrecognised name is silently dropped. For example, ["name", "Foo",
                    // "custom3"] gives [NAME, CUSTOM3], an array of two entries from three inputs.
                    switch (fields[i])
                    {
                        // Each case adds exactly one enum value; the server's snake_case names map
                        // onto the enum members without underscores.
                        case "owner" :
                        {
                            tmp.Add(WSProfileAttributeID.OWNER);
                            break;
                        }

                        case "author" :
                        {
                            tmp.Add(WSProfileAttributeID.AUTHOR);
                            break;
                        }

                        // "checked_out" maps to CHECKEDOUT, and the next case maps
                        // "checkout_location" to a separate member, so the two names stay
                        // distinct.
                        case "checked_out" :
                        {
                            tmp.Add(WSProfileAttributeID.CHECKEDOUT);
                            break;
                        }

                        case "checkout_location" :
                        {
                            tmp.Add(WSProfileAttributeID.CHECKOUTLOCATION);
                            break;
                        }

                        case "class" :
                        {
                            tmp.Add(WSProfileAttributeID.CLASS);
                            break;
                        }

                        case "comments" :
                        {
                            tmp.Add(WSProfileAttributeID.COMMENTS);
                            break;
                        }

                        case "create_date" :
                        {
                            tmp.Add(WSProfileAttributeID.CREATEDATE);
                            break;
                        }

                        // The custom fields run from "custom1" to "custom30", each going to the
                        // enum member with the same number; a name such as "custom31" has no case
                        // and is dropped.
                        case "custom1" :
                        {
                            tmp.Add(WSProfileAttributeID.CUSTOM1);
                            break;
                        }

                        case "custom2" :
                        {
                            tmp.Add(WSProfileAttributeID.CUSTOM2);
                            break;
                        }

                        case "custom3" :
                        {
                            tmp.Add(WSProfileAttributeID.CUSTOM3);
                            break;
                        }

                        case "custom4" :
                        {
                            tmp.Add(WSProfileAttributeID.CUSTOM4);
                            break;
                        }

                        case "custom5" :
                        {
                            tmp.Add(WSProfileAttributeID.CUSTOM5);
                            break;
                        }

                        case "custom6" :
                        {
                            tmp.Add(WSProfileAttributeID.CUSTOM6);
                            break;
                        }

                        case "custom7" :
                        {
                            tmp.Add(WSProfileAttributeID.CUSTOM7);
                            break;
                        }

                        case "custom8" :
                        {
                            tmp.Add(WSProfileAttributeID.CUSTOM8);
                            break;
                        }

                        case "custom9" :
                        {
                            tmp.Add(WSProfileAttributeID.CUSTOM9);
                            break;
                        }

                        case "custom10" :
                        {
                            tmp.Add(WSProfileAttributeID.CUSTOM10);
                            break;
                        }

                        case "custom11" :
                        {
                            tmp.Add(WSProfileAttributeID.CUSTOM11);
                            break;
                        }

                        case "custom12" :
                        {
                            tmp.Add(WSProfileAttributeID.CUSTOM12);
                            break;
                        }

                        case "custom13" :
                        {
                            tmp.Add(WSProfileAttributeID.CUSTOM13);
                            break;
                        }

                        case "custom14" :
                        {
                            tmp.Add(WSProfileAttributeID.CUSTOM14);
                            break;
                        }
                        // Like every other custom case, "custom15" maps to the matching enum
                        // member.
                        case "custom15":
                        {
                            tmp.Add(WSProfileAttributeID.CUSTOM15);
                            break;
                        }

                        case "custom16" :
                        {
                            tmp.Add(WSProfileAttributeID.CUSTOM16);
                            break;
                        }

                        case "custom17" :
                        {
                            tmp.Add(WSProfileAttributeID.CUSTOM17);
                            break;
                        }

                        case "custom18" :
                        {
                            tmp.Add(WSProfileAttributeID.CUSTOM18);
                            break;
                        }

                        case "custom19" :
                        {
                            tmp.Add(WSProfileAttributeID.CUSTOM19);
                            break;
                        }

                        case "custom20" :
                        {
                            tmp.Add(WSProfileAttributeID.CUSTOM20);
                            break;
                        }

                        case "custom21" :
                        {
                            tmp.Add(WSProfileAttributeID.CUSTOM21);
                            break;
                        }

                        case "custom22" :
                        {
                            tmp.Add(WSProfileAttributeID.CUSTOM22);
                            break;
                        }

                        case "custom23" :
                        {
                            tmp.Add(WSProfileAttributeID.CUSTOM23);
                            break;
                        }

                        case "custom24" :
                        {
                            tmp.Add(WSProfileAttributeID.CUSTOM24);
                            break;
                        }

                        case "custom25" :
                        {
                            tmp.Add(WSProfileAttributeID.CUSTOM25);
                            break;
                        }

                        case "custom26" :
                        {
                            tmp.Add(WSProfileAttributeID.CUSTOM26);
                            break;
                        }

                        case "custom27" :
                        {
                            tmp.Add(WSProfileAttributeID.CUSTOM27);
                            break;
                        }

                        case "custom28" :
                        {
                            tmp.Add(WSProfileAttributeID.CUSTOM28);
                            break;
                        }

                        case "custom29" :
                        {
                            tmp.Add(WSProfileAttributeID.CUSTOM29);
                            break;
                        }

                        case "custom30" :
                        {
                            tmp.Add(WSProfileAttributeID.CUSTOM30);
                            break;
                        }

                        // "default_security" maps to DEFAULTSECURITY, dropping the underscore like
                        // the other multi-word names.
                        case "default_security" :
                        {
                            tmp.Add(WSProfileAttributeID.DEFAULTSECURITY);
                            break;
                        }

                        // The server calls this field "document_number", but the enum member is
                        // the shorter DOCNUMBER.
                        case "document_number" :
                        {
                            tmp.Add(WSProfileAttributeID.DOCNUMBER);
                            break;
                        }

                        case "edit_date" :
                        {
                            tmp.Add(WSProfileAttributeID.EDITDATE);
                            break;
                        }

                        case "is_archived" :
                        {
                            tmp.Add(WSProfileAttributeID.ISARCHIVED);
                            break;
                        }

                        case "is_declared" :
                        {
                            tmp.Add(WSProfileAttributeID.ISDECLARED);
                            break;
                        }

                        case "last_user" :
                        {
                            tmp.Add(WSProfileAttributeID.LASTUSER);
                            break;
                        }

                        // "name" and "description" are separate fields and map to separate
                        // members.
                        case "name" :
                        {
                            tmp.Add(WSProfileAttributeID.NAME);
                            break;
                        }

                        case "description" :
                        {
                            tmp.Add(WSProfileAttributeID.DESCRIPTION);
                            break;
                        }

                        // "operator" is one of the plain fields the server may list, and it maps
                        // to OPERATOR.
                        case "operator" :
                        {
                            tmp.Add(WSProfileAttributeID.OPERATOR);
                            break;
                        }

                        case "related_documents" :
                        {
                            tmp.Add(WSProfileAttributeID.RELATEDDOCUMENTS);
                            break;
                        }

                        // Two server names share one enum value: both "where_used" and
                        // "container_where_used" give WHEREUSED, so a list holding both yields
                        // WHEREUSED twice.
                        case "where_used" :
                        case "container_where_used" :
                        {
                            tmp.Add(WSProfileAttributeID.WHEREUSED);
                            break;
                        }

                        // "size" maps to SIZE; like the other cases it is added at the position
                        // where it appeared in the input list.
                        case "size" :
                        {
                            tmp.Add(WSProfileAttributeID.SIZE);
                            break;
                        }

                        case "subclass" :
                        {
                            tmp.Add(WSProfileAttributeID.SUBCLASS);
                            break;
                        }

                        // "type" and "subclass" map to their own members, separate from "class",
                        // which was handled earlier.
                        case "type" :
                        {
                            tmp.Add(WSProfileAttributeID.TYPE);
                            break;
                        }

                        // "version" is the last recognised name; anything after this point in the
                        // switch is not matched.
                        case "version" :
                        {
                            tmp.Add(WSProfileAttributeID.VERSION);
                            break;
                        }
 
                    }

                }

            }

            // The array length equals the number of recognised names in the input, which is never
            // more than the input count.
            return tmp.ToArray();
        }
        #endregion
    }
}
