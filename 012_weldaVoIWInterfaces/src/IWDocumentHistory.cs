/*
 * One history entry of a document, exposed to COM: its activity code, the application, comments
 * and pages printed.
 */
using System;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    [ComVisible(true)]
    public interface IWDocumentHistory
    {
        IWDocumentHistoryType activity_code { get; set; }
        string application { get; set; }
        string comments { get; set; }
        int pages_printed { get; set; }
    }
}
