// Stand-in for the NetOffice Office wrapper (NetOffice.VisioApi._Application, the default interface of Application); Office is the host
// program, state is kept in memory. Members go here; Application adds the events.
using System;

namespace NetOffice.VisioApi
{
    public partial class _Application : NetOffice.COMObject
    {
        public _Application() { }

        public _Application(NetOffice.ICOMObject parentObject, object comProxy) : base(parentObject, comProxy) { }
    }
}
