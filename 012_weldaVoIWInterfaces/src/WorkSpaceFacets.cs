/*
 * Holds a workspace facet's Id and Description as settable strings.
 */
namespace weldaVo.IWInterfaces
{
    public class WorkSpaceFacets
    {
        public string Id { get; set; }
        public string Description { get; set; }
    }
}
