/*
 * Reuses WRestMyFavorites to list the children of one favorites category, asking for up to 500
 * entries.
 */
using weldaVo.Utilities;
using System.Diagnostics.CodeAnalysis;

namespace weldaVo.Work.RestServices
{
    public class WRestMyFavoritesCategory : WRestMyFavorites
    {
        #region [ Constructor ]

        public WRestMyFavoritesCategory(string library, string id) : base(library)
        {
            // Set after the base constructor runs, so it replaces whatever path the base assigned.
            Operation = $"libraries/{library}/my-favorites/categories/{id}/children";
            Query.Add("limit", "500");
        }

        #endregion

    }
}
