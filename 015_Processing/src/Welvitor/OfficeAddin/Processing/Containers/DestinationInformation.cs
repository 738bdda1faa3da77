using System.Xml;
using Welvitor.OfficeAddin.Processing.Containers.Description;
using Welvitor.OfficeAddin.Processing.Xml;

namespace Welvitor.OfficeAddin.Processing.Containers
{
    /// <summary>
    /// Where a link or bookmark leads: page, and left/top in points from the page's bottom left.
    /// </summary>
    public class DestinationInformation
    {
        public DestinationInformation()
        {
            Page = new Pair("Page") { Value = 0 };
            Left = new Pair("Left") { Value = 0 };
            Top = new Pair("Top") { Value = 0 };
            BookmarkNameId = string.Empty;
        }

        public Pair Page { get; private set; }

        public Pair Left { get; private set; }

        public Pair Top { get; private set; }

        /// <summary>The Word bookmark the destination was taken from, if any.</summary>
        public string BookmarkNameId { get; set; }

        public DestinationInformation Clone()
        {
            return new DestinationInformation { Page = Page.Clone(), Left = Left.Clone(), Top = Top.Clone(), BookmarkNameId = BookmarkNameId };
        }

        internal void AddToXml(XmlDocument xmlDocument, XmlElement parent)
        {
            var tag = xmlDocument.CreateElement(string.Empty, "Destination", string.Empty);
            XmlHelper.AddAttribute(xmlDocument, tag, Page);
            XmlHelper.AddAttribute(xmlDocument, tag, Left);
            XmlHelper.AddAttribute(xmlDocument, tag, Top);
            parent.AppendChild(tag);
        }
    }
}
