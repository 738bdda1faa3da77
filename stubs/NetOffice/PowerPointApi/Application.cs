// Stand-in for the NetOffice Office wrapper (NetOffice.PowerPointApi.Application); its members are on _Application.
using System;

namespace NetOffice.PowerPointApi
{
    public partial class Application : _Application
    {
        public Application() { }

        public Application(NetOffice.ICOMObject parentObject, object comProxy) : base(parentObject, comProxy) { }
    }
}
