/*
 * Lists eleven user folder kinds with implicit values in declared order, Contacts 0 through Videos
 * 10.
 */
namespace weldaVo.Utilities
{
  /// <summary>
  /// KnownFolder.
  /// </summary>
  public enum KnownFolder
  {
    Contacts,
    Desktop,
    Documents,
    Downloads,
    Favorites,
    Links,
    Music,
    Pictures,
    SavedGames,
    SavedSearches,
    Videos
  }
}
