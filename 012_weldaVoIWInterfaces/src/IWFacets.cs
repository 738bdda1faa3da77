/*
 * Two settable arrays of WorkSpaceFacets: one for matters, one for clients.
 */
namespace weldaVo.IWInterfaces
{
    public interface IWFacets
    {
        WorkSpaceFacets[] Matters
        {
            set;
            get;
        }
        WorkSpaceFacets[] Clients
        {
            set;
            get;
        }
    }
}
