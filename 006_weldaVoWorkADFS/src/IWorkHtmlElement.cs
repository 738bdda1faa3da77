/*
 * Thin wrapper that exposes a WinForms HtmlElement's attributes and children through interfaces.
 * Instances come from the settable static CreateInstance factory, so tests can swap in fakes.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace weldaVo.Work.ADFS
{
    /// <summary>
    /// Wraps HtmlElement so page inspection can be replaced in tests.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class IWorkHtmlElement : IfIWorkHtmlElement
    {
        private HtmlElement HtmlElement { get; set; }
        public IWorkHtmlElement(HtmlElement o) { HtmlElement = o; }
        public HtmlElement Object { get { return HtmlElement; } }
        public string GetAttribute(string attributeName) { return HtmlElement.GetAttribute(attributeName); }
        /// <summary>
        /// Each read builds a new wrapper through IWorkHtmlElementCollection.CreateInstance, so
        /// replacing that factory also changes the children.
        /// </summary>
        public IfIWorkHtmlElementCollection Children { get { return IWorkHtmlElementCollection.CreateInstance(HtmlElement.Children); } }
        public static Func<HtmlElement, IfIWorkHtmlElement> CreateInstance { get; set; }
                                        = (o => new IWorkHtmlElement(o));
    }
}
