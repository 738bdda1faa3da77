// Stand-in for the NetOffice Office wrapper (NetOffice.WordApi.Find); Office is the host program, state is kept in memory.
using System;
using System.Linq;

namespace NetOffice.WordApi
{
    /// <summary>Finds text, or with empty Text the next paragraph in Style, after the selection.</summary>
    public partial class Find : NetOffice.COMObject
    {
        private readonly Selection selection;

        internal Find(Selection selection)
        {
            this.selection = selection;
            Forward = true;
        }

        public bool Forward { get; set; }

        public string Text { get; set; }

        public object Style { get; set; }

        public bool Execute()
        {
            var document = selection.SelectedDocument;
            var model = document.Model;
            int from = selection.End > selection.Start ? selection.End : selection.Start;
            if (string.IsNullOrEmpty(Text))
            {
                string style = Convert.ToString(Style);
                var paragraph = model.Paragraphs.FirstOrDefault(p => p.Start >= from && string.Equals(p.Style, style, StringComparison.OrdinalIgnoreCase));
                if (paragraph == null)
                    return false;
                selection.SetRange(document, paragraph.Start, paragraph.End);
                return true;
            }
            int index = model.Text.IndexOf(Text, from, StringComparison.CurrentCultureIgnoreCase);
            if (index < 0)
                return false;
            selection.SetRange(document, index, index + Text.Length);
            return true;
        }
    }
}
