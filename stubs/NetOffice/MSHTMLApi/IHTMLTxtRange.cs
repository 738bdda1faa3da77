// Stand-in for the NetOffice Office wrapper (NetOffice.MSHTMLApi.IHTMLTxtRange); the host's HTML editor is not here, state is kept in memory.
using System.Text.RegularExpressions;

namespace NetOffice.MSHTMLApi
{
    public partial class IHTMLTxtRange : NetOffice.COMObject
    {
        internal IHTMLTxtRange(string html)
        {
            htmlText = html;
        }

        public string htmlText { get; private set; }

        public string text
        {
            get { return System.Net.WebUtility.HtmlDecode(Regex.Replace(htmlText ?? string.Empty, "<[^>]*>", string.Empty)); }
        }
    }
}
