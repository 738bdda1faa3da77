/*
 * Reads an XML fragment of filter elements into a list of WDocumentTypeFilter objects, each
 * holding the element's name and types attributes.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using weldaVo.IWInterfaces;
using weldaVo.Utilities;

namespace weldaVo.iwObjects
{
    public static class WOptionInnerXMLParser
    {
        public static List<object> Parse(string sInnerXml)
        {
            var arLinkTypes = new List<object>();

            if (!string.IsNullOrEmpty(sInnerXml))
            {
                try
                {
                    // Load into XmlDocument
                    XmlDocument xDoc = new XmlDocument { XmlResolver = null };
                    // Wrapping the fragment in a data element gives it a single root, so several
                    // sibling filter elements parse. XmlResolver is null so external resources
                    // aren't resolved.
                    xDoc.LoadXml("<data>" + sInnerXml + "</data>");

                    foreach (XmlNode xNode in xDoc.FirstChild.ChildNodes)
                    {
                        // Only direct children named filter are kept; other nodes are skipped.
                        if (xNode.Name == "filter")
                        {
                            arLinkTypes.Add(new WDocumentTypeFilter(xNode));
                        }
                    }
                }
                catch(Exception ex)
                {
                    // On failure the list keeps whatever was added before it, which is nothing
                    // when loading the XML fails.
                    Log.PublishException(ExceptionType.Debug, ex, ex.Message);
                }
            }

            return arLinkTypes;
        }
    }

    public class WDocumentTypeFilter
    {
        public string Name { get; set; }
        public string Types { get; set; }

        public WDocumentTypeFilter() { }

        public WDocumentTypeFilter(XmlNode node)
        {
            Name = GetAttributeValue(node, "name");
            Types = GetAttributeValue(node, "types");
        }

        static private string GetAttributeValue(XmlNode node, string sAttributeName)
        {
            // A missing attribute gives an empty string, never null.
            return node?.Attributes[sAttributeName]?.Value ?? "";
        }
    }
}
