// Stand-in for the iDRS SDK's recognised page content.
using System.Collections.Generic;

namespace IDRSNET
{
    public class CPageContent
    {
        internal List<CPageZone> Zones { get; } = new List<CPageZone>();

        public CIDRSObjArray<CPageZone> QueryPageZones()
        {
            var objZones = new CIDRSObjArray<CPageZone>();
            objZones.AddRange(Zones);
            return objZones;
        }
    }
}
