// Stand-in for the NetOffice Office wrapper (NetOffice.PowerPointApi.DocumentWindow); Office is the host program, state is kept in memory.
using System;
using System.Linq;

namespace NetOffice.PowerPointApi
{
    /// <summary>The window of the active presentation, with the user's selection in it.</summary>
    public partial class DocumentWindow : NetOffice.COMObject
    {
        private readonly _Application application;

        internal DocumentWindow(_Application application)
        {
            this.application = application;
        }

        public Selection Selection
        {
            get { return GetOrCreate("Selection", () => new Selection()); }
        }

        /// <summary>Selects, as the user would, the first place the text is on the active presentation's slides; false when it is nowhere.</summary>
        public bool Select(string text)
        {
            var presentation = application.ActivePresentation;
            bool found = presentation != null && presentation.SlideList.SelectMany(s => s.Shapes)
                .Any(s => (s.TextFrame.TextRange.Text ?? string.Empty).IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0);
            Selection.Text = found ? text : null;
            return found;
        }
    }
}
