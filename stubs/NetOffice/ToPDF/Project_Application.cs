// Stand-in for the NetOffice Office wrapper (NetOffice.MSProjectApi._Application): the members 031_ToPDF calls. Office is the host program and is
// not here; a document is exported as a PDF of its text (StandInExport).
using System.IO;
using NetOffice.MSProjectApi.Enums;

namespace NetOffice.MSProjectApi
{
    public partial class _Application
    {
        public bool FileOpenEx(string name, bool readOnly)
        {
            if (!File.Exists(name)) throw new FileNotFoundException("Project cannot open the file.", name);
            Set("StandIn.FileName", name);
            return true;
        }

        public bool DocumentExport(string fileName, PjDocExportType fileType)
        {
            StandInExport.WritePdf(Get<string>("StandIn.FileName"), fileName);
            return true;
        }

        public bool FileCloseAll(PjSaveType save)
        {
            Set("StandIn.FileName", null);
            return true;
        }

        /// <summary>
        /// The stand-in answers as Office 2016.
        /// </summary>
        public string Version
        {
            get { return "16.0"; }
        }

        public void Quit()
        {
        }
    }
}
