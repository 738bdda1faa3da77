/*
 * Adds one attribute to an element: the name comes from the pair's ToString and the value from
 * Value.ToString(). If the element already has an attribute with that name,
 * XmlAttributeCollection.Append replaces it.
 */
using System.Xml;
using Welvitor.OfficeAddin.Processing.Containers.Description;

namespace Welvitor.OfficeAddin.Processing.Xml
{
    public static class XmlHelper
    {
        public static void AddAttribute(  XmlDocument xmlDocument, XmlElement tag, Pair attributePair )
        {
            var attribute = xmlDocument.CreateAttribute(attributePair.ToString());
            attribute.Value = attributePair.Value.ToString();
            tag.Attributes.Append(attribute);
        }

    }
}
