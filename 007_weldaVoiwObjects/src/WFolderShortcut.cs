/*
 * Reads a folder shortcut from JSON. The base folder is built from the same text, and the nested
 * target object supplies the target's database, id, folder type, subtype and kind. Resolve builds
 * a lightweight WFolder for that target on first use and caches it.
 */
using Newtonsoft.Json.Linq;
using weldaVo.IWInterfaces;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// A folder shortcut: a folder entry whose "target" names the folder it points to.
    /// </summary>
    public class WFolderShortcut : WFolder, IWFolderShortcut
    {
        private WFolder _target;

        public WFolderShortcut(string json, string url = null) : base(json, url)
        {
            // The json string is parsed a second time here. Without a target object, every Target
            // string stays null and TargetWStype keeps its default value.
            var target = string.IsNullOrEmpty(json) ? null : JObject.Parse(json).SelectToken("target");
            if (target != null)
            {
                TargetDatabase = (string)target["database"];
                TargetID = (string)target["id"];
                TargetSubType = (string)target["subtype"];
                TargetFolder_Type = (string)target["folder_type"];
                // Only a wstype equal to TYPE_WORKSPACE marks a workspace; any other value,
                // including a missing one, is treated as a folder.
                TargetWStype = (string)target["wstype"] == TYPE_WORKSPACE ? WSTypes.Workspace : WSTypes.Folder;
            }
        }

        public string TargetDatabase { get; set; }

        public string TargetID { get; set; }

        public WSTypes TargetWStype { get; set; }

        public string TargetFolder_Type { get; set; }

        public string TargetSubType { get; set; }

        public IWFolder Resolve()
        {
            // Without a TargetID, Resolve returns null and tries again on later calls. Once the
            // folder is built, the same object is returned even if the Target properties change
            // afterwards.
            if (_target == null && !string.IsNullOrEmpty(TargetID))
            {
                _target = new WFolder { ID = TargetID, Database = TargetDatabase, WSType = TargetWStype, Folder_Type = TargetFolder_Type };
            }

            return _target;
        }
    }
}
