// Stand-in for the NetOffice Office wrapper (NetOffice.VisioApi.IVDocument): the members 031_ToPDF calls. Office is the host program and is
// not here; a document is exported as a PDF of its text (StandInExport).
using System;
using NetOffice.VisioApi.Enums;

namespace NetOffice.VisioApi
{
    public partial class IVDocument : IDisposable
    {
        private string fileName;

        public IVDocument(string fileName)
        {
            this.fileName = fileName;
        }

        public void ExportAsFixedFormat(VisFixedFormatTypes fixedFormat, string outputFileName, VisDocExIntent intent, VisPrintOutRange printRange)
        {
            StandInExport.WritePdf(fileName, outputFileName);
        }

        public void Close()
        {
            fileName = null;
        }

        public void Dispose()
        {
        }
    }
}
