/*
 * Builds an XML document in memory with a Root element holding a Bookmarks element and a Pages
 * element. Initialize must run first, because the two tags stay null until it creates them.
 * Bookmark trees and hyperlink items then add their own markup through AddToXml. The file is
 * written only in Dispose, so nothing reaches disk until the writer is disposed.
 */
using System;
using System.IO;
using System.Xml;
using Welvitor.OfficeAddin.Processing.Containers;

namespace Welvitor.OfficeAddin.Processing.Xml
{
    public class XmlDataWriter : IDisposable
    {
        private readonly string _fileName;
        private readonly XmlDocument _xmlDocument = new XmlDocument();

        private XmlElement _bookmarksTag;
        private XmlElement _pagesTag;

        public XmlDataWriter(string fileName )
        {
            _fileName = fileName;
        }

        public void Dispose()
        {
            // StreamWriter(string) creates or overwrites the file, so an existing file at this
            // path is replaced.
            using (var writer = new StreamWriter(_fileName))
            {
                _xmlDocument.Save(writer);
            }
        }

        private XmlElement CreateXmlElement(string tagName)
        {
            // The empty prefix and namespace give elements plain names with no namespace.
            return _xmlDocument.CreateElement(string.Empty, tagName, string.Empty);
        }

        public bool Initialize()
        {
            _xmlDocument.AppendChild(CreateXmlElement("Root"));
            // Inserting before DocumentElement makes the declaration the document's first node,
            // ahead of Root.
            _xmlDocument.InsertBefore(_xmlDocument.CreateXmlDeclaration("1.0", "UTF-8", null),
                _xmlDocument.DocumentElement);

            _bookmarksTag = CreateXmlElement("Bookmarks");
            _pagesTag = CreateXmlElement("Pages");

            // If Root is missing, false is returned and the Bookmarks and Pages tags stay
            // unattached.
            if (_xmlDocument.DocumentElement == null) return false;
            _xmlDocument.DocumentElement.AppendChild(_bookmarksTag);
            _xmlDocument.DocumentElement.AppendChild(_pagesTag);
            return true;
        }

        internal void AddHyperlinkItem(HyperlinkInformation item)
        {
            item.AddToXml(_xmlDocument, _pagesTag);
        }

        public void AddBookmarkTree(System.Collections.Generic.List<BookmarkInformation> topLevelBookmarkInformations)
        {
            foreach (var bookmarkInformation in topLevelBookmarkInformations)
            {
                // Each top-level item writes itself under Bookmarks; any nesting is left to
                // AddToXml.
                bookmarkInformation.AddToXml(_xmlDocument, _bookmarksTag );
            }
        }

        public override string ToString()
        {
            // Returns the current markup without writing the file.
            return _xmlDocument.InnerXml;
        }
    }
}
