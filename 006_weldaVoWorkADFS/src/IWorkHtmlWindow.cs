/*
 * Thin wrapper that exposes a WinForms HtmlWindow's size and error event through an interface.
 * Instances come from the settable static CreateInstance factory, which tests can replace.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;

namespace weldaVo.Work.ADFS
{
    /// <summary>
    /// Wraps HtmlWindow so page inspection can be replaced in tests.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class IWorkHtmlWindow : IfIWorkHtmlWindow
    {
        private HtmlWindow HtmlWindow { get; set; }
        public IWorkHtmlWindow(HtmlWindow o) { HtmlWindow = o; }
        public HtmlWindow Object { get { return HtmlWindow; } }
        public Size Size { get { return HtmlWindow.Size; } set { HtmlWindow.Size = value; } }
        /// <summary>
        /// Handlers are attached to the wrapped window itself, so they receive the window's own
        /// sender and arguments.
        /// </summary>
        public event HtmlElementErrorEventHandler Error
        {
            add { HtmlWindow.Error += value; }
            remove { HtmlWindow.Error -= value; }
        }
        public static Func<HtmlWindow, IfIWorkHtmlWindow> CreateInstance { get; set; }
                                        = (o => new IWorkHtmlWindow(o));
    }
}
