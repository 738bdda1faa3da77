// Stand-in for the NetOffice Office wrapper (NetOffice.MSHTMLApi.IHTMLSelectionObject); the host's HTML editor is not here, state is kept in memory.
namespace NetOffice.MSHTMLApi
{
    public partial class IHTMLSelectionObject : NetOffice.COMObject
    {
        private readonly DispHTMLDocument document;

        internal IHTMLSelectionObject(DispHTMLDocument document)
        {
            this.document = document;
        }

        public object createRange()
        {
            return new IHTMLTxtRange(document.SelectedHtml);
        }
    }
}
