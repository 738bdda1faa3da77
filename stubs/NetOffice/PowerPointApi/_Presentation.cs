// Stand-in for the NetOffice Office wrapper (NetOffice.PowerPointApi._Presentation); Office is the host program, state is kept in memory.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NetOffice.OfficeApi;
using NetOffice.OfficeApi.Enums;

namespace NetOffice.PowerPointApi
{
    public partial class _Presentation : NetOffice.COMObject
    {
        public _Presentation() { }

        public _Presentation(NetOffice.ICOMObject parentObject, object comProxy) : base(parentObject, comProxy) { }

        internal List<Slide> SlideList
        {
            get { return GetOrCreate("SlideList", () => new List<Slide>()); }
        }

        public Application Application
        {
            get { return Get<Application>("Application"); }
            internal set { Set("Application", value); }
        }

        public string FullName
        {
            get { return Get<string>("FullName") ?? "Presentation1"; }
            internal set { Set("FullName", value); }
        }

        public string Name
        {
            get { return System.IO.Path.GetFileName(FullName); }
        }

        public string Path
        {
            get { return Get<string>("FullName") == null ? string.Empty : System.IO.Path.GetDirectoryName(FullName); }
        }

        public MsoTriState Saved
        {
            get { return GetOrCreate<object>("Saved", () => MsoTriState.msoTrue) is MsoTriState s ? s : MsoTriState.msoTrue; }
            set { Set("Saved", value); }
        }

        public Slides Slides
        {
            get { return new Slides(SlideList); }
        }

        public object BuiltInDocumentProperties
        {
            get { return GetOrCreate("BuiltInDocumentProperties", () => new DocumentProperties("Title", "Subject", "Author", "Keywords", "Comments", "Hyperlink base")); }
        }

        /// <summary>
        /// PowerPoint writes the chosen file format, but this writes plain text: each slide's shape
        /// texts, then its notes as "Notes: " lines, then a blank line. The fileFormat and
        /// embedTrueTypeFonts arguments are ignored.
        /// </summary>
        public void SaveAs(string fileName, object fileFormat = null, object embedTrueTypeFonts = null)
        {
            var lines = new List<string>();
            foreach (var slide in SlideList)
            {
                lines.AddRange(slide.Shapes.Select(s => s.TextFrame.TextRange.Text));
                lines.AddRange(slide.NotesPage.Shapes.Select(s => "Notes: " + s.TextFrame.TextRange.Text));
                lines.Add(string.Empty);
            }
            File.WriteAllLines(fileName, lines);
            FullName = System.IO.Path.GetFullPath(fileName);
            Saved = MsoTriState.msoTrue;
        }

        public void Save()
        {
            SaveAs(FullName);
        }

        public void Close()
        {
            Dispose();
        }
    }
}
