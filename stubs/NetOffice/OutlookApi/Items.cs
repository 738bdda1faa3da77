// Stand-in for the NetOffice Office wrapper (NetOffice.OutlookApi.Items); its members are on _Items.
namespace NetOffice.OutlookApi
{
    public partial class Items : _Items
    {
        public Items() { }

        public Items(NetOffice.ICOMObject parentObject, object comProxy) : base(parentObject, comProxy) { }
    }
}
