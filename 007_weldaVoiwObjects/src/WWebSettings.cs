/*
 * Plain container for web settings: a filters object, arrays of access, details-panel, feature,
 * menu, node and toolbar entries, a WebVersion number and the LisenceAccept flag. It has no logic
 * of its own.
 */
using weldaVo.IWInterfaces;

namespace weldaVo.iwObjects
{
    public class WWebSettings: IWWebSettings
    {
        public WebSetttingsFilters Filters { get; set; }
        public WebSettingsAccess[] Access { get; set; }
        public WebSettingsDetailsPanel[] DetailsPanel { get; set; }
        public WebSettingsFeatures[] Features { get; set; }
        public WebSettingsMenus[] Menus { get; set; }
        public WebSettingsNodes[] Nodes { get; set; }
        public WebSettingsToolBar[] ToolBar { get; set; }
        public int WebVersion { get; set; }
        public bool LisenceAccept { get; set; }
    }
}
