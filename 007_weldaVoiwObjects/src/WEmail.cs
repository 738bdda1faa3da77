/*
 * Models an email as a document whose fields are filled either by the caller or from a JSON
 * payload, read from a "data" object or else from the top level. Recipient, sender and date
 * properties keep no fields of their own: they read and write profile attributes through
 * SetAttributeByID and GetAttributeValueByID. This class's SetAttributeByID turns both email dates
 * into DateTime before storing them. Subject, conversation details and the document type are plain
 * properties. InternalID is built on demand from the document's link, database, number and version
 * unless a value has been set.
 */
using System;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

using weldaVo.IWInterfaces;
using weldaVo.Utilities;
using Newtonsoft.Json.Linq;

namespace weldaVo.iwObjects
{
    /// <summary> 
    /// Private email object is service object that exists during the session, but is not committed to database.
    /// </summary> 
    [ComVisible(true), Guid("F095A71F-3A6B-4884-BBB0-AFC68D4037A7"), ClassInterface(ClassInterfaceType.None)]
    [ProgId("weldaVo.iwObjects.WEmail")]
    public class WEmail : WDocument, IWEmail
    {
        /// <summary>
        /// Explicit value for InternalID; while it is null or empty, the getter derives the id
        /// instead.
        /// </summary>
        private string _internalID;

        /// <summary>
        /// Initialize an empty instance of weldaVo.iwObjects.WEmail class
        /// </summary>
        public WEmail()
        {
        }

        /// <summary>
        /// Initialize an instance of weldaVo.iwObjects.WEmail class with a JSON string
        /// </summary>
        /// <param name="json">A string containing JSON representation of an instance of weldaVo.iwObjects.WEmail</param>
        public WEmail(string json) : base(json, null, null)
        {
            // The base constructor receives the same JSON, and this constructor parses it again to
            // read the email-specific fields.
            Log.TraceEnter();
            JObject jObject = null;

            // Parse errors are caught and logged with the full text, leaving an email with only
            // what the base constructor set.
            try
            {
                jObject = JObject.Parse(json);
            }
            catch
            {
                Log.Warn(string.Format("Not valid json file: {0}", json));
            }

            // Each early return calls TraceExit first, so trace entry and exit stay paired.
            if (jObject == null)
            {
                Log.TraceExit();
                return;
            }

            JToken jToken = jObject.SelectToken("data");
            if (jToken == null)
            {
                // Newtonsoft treats an empty path as the token itself, so a payload without a
                // "data" wrapper is read from the top-level object.
                jToken = jObject.SelectToken("");
                if (jToken == null)
                {
                    Log.TraceExit();
                    return;
                }
            }

            // The count is converted through IConvertible, so a number or a numeric string such as
            // "3" becomes 3.
            if (jToken["conversation_count"] != null)
                this.ConversationCount = (long)Convert.ChangeType(jToken["conversation_count"], typeof(long));

            // Recipients and sender are stored as the raw tokens, or as null when a key is absent;
            // the string getters convert them later.
            SetAttributeByID(WSProfileAttributeID.WS_ATTR_CC, jToken["cc"]);
            SetAttributeByID(WSProfileAttributeID.WS_ATTR_BCC, jToken["bcc"]);
            SetAttributeByID(WSProfileAttributeID.WS_ATTR_TO, jToken["to"]);
            SetAttributeByID(WSProfileAttributeID.WS_ATTR_FROM, jToken["from"]);            

            if (jToken["subject"] != null)
                this.Subject = jToken["subject"].ToString();

            if (jToken["conversation_id"] != null)
                this.ConversationID = jToken["conversation_id"].ToString();

            if (jToken["conversation_name"] != null)
                this.ConversationName = jToken["conversation_name"].ToString();

            // When received_date is missing, the value falls back to the "custom22" key. For
            // example, a payload with only custom22 still sets WS_ATTR_EMAIL_RECEIVED_DATE, and
            // with neither key the attribute is stored as null.
            if (jToken["received_date"] != null)
                SetAttributeByID(WSProfileAttributeID.WS_ATTR_EMAIL_RECEIVED_DATE, jToken["received_date"]);
            else
                SetAttributeByID(WSProfileAttributeID.WS_ATTR_EMAIL_RECEIVED_DATE, jToken["custom{0}".Replace("{0}", "22")]);

            // The sent date uses the same fallback, with the "custom21" key.
            if (jToken["sent_date"] != null)
                SetAttributeByID(WSProfileAttributeID.WS_ATTR_EMAIL_DATE, jToken["sent_date"]);
            else
                SetAttributeByID(WSProfileAttributeID.WS_ATTR_EMAIL_DATE, jToken["custom{0}".Replace("{0}", "21")]);            
            
            Log.TraceExit();
        }

