// Stand-in for the NetOffice Office wrapper (NetOffice.PowerPointApi.Slide); Office is the host program, state is kept in memory.
namespace NetOffice.PowerPointApi
{
    public partial class Slide : NetOffice.COMObject
    {
        public Slide()
        {
            Shapes = new Shapes();
            NotesPage = new SlideRange();
        }

        public Shapes Shapes { get; private set; }

        public SlideRange NotesPage { get; private set; }
    }
}
