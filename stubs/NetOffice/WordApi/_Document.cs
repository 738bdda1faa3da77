// Stand-in for the NetOffice Office wrapper (NetOffice.WordApi._Document); Office is the host program, state is kept in memory.
using System;
using System.IO;
using System.Linq;
using NetOffice.OfficeApi;

namespace NetOffice.WordApi
{
    public partial class _Document : NetOffice.COMObject
    {
        public _Document() { }

        public _Document(NetOffice.ICOMObject parentObject, object comProxy) : base(parentObject, comProxy) { }

        internal DocumentModel Model
        {
            get { return GetOrCreate("Model", () => DocumentModel.FromText(string.Empty)); }
            set { Set("Model", value); }
        }

        public Application Application
        {
            get { return Get<Application>("Application"); }
            internal set { Set("Application", value); }
        }

        public string FullName
        {
            get { return Get<string>("FullName") ?? Name; }
            internal set { Set("FullName", value); }
        }

        public string Name
        {
            get { string full = Get<string>("FullName"); return full != null ? System.IO.Path.GetFileName(full) : Get<string>("Name") ?? "Document1"; }
            internal set { Set("Name", value); }
        }

        public string Path
        {
            get { string full = Get<string>("FullName"); return full != null ? System.IO.Path.GetDirectoryName(full) : string.Empty; }
        }

        public bool Saved
        {
            get { return Get<bool>("Saved"); }
            set { Set("Saved", value); }
        }

        public object BuiltInDocumentProperties
        {
            get { return GetOrCreate("BuiltInDocumentProperties", () => new DocumentProperties("Title", "Subject", "Author", "Keywords", "Comments", "Hyperlink base")); }
        }

        public Range Content
        {
            get { return new Range(this, 0, Model.Text.Length); }
        }

        public Range Range(object start = null, object end = null)
        {
            int s = start == null ? 0 : Convert.ToInt32(start);
            int e = end == null ? Model.Text.Length : Convert.ToInt32(end);
            return new Range(this, s, e);
        }

        public Paragraphs Paragraphs
        {
            get { return new Paragraphs(Model.Paragraphs.Select(p => new Paragraph(this, p))); }
        }

        public Styles Styles
        {
            get { return new Styles(Model); }
        }

        public Sections Sections
        {
            get { return new Sections(new[] { new Section(this) }); }
        }

        public PageSetup PageSetup
        {
            get { return new PageSetup(); }
        }

        public Bookmarks Bookmarks
        {
            get { return new Bookmarks(Model.Bookmarks.Select(b => new Bookmark(this, b))); }
        }

        public Hyperlinks Hyperlinks
        {
            get { return Content.Hyperlinks; }
        }

        public Fields Fields
        {
            // Fields, footnotes, endnotes and shapes are always empty collections in this stub.
            get { return new Fields(); }
        }

        public Footnotes Footnotes
        {
            get { return new Footnotes(); }
        }

        public Endnotes Endnotes
        {
            get { return new Endnotes(); }
        }

        public Shapes Shapes
        {
            get { return new Shapes(); }
        }

        public InlineShapes InlineShapes
        {
            get { return new InlineShapes(); }
        }

        public StoryRanges StoryRanges
        {
            get { return new StoryRanges(this); }
        }

        public int ComputeStatistics(object statistic)
        {
            // The statistic argument is ignored and the page count is always returned; Word
            // computes the statistic asked for, such as words or lines.
            return Model.PageCount;
        }

        /// <summary>
        /// Does nothing in this stub; Word recomputes the page breaks.
        /// </summary>
        public void Repaginate()
        {
        }

        public void Select()
        {
            if (Application != null)
                Application.Selection.SetRange(this, 0, Model.Text.Length);
        }

        public void Activate()
        {
            if (Application != null)
                Application.ActiveDocument = (Document)this;
        }

        public void SaveAs(object fileName = null, object fileFormat = null)
        {
            string target = Convert.ToString(fileName);
            // Writes plain text whatever fileFormat says; Word saves in the requested format.
            File.WriteAllText(target, Model.ToText());
            FullName = System.IO.Path.GetFullPath(target);
            Saved = true;
        }

        public void Save()
        {
            SaveAs(FullName);
        }

        public void Close(object saveChanges = null)
        {
            if (Application != null)
                Application.Documents.Remove((Document)this);
            Dispose();
        }
    }
}
