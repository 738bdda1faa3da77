/*
 * Builds document references from a plain "database!number.version" id or from a "!nrtdms:"
 * moniker, and tests whether an id string is well formed. Both constructors go through Initialize,
 * which sets the server name and database and zeroes number and version before the inherited
 * ParsingObjectID parses the id, so that parse fills them in. Reading the effective rights, object
 * type or server members throws NotSupportedException.
 */
using weldaVo.IWInterfaces;
using weldaVo.Utilities;
using System;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace weldaVo.iwObjects
{
    [ComVisible(true)]
    [Guid("868CB454-13D5-4054-872B-C072353CA117")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("weldaVo.iwObjects.WObject")]
    public class WObject : WObjectBase, IWObject
    {
        public WObject(string db, string id)
        {
            Initialize(db, id);
        }

        public WObject(string db, string id, string serverName)
        {
            Initialize(db, id, serverName);
        }

        /// <summary>
        /// The order matters because ParsingObjectID returns its input untouched once Database is
        /// set and BaseNumber is above zero. For ("db", "db!1001.2") the parse keeps Database "db",
        /// sets BaseNumber 1001 and BaseVersion 2, and returns "db!1001.2".
        /// </summary>
        private void Initialize(string db, string id, string serverName = null)
        {
            ServerName = serverName;
            Database = db;
            BaseNumber = 0;
            BaseVersion = 0;
            // The ID setter runs ParsingObjectID again on this result, and that second pass
            // returns it unchanged because Database and BaseNumber are now set.
            ID = ParsingObjectID(id);
        }

        public WSAccessRights EffectiveRights => throw new NotSupportedException();

        public WSTypes ObjectType => throw new NotSupportedException();

        public IWWeldaVoServer Server => throw new NotSupportedException();

        /// <summary>
        /// convert to object representation from string representation
        /// </summary>
        /// <param name="sID">string representation of object</param>
        public static IWObject FromID(string sID)
        {
            // With an empty server name, InternalID falls back to the plain ID.
            return FromID(sID, string.Empty);
        }

        /// <summary>
        /// convert to object representation from string representation
        /// </summary>
        /// <param name="sID">string representation of object</param>
        /// <param name="serverName">ServerName or LibararyName</param>
        public static IWObject FromID(string sID, string serverName)
        {
            if (!string.IsNullOrEmpty(sID))
            {
                // Exactly one '!' is required: "db!1001.2" gives database "db" with the whole
                // string as the id, while "db!1!2", null or empty text throw ArgumentException.
                var tokens = sID.Split('!');
                if (tokens.Length == 2)
                {
                    return new WObject(tokens[0], sID, serverName);
                }
            }
            throw new ArgumentException("Expected ID is in format libraryName!objectSid");
        }

        /// <summary>
        /// Construct an IWObject object with a valid moniker
        /// </summary>
        /// <param name="moniker">string moniker from client</param>
        /// <param name="wobj">an IWObject object</param>
        /// <returns>true of moniker is valid, otherwise false</returns>
        public static bool TryFromMoniker(string moniker, out IWObject wobj)
        {
            wobj = null;
            if (string.IsNullOrEmpty(moniker))
            { Log.Warn("missing moniker"); return false; }

            var mo = "!nrtdms:";
            if (!moniker.StartsWith(mo, StringComparison.InvariantCultureIgnoreCase))
            { Log.Warn("invalid moniker"); return false; }

            var session = string.Empty;
            var database = string.Empty;
            var number = string.Empty;
            var version = string.Empty;

            // Segments have the form "key:value:"; for example
            // "!nrtdms:!session:S1:!database:DB:!document:42,3:" splits into "nrtdms:",
            // "session:S1:", "database:DB:" and "document:42,3:". Splitting one of these on ':'
            // gives three parts, the last one empty.
            foreach (var node in moniker.Split('!'))
            {
                if (string.IsNullOrEmpty(node))
                {
                    continue;
                }
                // Keys match ignoring case while values keep their case; a repeated key overwrites
                // the earlier value, and unknown keys are passed over.
                var key = node.ToLowerInvariant();
                if (key.StartsWith("session:"))
                {
                    var tokens = node.Split(':');
                    // A malformed entry throws ArgumentOutOfRangeException instead of returning
                    // false, so callers must handle both outcomes.
                    if (tokens.Length != 3)
                    { throw new ArgumentOutOfRangeException($"invalid session entry in moniker {moniker}"); }
                    session = tokens[1];
                }
                else if (key.StartsWith("database:"))
                {
                    var tokens = node.Split(':');
                    if (tokens.Length != 3)
                    { throw new ArgumentOutOfRangeException($"invalid database entry in moniker {moniker}"); }
                    database = tokens[1];
                }
                else if (key.StartsWith("document:"))
                {
                    var tokens = node.Split(':');
                    if (tokens.Length != 3)
                    { throw new ArgumentOutOfRangeException($"invalid document entry in moniker {moniker}"); }
                    // "42,3" yields number "42" and version "3"; neither value is checked for
                    // digits here.
                    var sub_tokens = tokens[1].Split(',');
                    if (sub_tokens.Length != 2)
                    { throw new ArgumentOutOfRangeException($"invalid document entry in moniker {moniker}"); }
                    number = sub_tokens[0];
                    version = sub_tokens[1];
                }
            }
            // All four parts are required, but the session is only checked for presence and is not
            // kept in the result.
            if (string.IsNullOrEmpty(session))
            {
                Log.Warn($"session missing in moniker {moniker}");
                return false;
            }
            if (string.IsNullOrEmpty(database))
            {
                Log.Warn($"database missing in moniker {moniker}");
                return false;
            }
            if (string.IsNullOrEmpty(number))
            {
                Log.Warn($"document number missing in moniker {moniker}");
                return false;
            }
            if (string.IsNullOrEmpty(version))
            {
                Log.Warn($"document version missing in moniker {moniker}");
                return false;
            }
            // The example moniker becomes a WObject with database "DB", id "DB!42.3" and no server
            // name.
            wobj = new WObject(database, $"{database}!{number}.{version}");
            return true;
        }

        /// <summary>
        /// OnlineOrOffline accepts any well-formed id, Online rejects ids whose database is
        /// "offline" in any case, and Offline accepts only those.
        /// </summary>
        public enum WObjectIdKind
        {
            OnlineOrOffline,
            Online,
            Offline,
        }

        public static bool IsWellFormedIdString(string id, WObjectIdKind kind)
        {
            if (string.IsNullOrEmpty(id))
                return false;

            // a valid id format: "{database}!{number}.{volume}", where:
            // {database} is a non-empty string without '!'
            // {number} is of regex [0-9]+ ascii '0'-'9'
            // {version} is optional but must be either none or regex \.[0-9]+ a 'dot' followed by ascii '0'-'9'
            var m = Regex.Match(id, @"^(?<database>[^!]+)!\d+(\.\d+)?$", RegexOptions.None, TimeSpan.FromSeconds(2));
            // "offline!12" passes with database "offline", so it is well formed for Offline and
            // OnlineOrOffline but not for Online; "db!12." fails for every kind.
            if (!m.Success)
                return false;

            bool wellFormed = true;
            switch (kind)
            {
                case WObjectIdKind.Online:
                    wellFormed = !string.Equals(m.Groups["database"].Value, "offline", StringComparison.OrdinalIgnoreCase);
                    break;

                case WObjectIdKind.Offline:
                    wellFormed = string.Equals(m.Groups["database"].Value, "offline", StringComparison.OrdinalIgnoreCase);
                    break;
            }

            return wellFormed;
        }
    }
}
