// Stand-in for the NetOffice Office wrapper (NetOffice.PowerPointApi.Presentations); Office is the host program, state is kept in memory.
using System.IO;
using System.Linq;

namespace NetOffice.PowerPointApi
{
    public partial class Presentations : NetOffice.ComCollection<Presentation>
    {
        private readonly Application application;

        internal Presentations(Application application)
        {
            this.application = application;
        }

        /// <summary>
        /// Opens a presentation of the file's text: blocks of lines split by blank lines are slides, each
        /// line a text shape; lines starting with "Notes:" go to the slide's notes page.
        /// </summary>
        public Presentation Open(string fileName, object readOnly = null, object untitled = null, object withWindow = null)
        {
            string path = Path.GetFullPath(fileName);
            if (!File.Exists(path))
                throw new System.Runtime.InteropServices.COMException("PowerPoint could not open the file " + path + ".");
            var presentation = new Presentation { FullName = path, Application = application };
            Slide slide = null;
            foreach (string line in File.ReadAllLines(path))
            {
                if (line.Trim().Length == 0)
                {
                    slide = null;
                    continue;
                }
                if (slide == null)
                {
                    slide = new Slide();
                    presentation.SlideList.Add(slide);
                }
                if (line.StartsWith("Notes:"))
                    slide.NotesPage.Shapes.Add(line.Substring(6).Trim());
                else
                    slide.Shapes.Add(line);
            }
            Items.Add(presentation);
            application.ActivePresentation = presentation;
            return presentation;
        }

        /// <summary>A new empty presentation; one made without a window (msoFalse) does not become the active one.</summary>
        public Presentation Add(object withWindow = null)
        {
            var presentation = new Presentation { Application = application };
            Items.Add(presentation);
            if (!Equals(withWindow, NetOffice.OfficeApi.Enums.MsoTriState.msoFalse))
                application.ActivePresentation = presentation;
            return presentation;
        }
    }
}
