// Stand-in for the NetOffice Office wrapper (NetOffice.VisioApi.Application); its members are on _Application.
using System;

namespace NetOffice.VisioApi
{
    public partial class Application : _Application
    {
        public Application() { }

        public Application(NetOffice.ICOMObject parentObject, object comProxy) : base(parentObject, comProxy) { }
    }
}
