// Stand-in for the NetOffice Office wrapper (NetOffice.WordApi.Template); Office is the host program, state is kept in memory.
namespace NetOffice.WordApi
{
    public partial class Template : NetOffice.COMObject
    {
        internal Template(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public bool Saved { get; set; }
    }
}
