/*
 * Extends a history entry with its location, duration and user while keeping every base member.
 */
using System;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    [ComVisible(true)]
    public interface IWDocumentHistory2 : IWDocumentHistory
    {
        string location { get; set; }
        long duration { get; set; }
        string user { get; set; }
    }
}