        /// <summary>
        /// object id alias
        /// </summary>
        public string ObjectID { get => ID; }

        /// <summary>
        /// Email conversation counter (optional)
        /// </summary>
        public long ConversationCount { get; set; }

        /// <summary>
        /// Carbon copy recipients (optional)
        /// </summary>
        public string CC
        {
            // Returns the attribute as a string, or an empty string when it is unset; the getters
            // for BCC, From, To and Database follow the same pattern.
            get
            {
                object attr = GetAttributeValueByID(WSProfileAttributeID.WS_ATTR_CC);
                if (attr != null)
                {
                    object obj = Convert.ChangeType(attr, typeof(string));
                    if (obj != null)
                    {
                        return (string)obj;
                    }
                }
                return string.Empty;
            }
            set
            {
                SetAttributeByID(WSProfileAttributeID.WS_ATTR_CC, value);
            }
        }

        /// <summary>
        /// Blind copy recipients (optional)
        /// </summary>
        public string BCC
        {
            get
            {
                object attr = GetAttributeValueByID(WSProfileAttributeID.WS_ATTR_BCC);
                if (attr != null)
                {
                    object obj = Convert.ChangeType(attr, typeof(string));
                    if (obj != null)
                    {
                        return (string)obj;
                    }
                }
                return string.Empty;
            }
            set
            {
                SetAttributeByID(WSProfileAttributeID.WS_ATTR_BCC, value);
            }
        }

        /// <summary>
        /// Gets or sets id of the conversation this email belongs to t (default value null)
        /// </summary>
        public string ConversationID { get; set; }

        /// <summary>
        /// Gets or sets conversation name (default value null)
        /// </summary>
        public string ConversationName { get; set; }

        /// <summary>
        /// Gets or sets the library
        /// </summary>
        public string Database
        {
            get
            {
                object attr = GetAttributeValueByID(WSProfileAttributeID.WS_ATTR_WORKSPACE_ID);
                if (attr != null)
                {
                    object obj = Convert.ChangeType(attr, typeof(string));
                    if (obj != null)
                    {
                        return (string)obj;
                    }
                }
                return string.Empty;
            }
            // Keeps the workspace id attribute and the Workspace object's database in step,
            // creating a WWorkspace on first use so the assignment never lands on null.
            set
            {
                SetAttributeByID(WSProfileAttributeID.WS_ATTR_WORKSPACE_ID, value);

                if (Workspace == null)
                {
                    Workspace = new WWorkspace();
                }
                Workspace.Database = value;
            }
        }

        /// <summary>
        /// Gets or sets type of the document (MSG, EML...) (optional)
        /// </summary>
        public string DocType { get; set; }

        /// <summary>
        /// Gets or sets email sender (optional)
        /// </summary>
        public string From
        {
            get
            {
                object attr = GetAttributeValueByID(WSProfileAttributeID.WS_ATTR_FROM);
                if (attr != null)
                {
                    object obj = Convert.ChangeType(attr, typeof(string));
                    if (obj != null)
                    {
                        return (string)obj;
                    }
                }
                return string.Empty;
            }
            set
            {
                SetAttributeByID(WSProfileAttributeID.WS_ATTR_FROM, value);
            }
        }

        /// <summary>
        /// Gets or sets email receiving date (optional)
        /// </summary>
        public DateTime ReceiveDate
        {
            // A missing or unconvertible value yields new DateTime(0), and conversion exceptions
            // are caught here rather than reaching the caller.
            get
            {
                object attr = GetAttributeValueByID(WSProfileAttributeID.WS_ATTR_EMAIL_RECEIVED_DATE);
                if (attr == null)
                {
                    return new DateTime(0);
                }

                try
                {
                    // DateTime values and convertible date strings return here, which is the
                    // normal path for values stored by this class's SetAttributeByID.
                    object obj = Convert.ChangeType(attr, typeof(DateTime));
                    if (obj != null)
                    {
                        return (DateTime)obj;
                    }

                    long n = (long)Convert.ChangeType(attr, typeof(long));
                    if (n == 0) { return new DateTime(0); }
                    return MiscUtility.FromUnixTime(n);
                }
                catch
                {
                }

                return new DateTime(0);
            }
            set
            {
                SetAttributeByID(WSProfileAttributeID.WS_ATTR_EMAIL_RECEIVED_DATE, value);
            }
        }
        
