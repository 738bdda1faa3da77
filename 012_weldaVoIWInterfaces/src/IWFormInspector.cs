/*
 * Adds a read-only native window handle to IWAutomationInspector for a form.
 */
using System;

namespace weldaVo.IWInterfaces
{
    public interface IWFormInspector : IWAutomationInspector
    {
        IntPtr WindowHandle
        {
            get;
        }
    }
}
