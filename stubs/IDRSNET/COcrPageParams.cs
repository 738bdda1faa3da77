// Stand-in for the iDRS SDK's page recognition parameters.
using System;

namespace IDRSNET
{
    public class COcrPageParams : IDisposable
    {
        public COcrContext OcrContext { get; }

        public COcrPageParams(COcrContext argOcrContext)
        {
            OcrContext = argOcrContext;
        }

        public void Dispose()
        {
        }
    }
}
