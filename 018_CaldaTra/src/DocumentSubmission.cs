/*
 * Builds the payload and destination for submitting a PDF form's data. ExtractSubmitData
 * classifies the target string with ParseTarget, then picks a route for the requested format: an
 * XDP export (whole, filtered to chosen packets, or cut down to its data node), a full write of
 * the document for PDF, a URL-encoded string built from an XFDF export, or a direct export. The
 * result goes into a SubmitData holder, which keeps one of bytes, string or XML. At the end that
 * value becomes bytes, re-encoded with the requested text encoding except for PDF.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using TallComponents.PDF.Actions;
using TallComponents.PDF.Forms.Data;

namespace CaldaTra;

using PdfDocument = TallComponents.PDF.Document;

public class DocumentSubmission {
    /// <summary>
    /// Input to ExtractSubmitData. A null TextEncoding leaves string and XML payloads as UTF-8, a
    /// null IncludeEmpty counts as true, and XdpContent is read only for the XFA_XDP format.
    /// </summary>
    public class SubmitParams {
        public string Target;

        public SubmissionFormat Format;

        public TextEncoding? TextEncoding;

        public string XdpContent;

        public SubmissionHttpMethod? HttpMethod;

        public bool? IncludeEmpty;
    }

    public enum TextEncoding {
        Utf8,
        Utf16
    }

    /// <summary>
    /// Holds one payload at a time: each SetData overload clears the other two properties, so Data
    /// and Encode see only the value set last.
    /// </summary>
    private class SubmitData {
        private byte[] ByteData { get; set; }
        private string StringData { get; set; }
        private XmlDocument XmlData { get; set; }

        public void SetData(byte[] data) {
            ByteData = data;
            StringData = null;
            XmlData = null;
        }
        public void SetData(string data) {
            ByteData = null;
            StringData = data;
            XmlData = null;
        }
        public void SetData(XmlDocument data) {
            ByteData = null;
            StringData = null;
            XmlData = data;
        }

        /// <summary>
        /// Turns the stored payload into bytes. Bytes come back as stored, while strings and XML
        /// are encoded as UTF-8. The result is null when nothing was set.
        /// </summary>
        public byte[] Data {
            get {
                if (this.ByteData != null) {
                    return this.ByteData;
                }
                else if (this.StringData != null) {
                    return SubmitData.Encode(StringData, TextEncoding.Utf8);
                }
                else if (this.XmlData != null) {
                    return SubmitData.Encode(XmlData, TextEncoding.Utf8);
                }
                return null;
            }
        }

        private static byte[] Encode(string data, TextEncoding encoding) {
            if (encoding == TextEncoding.Utf8) {
                return Encoding.UTF8.GetBytes(data);
            }
            else if (encoding == TextEncoding.Utf16) {
                return Encoding.Unicode.GetBytes(data);
            }
            throw new NotImplementedException("Unsupported encoding: " + encoding.ToString());
        }

        /// <summary>
        /// Serializes the XML with indenting and an XML declaration. The UTF-8 encoder is built
        /// with false so no byte order mark is written; the UTF-16 one uses the default
        /// constructor, which writes one.
        /// </summary>
        private static byte[] Encode(XmlDocument xml, TextEncoding encoding) {
            Encoding encoding2;
            if (encoding == TextEncoding.Utf8) {
                encoding2 = new UTF8Encoding(false);
            }
            else if (encoding == TextEncoding.Utf16) {
                encoding2 = new UnicodeEncoding();
            }
            else {
                throw new NotImplementedException("Unsupported encoding: " + encoding.ToString());
            }

            var settings = new XmlWriterSettings() {
                Encoding = encoding2,
                Indent = true,
                OmitXmlDeclaration = false
            };
            using var ms = new MemoryStream();
            // The inner using disposes the writer before ms.ToArray runs, which flushes its
            // buffered output into the stream; reading the stream earlier could return truncated
            // XML.
            using (var w = XmlWriter.Create(ms, settings)) {
                xml.WriteTo(w);
            }
            return ms.ToArray();
        }

        /// <summary>
        /// Re-encodes only string and XML payloads; a byte payload yields null, which is why
        /// ExtractSubmitData skips this call for PDF.
        /// </summary>
        public byte[] Encode(TextEncoding encoding) {
            if (StringData != null) {
                return SubmitData.Encode(StringData, encoding);
            }
            else if (XmlData != null) {
                return SubmitData.Encode(XmlData, encoding);
            }
            return null;
        }
    }

    private readonly PdfKitDocProxy doc;
    private const string mailtoPrefix = "mailto";

    public DocumentSubmission(PdfKitDocProxy doc) {
        this.doc = doc;
    }

    /// <param name="data">Export of pdf document to XDP format.</param>
    private static void LoadXdp(string data, out XmlDocument xmlDocument, out XmlNamespaceManager namespaceManager) {
        xmlDocument = new XmlDocument();
        xmlDocument.LoadXml(data);
        // Registers the xdp and xfa prefixes so the XPath query in ExtractDataNode can name XDP
        // elements by namespace rather than by literal prefix.
        namespaceManager = new XmlNamespaceManager(xmlDocument.NameTable);
        namespaceManager.AddNamespace("xdp", "http://ns.adobe.com/xdp/");
        namespaceManager.AddNamespace("xfa", "http://www.xfa.org/schema/xfa-data/1.0/");
    }
    /// <summary>
    /// Returns a new document holding deep copies of the children of the first
    /// xfa:datasets/xfa:data element, that is the form data without its XDP wrapper. ImportNode is
    /// needed because a node owned by one XmlDocument cannot be appended to another.
    /// </summary>
    private static XmlDocument ExtractDataNode(string data) {
        LoadXdp(data, out var xmlDocument, out var namespaceManager);

        var dataNode = xmlDocument.SelectSingleNode("//xfa:datasets/xfa:data", namespaceManager);
        var formDataXml = new XmlDocument();
        foreach (var c in dataNode.ChildNodes) {
            var child = formDataXml.ImportNode(c as XmlNode, true);
            formDataXml.AppendChild(child);
        }
        return formDataXml;
    }
    /// <summary>
    /// Keeps only the root's child packets whose name ends with one of the whitespace-separated
    /// keys in xdpContent. For example, "datasets template" keeps xdp:datasets and xdp:template and
    /// removes every other packet.
    /// </summary>
    private static XmlDocument FilterXdp(string data, string xdpContent) {
        var keys = xdpContent.Split();
        LoadXdp(data, out var xmlDocument, out var namespaceManager);

        var root = xmlDocument.DocumentElement;
        // ToList takes a snapshot of the children first, because removing nodes from the live
        // ChildNodes list while enumerating it would skip nodes.
        foreach (XmlNode node in root.ChildNodes.Cast<XmlNode>().ToList()) {
            bool match = false;
            foreach (var key in keys) {
                if (node.Name.EndsWith(key)) {
                    match = true;
                    break;
                }
            }
            if (!match) {
                root.RemoveChild(node);
            }
        }
        return xmlDocument;
    }

    /// <summary>
    /// Maps the submission format to the PDF library's SubmitFormat (PDF maps to Fdf), exports the
    /// form through doc and decodes the written bytes as UTF-8.
    /// </summary>
    private string Export(SubmissionFormat format, bool includeEmpty) {
        SubmitFormat pdfKitFormat;
        switch (format) {
            case SubmissionFormat.XFA_XDP:
                pdfKitFormat = SubmitFormat.Xfa;
                break;
            case SubmissionFormat.PDF:
                pdfKitFormat = SubmitFormat.Fdf;
                break;
            case SubmissionFormat.XML:
                pdfKitFormat = SubmitFormat.Xml;
                break;
            case SubmissionFormat.HTML:
                pdfKitFormat = SubmitFormat.Html;
                break;
            case SubmissionFormat.XFDF:
                pdfKitFormat = SubmitFormat.Xfdf;
                break;
            case SubmissionFormat.XHTML:
                pdfKitFormat = SubmitFormat.Xhtml;
                break;
            default:
                throw new NotImplementedException("Unsupported export format: " + format.ToString());
        }

        var formData = doc.Export(pdfKitFormat, includeEmpty);
        var ms = new MemoryStream();
        formData.Write(ms);
        return Encoding.UTF8.GetString(ms.ToArray());
    }

    /// <summary>
    /// Builds name=value pairs from an XFDF export that includes empty fields, then drops the
    /// fields whose value, with spaces removed, is exactly &lt;value&gt;&lt;/value&gt;. getName
    /// keeps the text after the last '.' and before the last '['; for example,
    /// "form1.page1.City[0]" gives "City".
    /// </summary>
    private string GenerateUrlEncodedSubmitData() {
        Func<string, string> getName = (string fullName) => {
            var start = fullName.LastIndexOf('.') + 1;
            var end = fullName.LastIndexOf('[');
            if (end < 0) {
                end = fullName.Length;
            }
            return fullName[start..end];
        };
        var formData = doc.Export(SubmitFormat.Xfdf, true);
        var b = new StringBuilder();
        foreach (var fullName in formData.FullNames) {
            var value = formData[fullName] ?? string.Empty;
            if (value.Trim().Replace(" ", string.Empty) == ("<value></value>")) {
                // Don't submit empty fields.
                continue;
            }
            b.Append(Uri.EscapeDataString(getName(fullName)));
            b.Append("=");
            b.Append(Uri.EscapeDataString(value));
            b.Append("&");
        }
        if (b.Length > 0) {
            b.Length -= 1;  // Remove last '&'.
        }
        // Each name and value is escaped on its own, so only the '=' and '&' separators stay
        // unescaped.
        return b.ToString();
    }

    private static (SubmissionTargetType Type, string Target) ParseTarget(string target) {
        if (Uri.TryCreate(target, UriKind.Absolute, out var uri)) {
            switch (uri.Scheme.ToLowerInvariant()) {
                case mailtoPrefix:
                    return (SubmissionTargetType.Email, target);
                case "http":
                case "https":
                    return (SubmissionTargetType.Url, target);
                default:
                    if (target.Contains("@")) {
                        return (SubmissionTargetType.Email, mailtoPrefix + ":" + target);
                    }
                    break;
            }
            try {
                Uri.TryCreate("http://" + target, UriKind.Absolute, out var uri2);
                if (uri2 != null) {
                    return (SubmissionTargetType.Url, target);
                }
            }
            catch { }

            return (SubmissionTargetType.FileName, target);
        }
        if (target?.Contains("@") == true) {
            return (SubmissionTargetType.Email, mailtoPrefix + ":" + target);
        }
        // Cannot parse target, just return file name.
        return (SubmissionTargetType.FileName, target);
    }

    public SubmitResult ExtractSubmitData(SubmitParams submitParams) {
        // A missing IncludeEmpty means empty fields are exported.
        var includeEmpty = submitParams.IncludeEmpty.GetValueOrDefault(true);
        var result = new SubmitResult();
        var submitData = new SubmitData();
        (result.TargetType, result.Target) = ParseTarget(submitParams.Target);


        switch (submitParams.Format) {
            // XML output comes from the XDP export reduced to the data node's contents, not from
            // the library's Xml export.
            case SubmissionFormat.XML:
                {
                    var fdf = Export(SubmissionFormat.XFA_XDP, includeEmpty);
                    submitData.SetData(ExtractDataNode(fdf));
                    break;
                }
            case SubmissionFormat.XFA_XDP:
                {
                    var fdf = Export(SubmissionFormat.XFA_XDP, includeEmpty);
                    if (!string.IsNullOrEmpty(submitParams.XdpContent)) {
                        submitData.SetData(FilterXdp(fdf, submitParams.XdpContent));
                    }
                    else {
                        submitData.SetData(fdf);
                    }
                    break;
                }
            case SubmissionFormat.PDF: {
                    var ms = doc.Write(true);
                    submitData.SetData(ms.ToArray());
                    break;
                }
            // This route ignores includeEmpty: GenerateUrlEncodedSubmitData always exports every
            // field and then drops the ones whose value is empty.
            case SubmissionFormat.URLEncode:
                submitData.SetData(GenerateUrlEncodedSubmitData());
                break;
            case SubmissionFormat.Text:
            case SubmissionFormat.HTML:
            case SubmissionFormat.XFDF:
            case SubmissionFormat.XHTML:
                submitData.SetData(Export(submitParams.Format, includeEmpty));
                break;
            default:
                throw new NotImplementedException("Form data is in unsupported format: " + submitParams.Format.ToString());
        }

        result.Format = submitParams.Format;
        // PDF is excluded because its payload is bytes, which SubmitData.Encode cannot convert.
        // For example, XFDF with Utf16 re-encodes the exported string as UTF-16 through
        // Encoding.Unicode.GetBytes, which adds no byte order mark; with no TextEncoding the
        // string goes out as UTF-8.
        var convertData = (submitParams.TextEncoding != null && submitParams.Format != SubmissionFormat.PDF);
        result.Data = convertData ? submitData.Encode(submitParams.TextEncoding.Value) : submitData.Data;
        result.HttpMethod = submitParams.HttpMethod;
        return result;
    }

}
