/*
 * Wraps a WinForms HtmlDocument behind IfIWorkHtmlDocument; each member that returns a DOM object
 * builds a new wrapper through the matching CreateInstance factory, so two reads of Window or
 * Forms give distinct wrapper objects over the same underlying document, and GetElementsByTagName
 * likewise returns a new collection wrapper on every call.
 */
using System;
using Microsoft.Win32;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace weldaVo.Work.ADFS
{
    [ExcludeFromCodeCoverage]
    public class IWorkHtmlDocument : IfIWorkHtmlDocument
    {
        private HtmlDocument HtmlDocument { get; set; }
        public IWorkHtmlDocument(HtmlDocument o) { HtmlDocument = o; }
        public HtmlDocument Object { get { return HtmlDocument; } }
        public IfIWorkHtmlElementCollection GetElementsByTagName(string tagName) { return IWorkHtmlElementCollection.CreateInstance(HtmlDocument.GetElementsByTagName(tagName)); }
        public IfIWorkHtmlWindow Window { get { return IWorkHtmlWindow.CreateInstance(HtmlDocument.Window); } }
        public IfIWorkHtmlElementCollection Forms { get { return IWorkHtmlElementCollection.CreateInstance(HtmlDocument.Forms); } }
        public static Func<HtmlDocument, IfIWorkHtmlDocument> CreateInstance { get; set; }
                                        = (o => new IWorkHtmlDocument(o)); 
    }
}
