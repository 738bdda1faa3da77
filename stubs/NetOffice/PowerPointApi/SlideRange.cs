// Stand-in for the NetOffice Office wrapper (NetOffice.PowerPointApi.SlideRange); Office is the host program, state is kept in memory.
namespace NetOffice.PowerPointApi
{
    public partial class SlideRange : NetOffice.COMObject
    {
        public SlideRange()
        {
            Shapes = new Shapes();
        }

        public Shapes Shapes { get; private set; }
    }
}
