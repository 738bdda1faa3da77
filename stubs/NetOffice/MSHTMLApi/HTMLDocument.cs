// Stand-in for the NetOffice Office wrapper (NetOffice.MSHTMLApi.HTMLDocument); the host's HTML editor is not here, state is kept in memory.
namespace NetOffice.MSHTMLApi
{
    public delegate void HTMLDocument_onselectionchangeEventHandler();

    public partial class HTMLDocument : DispHTMLDocument
    {
        public HTMLDocument() { }

        public HTMLDocument(NetOffice.ICOMObject parentObject, object comProxy) : base(parentObject, comProxy) { }

        public event HTMLDocument_onselectionchangeEventHandler onselectionchangeEvent
        {
            add { AddHandler("onselectionchangeEvent", value); }
            remove { RemoveHandler("onselectionchangeEvent", value); }
        }

        /// <summary>Selects an HTML fragment as the user would, and raises onselectionchange.</summary>
        public void Select(string html)
        {
            SelectedHtml = html;
            Raise("onselectionchangeEvent");
        }
    }
}
