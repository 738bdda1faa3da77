/*
 * Thin wrapper that exposes a WinForms HtmlElementCollection's count and items through interfaces.
 * Instances come from the settable static CreateInstance factory, which tests can replace.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace weldaVo.Work.ADFS
{
    /// <summary>
    /// Wraps HtmlElementCollection so page inspection can be replaced in tests.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class IWorkHtmlElementCollection : IfIWorkHtmlElementCollection
    {
        private HtmlElementCollection HtmlElementCollection { get; set; }
        public IWorkHtmlElementCollection(HtmlElementCollection o) { HtmlElementCollection = o; }
        public HtmlElementCollection Object { get { return HtmlElementCollection; } }
        /// <summary>
        /// Each index read wraps the element anew through IWorkHtmlElement.CreateInstance, so it
        /// returns a new wrapper object every time.
        /// </summary>
        public IfIWorkHtmlElement this[int index] { get { return IWorkHtmlElement.CreateInstance(HtmlElementCollection[index]); } }
        public int Count { get { return HtmlElementCollection.Count; } }
        public static Func<HtmlElementCollection, IfIWorkHtmlElementCollection> CreateInstance { get; set; }
                                        = (o => new IWorkHtmlElementCollection(o));
    }
}
