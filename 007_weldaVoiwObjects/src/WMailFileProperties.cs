using weldaVo.IWInterfaces;
using weldaVo.Utilities;
using System;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// Represent Mailed Files stored in combination of identifier, sender email address and sent date within the document.
    /// </summary>
    [ComVisible(true)]
    [Guid("B0F333DB-B0A6-4BC8-94F5-702FB01CA592")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("weldaVo.iwObjects.WMailFileProperties")]
    public class WMailFileProperties : IWMailFileProperties
    {
        public WMailFileProperties()
        {
            // MinValue marks "not set"; lastmodified is optional when reading back.
            LastModified = DateTime.MinValue;
        }

        public string DocumentId { get; set; }

        public string SenderId { get; set; }

        public string SenderEmail { get; set; }

        public DateTime LastModified { get; set; }

        public string Database { get; set; }

        public string ToXml()
        {
            var toXml = new StringBuilder();
            using (var xmlWriter = XmlWriter.Create(toXml))
            {
                WriteXml(xmlWriter);
            }
            return toXml.ToString();
        }

        /// <summary>
        /// Write Mailed File Properties to current XML node 
        /// </summary>
        /// <param name="xmlWriter">Target XML node store current Mailed File Properties  </param>
        protected void WriteXml(XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartDocument();
            // FromXml looks for this element name and namespace, so the two must stay identical.
            xmlWriter.WriteStartElement("properties", "http://www.weldavo.com/work/xmlschema");
            xmlWriter.WriteElementString("documentid", DocumentId);
            xmlWriter.WriteElementString("senderid", SenderId);
            xmlWriter.WriteElementString("senderemail", SenderEmail);
            // Round-trip format "o" keeps the full date, time and kind so DateTime.Parse can
            // restore it.
            xmlWriter.WriteElementString("lastmodified", LastModified.ToString("o"));
            xmlWriter.WriteElementString("database", Database);
            xmlWriter.WriteEndElement();
            xmlWriter.WriteEndDocument();
            xmlWriter.Flush();
        }

        /// <summary>
        /// Write to xmlstream
        /// </summary>
        /// <param name="xmlStream">xml Stream to store mailed file tags </param>
        public void WriteXml(Stream xmlStream)
        {
            // No BOM, and an upper-case encoding name in the declaration.
            var xmlWriterSettings = new XmlWriterSettings
            {
                Encoding = new UpperCaseUTF8Encoding(false)
            };

            using (var xmlWriter = XmlWriter.Create(xmlStream, xmlWriterSettings))
            {
                WriteXml(xmlWriter);
            }
        }

        /// <summary>
        /// Static Construction
        /// </summary>
        /// <param name="xml">XML file contains the tags</param>
        /// <returns>a object containing the internal mail file tags</returns>
        public static IWMailFileProperties FromXml(string xml)
        {
            IWMailFileProperties tag = null;
            try
            {
                // Any parse failure, including a bad lastmodified date, lands in the catch and
                // returns null.
                var doc = XDocument.Parse(xml);
                var e = doc.Descendants(XName.Get("properties", "http://www.weldavo.com/work/xmlschema")).FirstOrDefault();
                if (e == null)
                { return null; }
                var prop = new WMailFileProperties();
                // Counts the four required fields; lastmodified is not counted.
                int m = 0;
                foreach (var elem in e.Elements())
                {
                    switch (elem.Name.LocalName)
                    {
                        case "documentid": ++m; prop.DocumentId = elem.Value; break;
                        case "senderid": ++m; prop.SenderId = elem.Value; break;
                        case "senderemail": ++m; prop.SenderEmail = elem.Value; break;
                        case "database": ++m; prop.Database = elem.Value; break;
                        case "lastmodified": prop.LastModified = DateTime.Parse(elem.Value); break; // optional
                        default: break;
                    }
                }
                // Exactly four means every required field appeared once; a repeated element also
                // raises the count, so duplicates can pass or fail the check.
                if (m == 4) // All valid fields.
                {
                    tag = prop;
                }
                else if (m == 3 && string.IsNullOrEmpty(prop.Database)) // Possibly Mailed Files of older format (w/o `database`)
                {
                    var wpDoc = new WPartialDocument(prop.DocumentId);
                    // The is-not-null test is always true for a freshly constructed object; only
                    // the Database check decides.
                    if (wpDoc is not null && !string.IsNullOrEmpty(wpDoc.Database))
                    {
                        prop.Database = wpDoc.Database;
                        tag = prop;
                    }
                    else
                    {
                        Log.Error($"invalid mailed file properties xml: {xml}");
                    }
                }
                else
                {
                    Log.Error($"invalid mailed file properties xml: {xml}");
                }
            }
            catch (Exception ex)
            {
                Log.PublishException(ExceptionType.Fatal, ex, "WMailFileProperties::FromXml");
            }
            return tag;
        }

        /// <summary>
        /// Check wether two email address is belonged to the same host/domain
        /// </summary>
        /// <param name="matchingEmail">matching email</param>
        public bool IsEmailDomainMatched(string matchingEmail)
        {
            //first get current tag, then parse the emails that we could understand email domanin
            MailAddress thisMailAddr = new MailAddress(SenderEmail);
            // MailAddress throws FormatException for a null, empty or malformed address, so
            // callers must pass valid addresses.
            MailAddress matchingMailAddr = new MailAddress(matchingEmail);

            // if host name or domain name is null or with whitespaces only skip it
            if (string.IsNullOrWhiteSpace(thisMailAddr.Host) || string.IsNullOrWhiteSpace(matchingMailAddr.Host))
            { return false; }
            //check if they are same
            if (string.Compare(thisMailAddr.Host, matchingMailAddr.Host, true) != 0)
            { return false; }

            return true;
        }

    }
}
