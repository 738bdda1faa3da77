// Stand-in for the NetOffice Office wrapper (NetOffice.WordApi.ListFormat); Office is the host program, state is kept in memory.
namespace NetOffice.WordApi
{
    /// <summary>Stand-in paragraphs are not numbered: the list string is empty.</summary>
    public partial class ListFormat : NetOffice.COMObject
    {
        public string ListString
        {
            get { return string.Empty; }
        }
    }
}