        /// <summary>
        /// Gets or sets email sending date (optional)
        /// </summary>
        public DateTime SentDate 
        { 
            // Works like ReceiveDate for the sent-date attribute, returning new DateTime(0) when
            // the value is missing or cannot be converted.
            get 
            {
                object attr = GetAttributeValueByID(WSProfileAttributeID.WS_ATTR_EMAIL_DATE);
                if (attr == null)
                {
                    return new DateTime(0);
                }

                try
                {
                    object obj = Convert.ChangeType(attr, typeof(DateTime));
                    if (obj != null)
                    {
                        return (DateTime)obj;
                    }

                    long n = (long)Convert.ChangeType(attr, typeof(long));
                    if (n == 0) { return new DateTime(0); }
                    return MiscUtility.FromUnixTime(n);
                }
                catch
                {
                }

                return new DateTime(0);
            }
            set
            {
                // Goes through this class's SetAttributeByID, so the DateTime is stored as given.
                SetAttributeByID(WSProfileAttributeID.WS_ATTR_EMAIL_DATE, value);
            } 
        }

        /// <summary>
        /// Gets or sets email subject (optional)
        /// </summary>
        public string Subject { get; set; }

        /// <summary>
        /// Gets or sets email recipient (optional)
        /// </summary>
        public string To
        {
            get
            {
                object attr = GetAttributeValueByID(WSProfileAttributeID.WS_ATTR_TO);
                if (attr != null)
                {
                    object obj = Convert.ChangeType(attr, typeof(string));
                    if (obj != null)
                    {
                        return (string)obj;
                    }
                }
                return string.Empty;
            }
            set
            {
                SetAttributeByID(WSProfileAttributeID.WS_ATTR_TO, value);
            }
        }

        /// <summary>
        /// Gets or sets the internal id of the email
        /// </summary>
        public string InternalID
        {
            get
            {
                if (!string.IsNullOrEmpty(_internalID))
                {
                    return _internalID;
                }

                if (!string.IsNullOrEmpty(this.ID) && !string.IsNullOrEmpty(this.IWL))
                {
                    string dms = string.Empty;
                    // Takes the shortest text between ":dms=" and the next "&". A link whose dms
                    // value is the last parameter, with no "&" after it, does not match, and ID is
                    // returned. A match that runs past the one-second timeout throws
                    // RegexMatchTimeoutException, which is not caught here.
                    var match = Regex.Match(this.IWL, @":dms=(.+?)\&", RegexOptions.None, TimeSpan.FromSeconds(1));
                    if (match.Success)
                    {
                        dms = match.Groups[1].Value;
                    }

                    if (!string.IsNullOrEmpty(dms))
                    {
                        // For example, dms "srv", Database "LIB", DocNum 42 and VersionNumber 3
                        // give "srv:LIB!42.3".
                        return string.Format("{0}:{1}!{2}.{3}", dms, this.Database, this.DocNum, this.VersionNumber);
                    }
                }

                // Reached when no explicit value is set, when ID or IWL is empty, or when no dms
                // value is found.
                return this.ID; // default value
            }
            set
            {
                // Setting null or an empty string turns the derived id back on.
                _internalID = value;
            }
        }

        /// <summary>
        /// Sets Attribute value with supplied attribute id
        /// </summary>
        /// <param name="Attribute">Value from WSProfileAttributeID</param>
        /// <param name="pVal">Attribute Value object</param>
        public new void SetAttributeByID(WSProfileAttributeID Attribute, object pVal)
        {
            // Email dates are stored as DateTime; other attributes are stored as given, and a
            // null value skips conversion and is stored as null.
            if ((Attribute == WSProfileAttributeID.WS_ATTR_EMAIL_DATE || Attribute == WSProfileAttributeID.WS_ATTR_EMAIL_RECEIVED_DATE)
                && pVal != null)
            {
                // This method hides the base one with new, so a call through a WDocument-typed
                // reference runs the base version and skips this date handling.
                DateTime date;
                // A direct DateTime conversion is tried first, which keeps DateTime values and
                // parseable date strings. A number such as 1500000000 fails that cast and is
                // passed to MiscUtility.FromUnixTime instead.
                try
                {
                    date = (DateTime)Convert.ChangeType(pVal, typeof(DateTime));
                }
                catch
                {
                    try
                    {
                        date = MiscUtility.FromUnixTime((long)Convert.ChangeType(pVal, typeof(long)));
                    }
                    catch
                    {
                        // if both conversions to DateTime failed, set minimum date to the field
                        date = DateTime.MinValue;
                    }

                }
                // DateTime.MinValue equals new DateTime(0), the same value the date getters return
                // for missing dates. Values are inserted or overwritten, so repeated calls for one
                // attribute keep only the last value.
                if (m_Fields.ContainsKey(Attribute))
                {
                    m_Fields[Attribute] = date;
                }
                else
                {
                    m_Fields.Add(Attribute, date);
                }
            }
            else
            {
                if (m_Fields.ContainsKey(Attribute))
                {
                    m_Fields[Attribute] = pVal;
                }
                else
                {
                    m_Fields.Add(Attribute, pVal);
                }
            }
        }

    }
}
