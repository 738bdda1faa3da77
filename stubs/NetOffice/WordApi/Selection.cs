// Stand-in for the NetOffice Office wrapper (NetOffice.WordApi.Selection); Office is the host program, state is kept in memory.
using System;
using NetOffice.WordApi.Enums;

namespace NetOffice.WordApi
{
    public partial class Selection : NetOffice.COMObject
    {
        private readonly Application application;
        private _Document document;
        private int start;
        private int end;

        internal Selection(Application application)
        {
            this.application = application;
        }

        internal _Document SelectedDocument
        {
            get { return document ?? application.ActiveDocument; }
        }

        internal void SetRange(_Document document, int start, int end)
        {
            this.document = document;
            this.start = start;
            this.end = end;
        }

        public Range Range
        {
            get { return new Range(SelectedDocument, start, end); }
        }

        public int Start
        {
            get { return start; }
        }

        public int End
        {
            get { return end; }
        }

        public string Text
        {
            get { return Range.Text; }
        }

        public Find Find
        {
            get { return GetOrCreate("Find", () => new Find(this)); }
        }

        public ParagraphFormat ParagraphFormat
        {
            get { return GetOrCreate("ParagraphFormat", () => new ParagraphFormat(10)); }
        }

        public object GoTo(object what = null, object which = null, object count = null, object name = null)
        {
            // All arguments are ignored, so the selection always collapses to the document start;
            // Word goes to the item the arguments name.
            SetRange(SelectedDocument, 0, 0);
            return Range;
        }

        public int MoveDown(object unit = null, object count = null, object extend = null)
        {
            var model = SelectedDocument.Model;
            // Moves by paragraphs whatever unit is given, and ignores extend; Word moves by lines
            // by default.
            int index = model.ParagraphIndexAt(end);
            int moves = count == null ? 1 : Convert.ToInt32(count);
            int target = Math.Min(model.Paragraphs.Count - 1, index + moves);
            int position = model.Paragraphs[target].Start;
            SetRange(SelectedDocument, position, position);
            return target - index;
        }

        /// <summary>Copies the selected text to the stand-in's clipboard.</summary>
        public void Copy()
        {
            if (start == end)
                throw new System.Runtime.InteropServices.COMException("This command is not available because no text is selected.");
            Clipboard.Text = Text;
        }

        /// <summary>Replaces the selection by the stand-in's clipboard text.</summary>
        public void Paste()
        {
            var doc = SelectedDocument;
            string text = doc.Model.Text.Substring(0, start) + (Clipboard.Text ?? string.Empty).Replace("\r", Environment.NewLine) + doc.Model.Text.Substring(end);
            doc.Model = DocumentModel.FromText(text.Replace("\r", Environment.NewLine));
            SetRange(doc, start, start);
        }

        /// <summary>
        /// A process-wide string here, not the system clipboard that Word uses.
        /// </summary>
        internal static class Clipboard
        {
            public static string Text;
        }
    }
}
