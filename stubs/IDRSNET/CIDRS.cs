// Stand-in for the iDRS SDK's engine instance; the recognition runs in tesseract.
using System;

namespace IDRSNET
{
    public class CIDRS : IDisposable
    {
        public void Dispose()
        {
        }
    }
}
