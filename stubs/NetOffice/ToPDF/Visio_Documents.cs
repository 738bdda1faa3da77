// Stand-in for the NetOffice Office wrapper (NetOffice.VisioApi.Documents): the members 031_ToPDF calls. Office is the host program and is
// not here; a document is exported as a PDF of its text (StandInExport).
using System.IO;

namespace NetOffice.VisioApi
{
    public partial class Documents
    {
        public IVDocument OpenEx(string fileName, short flags)
        {
            if (!File.Exists(fileName)) throw new FileNotFoundException("Visio cannot open the file.", fileName);
            return new IVDocument(fileName);
        }
    }
}
