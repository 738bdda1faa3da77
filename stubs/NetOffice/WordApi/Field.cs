// Stand-in for the NetOffice Office wrapper (NetOffice.WordApi.Field); Office is the host program, state is kept in memory.
using NetOffice.WordApi.Enums;

namespace NetOffice.WordApi
{
    public partial class Field : NetOffice.COMObject
    {
        public WdFieldType Type { get; internal set; }

        public Range Code { get; internal set; }

        public Range Result { get; internal set; }
    }
}
