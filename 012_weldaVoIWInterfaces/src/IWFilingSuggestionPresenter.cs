using System;
using System.Collections;

namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// This API provides two methods to add filing locations to present them as various types in the MRU list in filing control.
    /// 1.	Recent - Locations visited recently.
    /// 2.	Suggested - Locations were suggested as per filter
    /// </summary>
    public interface IWFilingSuggestionPresenter : IWWorkspaceSearchPresenter, IDisposable
    {
        /// <summary>
        /// IM8 Status: AD
        /// <recentLocations> - List of recently added locations.Represented in a hashtable.
        ///  Key [“server”],[“workspaceId”],[“folderId”],[“document”] and each has an guid value assigned. Key [“document”] is a guid string value for document.
        /// </recentLocations>
        /// </summary>
        Hashtable[] RecentLocations
        {
            // Each entry is a Hashtable keyed "server", "workspaceId", "folderId" and "document";
            // a missing key means the location carries no such part.
            get;
            set;
        }

        /// <summary>
        /// IM8 Status: AD
        /// <suggestedLocations> - List of locations which were suggested by criteria. Represented in a hashtable.
        /// Key [“server”],[“workspaceId”],[“folderId”] and each has an guid value assigned.
        /// </suggestedLocations>
        /// </summary>
        Hashtable[] SuggestedLocations
        {
            // Same shape as RecentLocations but without the "document" key, since suggestions
            // point to a folder or workspace.
            get;
            set;
        }
    }
}
