// Stand-in for the NetOffice Office wrapper (NetOffice.PowerPointApi.Slides); Office is the host program, state is kept in memory.
using System.Collections.Generic;

namespace NetOffice.PowerPointApi
{
    public partial class Slides : NetOffice.ComCollection<Slide>
    {
        private readonly List<Slide> presentationSlides;

        internal Slides(List<Slide> slides) : base(slides)
        {
            presentationSlides = slides;
        }

        /// <summary>Inserts an empty slide at the 1-based index.</summary>
        public Slide Add(int index, NetOffice.PowerPointApi.Enums.PpSlideLayout layout)
        {
            var slide = new Slide();
            presentationSlides.Insert(index - 1, slide);
            Items.Insert(index - 1, slide);
            return slide;
        }
    }
}
