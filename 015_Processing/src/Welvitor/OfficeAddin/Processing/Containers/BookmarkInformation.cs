/*
 * Holds one bookmark's title, outline level and destination, plus child bookmarks that serialise
 * as nested Bookmark XML elements. Children are re-sorted on each add, so AddToXml writes them by
 * page and, within a page, top first.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Welvitor.OfficeAddin.Processing.Containers.Description;
using Welvitor.OfficeAddin.Processing.Xml;

namespace Welvitor.OfficeAddin.Processing.Containers
{
    /// <summary>
    /// A bookmark made from a heading: its text, outline level, destination and child bookmarks. Sorting
    /// puts them in document order (page, then from the top down).
    /// </summary>
    public class BookmarkInformation : IComparable<BookmarkInformation>
    {
        private readonly List<BookmarkInformation> children = new List<BookmarkInformation>();
        /// <summary>
        /// Set only through SetParent, and HasParent reports whether it is set; AddChild does not
        /// set it on the child.
        /// </summary>
        private BookmarkInformation parent;

        public BookmarkInformation()
        {
            Description = new Pair("Title");
            Destination = new DestinationInformation();
        }

        public int Level { get; set; }

        public Pair Description { get; private set; }

        public DestinationInformation Destination { get; private set; }

        public bool HasParent()
        {
            return parent != null;
        }

        public void SetParent(BookmarkInformation item)
        {
            parent = item;
        }

        public void AddChild(BookmarkInformation item)
        {
            children.Add(item);
            // Re-sorting after every add keeps the list ordered whatever order children arrive in.
            children.Sort();
        }

        public int CompareTo(BookmarkInformation other)
        {
            // Both Values are converted, so Page and Top must hold numbers. Pages compare
            // ascending. On a tie the operands swap for Top, so the larger Top sorts first,
            // because Top is measured up from the page's bottom. Example: two children on page 2
            // with Top 700 and 120 give the 700 one first.
            int byPage = Convert.ToInt32(Destination.Page.Value).CompareTo(Convert.ToInt32(other.Destination.Page.Value));
            return byPage != 0 ? byPage : Convert.ToSingle(other.Destination.Top.Value).CompareTo(Convert.ToSingle(Destination.Top.Value));
        }

        internal void AddToXml(XmlDocument xmlDocument, XmlElement parentTag)
        {
            // Writes the title attribute and level, then the Destination element, then each child
            // recursively, and appends the tag to its parent only after the whole subtree is
            // built.
            var tag = xmlDocument.CreateElement(string.Empty, "Bookmark", string.Empty);
            XmlHelper.AddAttribute(xmlDocument, tag, Description);
            tag.SetAttribute("Level", Level.ToString());
            Destination.AddToXml(xmlDocument, tag);
            foreach (var child in children)
                child.AddToXml(xmlDocument, tag);
            parentTag.AppendChild(tag);
        }
    }
}
