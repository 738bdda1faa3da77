// Stand-in for the NetOffice Office wrapper (NetOffice.MSHTMLApi.DispHTMLDocument); the host's HTML editor is not here, state is kept in memory.
namespace NetOffice.MSHTMLApi
{
    /// <summary>An HTML document of a mail editor, with the user's selection in it.</summary>
    public partial class DispHTMLDocument : NetOffice.COMObject
    {
        public DispHTMLDocument() { }

        public DispHTMLDocument(NetOffice.ICOMObject parentObject, object comProxy) : base(parentObject, comProxy) { }

        /// <summary>The selected HTML fragment (empty when nothing is selected).</summary>
        public string SelectedHtml
        {
            get { return Get<string>("SelectedHtml") ?? string.Empty; }
            set { Set("SelectedHtml", value); }
        }

        public IHTMLSelectionObject selection
        {
            get { return new IHTMLSelectionObject(this); }
        }
    }
}
