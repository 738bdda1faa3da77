// Stand-in for the NetOffice Office wrapper (NetOffice.OutlookApi.MAPIFolder); Outlook is the host program, state is kept in memory.
using NetOffice.OutlookApi.Enums;

namespace NetOffice.OutlookApi
{
    public partial class MAPIFolder : NetOffice.COMObject
    {
        public MAPIFolder() { }

        public MAPIFolder(NetOffice.ICOMObject parentObject, object comProxy) : base(parentObject, comProxy) { }

        public string Name
        {
            get { return Get<string>("Name"); }
            set { Set("Name", value); }
        }

        public _Items Items
        {
            get { return GetOrCreate("Items", () => new Items()); }
        }

        public OlItemType DefaultItemType
        {
            get { return Get<OlItemType>("DefaultItemType"); }
            set { Set("DefaultItemType", value); }
        }
    }
}
