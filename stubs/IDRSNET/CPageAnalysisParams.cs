// Stand-in for the iDRS SDK's page analysis parameters.
using System;

namespace IDRSNET
{
    public class CPageAnalysisParams : IDisposable
    {
        public bool DetectOrientation { get; set; }

        public bool DetectLanguage { get; set; }

        public void Dispose()
        {
        }
    }
}
