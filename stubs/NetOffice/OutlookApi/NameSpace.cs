// Stand-in for the NetOffice Office wrapper (NetOffice.OutlookApi.NameSpace); its members are on _NameSpace.
namespace NetOffice.OutlookApi
{
    public partial class NameSpace : _NameSpace
    {
        public NameSpace() { }

        public NameSpace(NetOffice.ICOMObject parentObject, object comProxy) : base(parentObject, comProxy) { }
    }
}
