/*
 * Describes one link rectangle and serialises it into a Pages element, grouping links under one
 * Page element per page number. Every coordinate and text is a Pair, so XmlHelper can write its
 * name and value as an attribute. Clone copies each Pair and the destination, so the copy can be
 * edited without changing the original.
 */
using System.Xml;
using Welvitor.OfficeAddin.Processing.Containers.Description;
using Welvitor.OfficeAddin.Processing.Enum;
using Welvitor.OfficeAddin.Processing.Xml;

namespace Welvitor.OfficeAddin.Processing.Containers
{
    /// <summary>
    /// One link rectangle on a page (points from the page's bottom left) with its web address or its
    /// destination in the document.
    /// </summary>
    public class HyperlinkInformation
    {
        public HyperlinkInformation()
        {
            // Numeric fields start at 0, while Address and Description keep the empty string that
            // Pair sets.
            Page = new Pair("Page") { Value = 0 };
            Left = new Pair("Left") { Value = 0 };
            Top = new Pair("Top") { Value = 0 };
            Right = new Pair("Right") { Value = 0 };
            Bottom = new Pair("Bottom") { Value = 0 };
            Address = new Pair("Address");
            Description = new Pair("Description");
            Destination = new DestinationInformation();
        }

        public Pair Page { get; private set; }
        public Pair Left { get; private set; }
        public Pair Top { get; private set; }
        public Pair Right { get; private set; }
        public Pair Bottom { get; private set; }
        public Pair Address { get; private set; }
        public Pair Description { get; private set; }
        public DestinationInformation Destination { get; private set; }
        /// <summary>
        /// When true the link leads inside the document and AddToXml appends its Destination
        /// element; when false no Destination is written.
        /// </summary>
        public bool IsBookmarkTarget { get; set; }
        public NoteType NoteType { get; set; }

        public HyperlinkInformation Clone()
        {
            return new HyperlinkInformation
            {
                Page = Page.Clone(), Left = Left.Clone(), Top = Top.Clone(), Right = Right.Clone(), Bottom = Bottom.Clone(),
                Address = Address.Clone(), Description = Description.Clone(), Destination = Destination.Clone(),
                IsBookmarkTarget = IsBookmarkTarget, NoteType = NoteType
            };
        }

        /// <summary>
        /// Adds the link under the Page element of its page number, made when missing.
        /// </summary>
        internal void AddToXml(XmlDocument xmlDocument, XmlElement pagesTag)
        {
            // The page number's string form is both the lookup key and the Number attribute, so
            // links on the same page share one Page element. Example: two links with Page 3 give
            // one Page Number="3" holding two Link elements. A link left at the default page falls
            // under Number="0".
            string pageNumber = Page.Value.ToString();
            var pageTag = pagesTag.SelectSingleNode("Page[@Number='" + pageNumber + "']") as XmlElement;
            // For the first link on a page, the Page element is created and appended before the
            // link goes under it.
            if (pageTag == null)
            {
                pageTag = xmlDocument.CreateElement(string.Empty, "Page", string.Empty);
                pageTag.SetAttribute("Number", pageNumber);
                pagesTag.AppendChild(pageTag);
            }
            var tag = xmlDocument.CreateElement(string.Empty, "Link", string.Empty);
            XmlHelper.AddAttribute(xmlDocument, tag, Left);
            XmlHelper.AddAttribute(xmlDocument, tag, Top);
            XmlHelper.AddAttribute(xmlDocument, tag, Right);
            XmlHelper.AddAttribute(xmlDocument, tag, Bottom);
            XmlHelper.AddAttribute(xmlDocument, tag, Address);
            XmlHelper.AddAttribute(xmlDocument, tag, Description);
            // bool.ToString writes True or False into the attribute.
            tag.SetAttribute("IsBookmarkTarget", IsBookmarkTarget.ToString());
            if (IsBookmarkTarget)
                Destination.AddToXml(xmlDocument, tag);
            pageTag.AppendChild(tag);
        }
    }
}
