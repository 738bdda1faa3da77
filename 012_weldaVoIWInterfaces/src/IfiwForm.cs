using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// A form the add-ins show and close through the interfaces.
    /// </summary>
    [ComVisible(true)]
    public interface IfiwForm
    {
        DialogResult ShowForm();
        DialogResult ShowForm(IWin32Window owner);
        void CloseForm();
        void DisposeForm();
    }
}
