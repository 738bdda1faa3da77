// Stand-in for the NetOffice Office wrapper (NetOffice.PowerPointApi.Presentation); its members are on _Presentation.
using System;

namespace NetOffice.PowerPointApi
{
    public partial class Presentation : _Presentation
    {
        public Presentation() { }

        public Presentation(NetOffice.ICOMObject parentObject, object comProxy) : base(parentObject, comProxy) { }
    }
}
