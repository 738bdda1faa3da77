/*
 * Carries two settable WorkSpaceFacets arrays, matters and clients, as an IWFacets implementation.
 */
using weldaVo.IWInterfaces;


namespace weldaVo.iwObjects
{
    internal class WFacets : weldaVo.IWInterfaces.IWFacets
    {
        public WorkSpaceFacets[] Matters { get; set; }
        public WorkSpaceFacets[] Clients { get; set; }
    }
}
