using Newtonsoft.Json.Linq;
using System;
using System.Runtime.InteropServices;

using weldaVo.IWInterfaces;
using weldaVo.Utilities;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// Represents a workspace document shortcut
    /// </summary>
    [Serializable]
    [ComVisible(true), Guid("0C4D1A70-0E33-416D-9E0D-7D46591199A0"), ClassInterface(ClassInterfaceType.None)]
    [ProgId("weldaVo.iwObjects.WDocumentShortcut")]
    public class WDocumentShortcut : WDocument, IWDocumentShortcut
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public WDocumentShortcut() : base()
        {
            // The default constructor marks the object as a document shortcut; the JSON
            // constructor sets the same type before parsing.
            this.WSType = WSTypes.WS_DOCUMENT_SHORTCUT;
        }

        /// <summary>
        /// Load /Serialize object with JSON text
        /// </summary>
        /// <param name="json">JSON String</param>
        public WDocumentShortcut(string json) : base(json, null, null)
        {
            // The type is set before parsing so that a payload without a target still leaves the
            // object typed as a shortcut.
            this.WSType = WSTypes.WS_DOCUMENT_SHORTCUT;
            this.ParseJson(json);
        }

        /// <summary>
        /// Gets or sets target database
        /// </summary>
        public string TargetDatabase { get; set; }

        /// <summary>
        /// Gets or sets target document number
        /// </summary>
        public long TargetDocument_Number { get; set; }

        /// <summary>
        /// Gets or sets target document type
        /// </summary>
        public string TargetDoc_Type { get; set; }

        /// <summary>
        /// Gets or sets target Id
        /// </summary>
        public string TargetID { get; set; }

        /// <summary>
        /// Gets or sets target name
        /// </summary>
        public string TargetName { get; set; }

        /// <summary>
        /// Gets or sets target type
        /// </summary>
        public string TargetType { get; set; }

        /// <summary>
        /// Gets or sets target workspace type
        /// </summary>
        public WSTypes TargetWStype { get; set; }

        /// <summary>
        /// Parse JSON string
        /// </summary>
        /// <param name="json">JSON string</param>
        private void ParseJson(string json)
        {
            // JSON parsing
            JToken jt = null;
            try
            {
                // A parse failure is only logged; jt stays null and the null-conditional below
                // turns that into the "no target" path.
                jt = JObject.Parse(json);
            }
            catch
            {
                Log.Warn("Not valid json file: " + json);
            }

            // Every target field comes from the "target" object; without it no Target property is
            // assigned and they keep their defaults.
            var j_target = jt?.SelectToken("target");
            if (j_target == null)
            {
                Log.Warn("No target specified");
                return;
            }

            this.TargetName = j_target["name"]?.ToString();
            this.TargetDatabase = j_target["database"]?.ToString();
            this.TargetID = j_target["id"]?.ToString();

            long doc_number;
            // A missing or non-numeric document_number leaves TargetDocument_Number at zero
            // instead of throwing.
            if (long.TryParse(j_target["document_number"]?.ToString(), out doc_number))
            {
                this.TargetDocument_Number = doc_number;
            }

            this.TargetDoc_Type = j_target["doc_type"]?.ToString();
            this.TargetType = j_target["type"]?.ToString();

            // Check for email
            StringComparison icomp = StringComparison.OrdinalIgnoreCase;
            // Only EML, MSG and MIME, compared case-insensitively, mark the target as an email;
            // any other type leaves TargetWStype at its default.
            if (string.Equals(this.TargetType, "EML", icomp) || string.Equals(this.TargetType, "MSG", icomp) 
                || string.Equals(this.TargetType, "MIME", icomp))
                this.TargetWStype = WSTypes.WS_EMAIL;
        }
    }
}
