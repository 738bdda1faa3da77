// Stand-in for the NetOffice Office wrapper (NetOffice.OfficeApi.DocumentProperty); Office is the host program, state is kept in memory.
namespace NetOffice.OfficeApi
{
    public partial class DocumentProperty : NetOffice.COMObject
    {
        public DocumentProperty() { }

        public DocumentProperty(NetOffice.ICOMObject parentObject, object comProxy) : base(parentObject, comProxy) { }

        internal DocumentProperty(string name)
        {
            Name = name;
        }

        public string Name
        {
            get { return Get<string>("Name"); }
            set { Set("Name", value); }
        }

        public object Value
        {
            get { return Get<object>("Value"); }
            set { Set("Value", value); }
        }
    }
}
