/*
 * Keeps a set of mailed-file tags as child elements of one root element named "im", and converts
 * between that XML text and IWMailFileProperties objects. Create builds the root from a string,
 * Add appends a tag's own XML, and ToString gives the text back. Tags, FindMatch and
 * RemoveAllMatches cache no objects: each walk turns every child back into a string and passes it
 * through WMailFileProperties.FromXml, so all three skip a child that FromXml rejects.
 */
using weldaVo.IWInterfaces;
using weldaVo.Utilities;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Linq;

namespace weldaVo.iwObjects
{
    public class SmartPDFDocTags
    {
        private static XNamespace ns = "http://www.weldavo.com/work/xmlschema";
        public const string RootName = "im";
        private XElement root = new XElement(RootName);

        /// <summary>
        /// hide this constructor
        /// </summary>
        private SmartPDFDocTags()
        {
        }

        public static SmartPDFDocTags Create(string xml)
        {
            if (string.IsNullOrEmpty(xml))
            {
                return new SmartPDFDocTags();
            }
            try
            {
                var x = XElement.Parse(xml);
                // The root name is compared ignoring case and namespace, so "<IM>" is accepted
                // too.
                if (string.Compare(x.Name.LocalName, RootName, true) == 0)
                {
                    return new SmartPDFDocTags() { root = x };
                }
            }
            catch (Exception e)
            {
                Log.PublishException(ExceptionType.Error, e, "SmartPDFDocTags:Create()");
            }
            // Reached when the text is not XML, in which case the parse error is logged, or when
            // its root has another name; either way the result starts empty.
            return new SmartPDFDocTags();
        }

        /// <summary>
        /// All tags
        /// </summary>
        public IEnumerable<IWMailFileProperties> Tags
        {
            get
            {
                var tags = new List<IWMailFileProperties>();
                foreach (var x in root.Elements())
                {
                    // Every read re-parses all children, so reading Tags twice gives two separate
                    // lists of new objects.
                    var tag = WMailFileProperties.FromXml(x.ToString());
                    if (tag != null)
                    {
                        tags.Add(tag);
                    }
                }
                return tags;
            }
        }

        /// <summary>
        /// add one mailed file tag
        /// </summary>
        /// <param name="tag">mailed file tag to be added</param>
        /// <exception cref="ArgumentNullException"/>
        public bool Add(IWMailFileProperties tag)
        {
            if (tag == null)
            {
                throw new ArgumentNullException(nameof(tag));
            }
            try
            {
                // If XElement.Parse cannot read the text from ToXml, the error is logged, false is
                // returned and nothing is added.
                var x = XElement.Parse(tag.ToXml());
                root?.Add(x);
            }
            catch (Exception e)
            {
                Log.PublishException(ExceptionType.Error, e, "SmartPDFDocTags:Add()");
                return false;
            }
            return true;
        }

        /// <summary>
        /// remove all matching mailed file tags from the internal list
        /// </summary>
        /// <param name="tag">file properties to be matched</param>
        public void RemoveAllMatches(IWMailFileProperties tag)
        {
            // Matching children are gathered first and removed after the walk, since removing a
            // child while Elements() is still being walked would disturb it.
            var removeList = new ArrayList();
            foreach (var x in root.Elements())
            {
                // A child that FromXml rejects gives null here and is skipped.
                var m = WMailFileProperties.FromXml(x.ToString());
                if (m != null && tag.IsEmailDomainMatched(m.SenderEmail))
                {
                    removeList.Add(x);
                }
            }
            foreach (var x in removeList)
            {
                ((XElement)x).Remove();
            }
        }

        /// <summary>
        /// find at least one match
        /// </summary>
        /// <param name="tag">file properties to be matched</param>
        public bool FindMatch(IWMailFileProperties tag)
        {
            foreach (var x in root.Elements())
            {
                var m = WMailFileProperties.FromXml(x.ToString());
                if (m != null && tag.IsEmailDomainMatched(m.SenderEmail))
                {
                    return true;
                }
            }
            return false;
        }

        public override string ToString()
        {
            // An empty root gives an empty string rather than "<im />", and Create reads that back
            // as an empty set.
            return root.HasElements ? root?.ToString() : string.Empty;
        }
    }
}
