// Stand-in for the iDRS SDK's page: the image and, once processed, its recognised content.
using System;

namespace IDRSNET
{
    public class CPage : IDisposable
    {
        internal CImage Image { get; }

        public CPageContent PageContent { get; internal set; }

        public CPage(CImage argImage)
        {
            Image = argImage;
            PageContent = new CPageContent();
        }

        public void Dispose()
        {
        }
    }
}
