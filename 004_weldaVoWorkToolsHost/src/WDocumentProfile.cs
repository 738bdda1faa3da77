/*
 * Wraps one document profile given as JSON, which the constructor parses once into a
 * WPickerData.WObject. Each property reads its field again on every access: text through ToString,
 * numbers through Convert.ToInt32.
 */
using System;

namespace weldaVo.Work.Tools.Host
{
    /// <summary>
    /// A document profile read from the picker JSON.
    /// </summary>
    public class WDocumentProfile : IWDocumentProfile
    {
        private readonly WPickerData.WObject _profile;

        public WDocumentProfile(string profileAsJson)
        {
            _profile = new WPickerData.WObject(profileAsJson);
        }

        public string ID { get { return _profile.ID; } }
        public string Database { get { return _profile["database"]?.ToString(); } }
        /// <summary>
        /// Convert.ToInt32 turns a null field into 0 and throws on text that is not a number;
        /// Version follows the same rule.
        /// </summary>
        public int DocumentNumber { get { return Convert.ToInt32(_profile["document_number"]); } }
        public int Version { get { return Convert.ToInt32(_profile["version"]); } }
        public string Name { get { return _profile["name"]?.ToString(); } }
        public string Extension { get { return _profile["extension"]?.ToString(); } }
        public string ProfileAsJson { get { return _profile.ProfileAsJson; } }
    }
}
