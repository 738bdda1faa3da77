/*
 * Holds the server, database, number and version of a stored object and fills them by parsing ids
 * such as "db!1001.2", "srv:db!1001.2", "x(2500).2" and "!iwl:dms=srv&..." links. Parsing works by
 * side effect and fills only values that are still empty or zero, so a fresh parse needs Database
 * or BaseNumber cleared first. ParsingObjectID hands link forms to ParsingIWL, which can call back
 * into ParsingObjectID through MatchDocId with the extracted docid.
 */
using weldaVo.IWInterfaces;
using weldaVo.Utilities;
using System;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace weldaVo.iwObjects
{
    [ComVisible(true)]
    [Guid("5222D05B-2A60-4CF9-B932-7C4315A51088")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("weldaVo.iwObjects.WObjectBase")]
    public abstract class WObjectBase : IWObjectBase
    {
        public string ServerName { get; set; }
        public string Database { get; set; }
        public long BaseNumber { get; set; }
        public long BaseVersion { get; set; }

        private string _id;
        private string _sInternalID;
        public string ID
        {
            get
            {
                return _id;
            }
            set
            {
                // Stores whatever ParsingObjectID returns, which can be a rebuilt id rather than
                // the text given.
                _id = ParsingObjectID(value);
            }
        }

        public string InternalID
        {
            get
            {
                // An explicit InternalID wins; otherwise the server name and ID are joined with
                // ':', so "srv" and "db!1.2" give "srv:db!1.2", and with no server name the result
                // is just the ID.
                return this._sInternalID ?? (string.IsNullOrEmpty(ServerName) ? ID : ServerName + ":" + ID);
            }
            set
            {
                this._sInternalID = value;
                if (!string.IsNullOrEmpty(this._sInternalID))
                {
                    // The text before the first ':' becomes ServerName only when that colon is not
                    // the first character; setting null or empty brings back the derived value in
                    // the getter.
                    var idx = this._sInternalID.IndexOf(":", 0, StringComparison.Ordinal);
                    if (idx > 0)
                        ServerName = this._sInternalID.Substring(0, idx);
                }
            }
        }

        /// <summary>
        /// "db-2500!1001.2"
        /// "d:owc:WeldaVo_WorkICE_10_2500(2500).2"
        /// "d:owc:WeldaVo_WorkICE_10_2500(2500)"
        /// "iwl:dms=myserverName&docid=dbName!number.version,...
        /// </summary>
        public string ParsingObjectID(string strID)
        {
            if (string.IsNullOrEmpty(strID))
            {
                return string.Empty;
            }

            //return if database and number already available!!!
            if (!string.IsNullOrEmpty(Database) && BaseNumber > 0)
            {
                return strID;
            }

            Log.TraceEnter();

            // Link forms return the ID that ParsingIWL stored, not the input text.
            if (ParsingIWL(strID))
            {
                Log.TraceExit();
                return ID;
            }

            var retID = strID;
            var isIdObj = false;
            // A ':' marks a server prefix, which is accepted only if a '!' follows after a later
            // ':'; for "srv:db!1001.2" ServerName becomes "srv" and the second match captures
            // "db".
            var match = Regex.Match(strID, @"(.+?)\:", RegexOptions.None, TimeSpan.FromSeconds(2));
            if (match.Success)//dms profile has at least ServerName
            {
                var name = match.Groups[match.Groups.Count - 1].Value;
                match = Regex.Match(strID, @":(.+?)\!", RegexOptions.None, TimeSpan.FromSeconds(2));
                if (match.Success)
                {
                    ServerName = name;
                    isIdObj = true;
                }
            }
            else if (string.IsNullOrEmpty(Database))
            {
                // Without a colon, the database is the text before the first '!', read only when
                // no database is known yet.
                match = Regex.Match(strID, @"(.+?)\!", RegexOptions.None, TimeSpan.FromSeconds(2));
            }

            // Ids starting with "offline!" (case-sensitive) never change Database.
            if (!strID.StartsWith("offline!"))
            {
                if (match.Success)//dms profile
                {
                    Database = match.Groups[match.Groups.Count - 1].Value;
                }
            }

            if (BaseNumber == 0)
            {
                // The digits after the first '!' are preferred; otherwise the digits after the
                // first '(' are used, so "d:owc:x(2500).2" gives 2500.
                match = Regex.Match(strID, @"!([0-9]+)", RegexOptions.None, TimeSpan.FromSeconds(2));//search ! number first
                if (match.Success)//dms profile
                {
                    BaseNumber = Convert2Long(match);
                }
                else
                {
                    match = Regex.Match(strID, @"(\()([0-9]+)", RegexOptions.None, TimeSpan.FromSeconds(1));//search ( number first
                    if (match.Success)
                    {
                        BaseNumber = Convert2Long(match);
                    }
                }
            }

            if (BaseVersion == 0)
            {
                // The version is the digits after the first '.' anywhere in the text; if there are
                // none it is 0.
                BaseVersion = Convert2Long(Regex.Match(strID, @"\.([0-9]+)", RegexOptions.None, TimeSpan.FromSeconds(2)));//dms profile
            }

            if (isIdObj)//go subclass will create id
            {
                // Only server-prefixed ids are rebuilt: "srv:db!1001.2" returns "db!1001.2" and
                // "srv:db!1001" returns "db!1001"; all other ids come back as given.
                if (BaseVersion == 0 && BaseNumber > 0)//latest
                {
                    retID = $"{Database}!{BaseNumber}";
                }
                else if (BaseVersion > 0 && BaseNumber > 0)//ver
                {
                    retID = $"{Database}!{BaseNumber}.{BaseVersion}";
                }
            }

            Log.TraceExit();

            return retID;
        }

        /// <summary>
        /// Parsing document ID like this:
        /// "!iwl:dms=myservername&docid=lib!269!1";
        /// "!iwl:prefer=filesystem&dms=myservername&lib=lib&num=269&ver=1";
        /// </summary>
        public bool ParsingIWL(string iwlID)
        {
            var isIWL = false;
            if (string.IsNullOrEmpty(iwlID))
            {
                return isIWL;
            }

            //return if all info is there!!!!!!
            if (!string.IsNullOrEmpty(ID) && !string.IsNullOrEmpty(ServerName) && !string.IsNullOrEmpty(Database) && BaseNumber > 0)
            {
                return true;
            }

            //get server name
            var match = Regex.Match(iwlID, @"iwl:dms=(.+?)\&", RegexOptions.None, TimeSpan.FromSeconds(2));
            // The server name runs from "iwl:dms=" to the next '&', so a link with no '&' after it
            // is not treated as this form.
            if (match.Success)//Contains docid
            {
                isIWL = true;
                ServerName = match.Groups[match.Groups.Count - 1].Value;

                if (!string.IsNullOrEmpty(ID) && !string.IsNullOrEmpty(Database) && BaseNumber > 0)//return if all info is there!!!!!!
                {
                    return isIWL;
                }

                // A link without a docid part is read through its separate lib, num and ver
                // fields.
                if (!MatchDocId(iwlID))//not matching docid?
                {
                    ParsingLegacyID(iwlID);
                }
            }
            return isIWL;
        }

        public bool HasSameID(IWObject wObject)
        {
            // The comparison ignores case; a null argument matches only when this ID is null too.
            return string.Compare(ID, wObject?.ID, StringComparison.OrdinalIgnoreCase) == 0;
        }

        private long Convert2Long(Match m)
        {
            if (!m.Success)
                return 0;

            try
            {
                // The last group holds the digits; a value too large for long fails to convert, is
                // logged and gives 0.
                return (long)Convert.ChangeType(m.Groups[m.Groups.Count - 1].Value, typeof(long));
            }
            catch (Exception e)
            {
                Log.Error("Conver2Int", e);
            }
            return 0;
        }

        private bool MatchDocId(string iwlID)
        {
            var matched = false;
            if (string.IsNullOrEmpty(iwlID))
                return matched;

            // The docid runs to the next '&', or to the end of the text; "&docid=lib!269!1" gives
            // "lib!269!1".
            var match = Regex.Match(iwlID, @"docid=(.+?)\&", RegexOptions.None, TimeSpan.FromSeconds(2));
            matched = match.Success;
            if (!matched)//maybe no "&" 
            {
                match = Regex.Match(iwlID, @"docid=(.+)", RegexOptions.None, TimeSpan.FromSeconds(2));
                matched = match.Success;
            }

            if (matched)
            {
                //storing id
                _id = match.Groups[match.Groups.Count - 1].Value;

                //database + number + version now available by docid
                if (BaseNumber == 0 || BaseVersion == 0 || string.IsNullOrEmpty(Database))
                {
                    // The docid is written to _id directly, bypassing the setter. The nested parse
                    // of "lib!269!1" sets Database "lib" and BaseNumber 269 but leaves BaseVersion
                    // 0 because there is no '.', and its return value is dropped.
                    ParsingObjectID(ID);
                }
            }
            return matched;
        }

        private void ParsingLegacyID(string iwlID)
        {
            if (string.IsNullOrEmpty(iwlID))
                return;

            // (iwl:prefer=filesystem&dms=myservername&lib=lib&num=269&ver=1";
            var match = Regex.Match(iwlID, @"lib=(.+?)\&", RegexOptions.None, TimeSpan.FromSeconds(2));
            // Reached for links such as "!iwl:dms=srv&lib=lib&num=269&ver=1", which give Database
            // "lib", BaseNumber 269 and BaseVersion 1; the lib value must be followed by '&'.
            if (match.Success)//Contains docid
            {
                Database = match.Groups[match.Groups.Count - 1].Value;

                if (BaseNumber == 0)
                {
                    BaseNumber = Convert2Long(Regex.Match(iwlID, @"num=([0-9]+)", RegexOptions.None, TimeSpan.FromSeconds(2)));//search ! number first
                }

                if (BaseVersion == 0)
                {
                    BaseVersion = Convert2Long(Regex.Match(iwlID, @"ver=([0-9]+)", RegexOptions.None, TimeSpan.FromSeconds(2)));
                }

                // An empty ID is built from the parts, here "lib!269.1"; a missing num or ver puts
                // 0 in its place.
                if (string.IsNullOrEmpty(ID))
                {
                    //assume that it is the latest version
                    _id = string.Format("{0}!{1}.{2}", Database, BaseNumber, BaseVersion);
                }
            }
        }
    }
}
