using System;
using System.Windows.Forms;

namespace weldaVo.Utilities
{
    /// <summary>
    /// Mirrors a few Form members: the Form itself, whether it is shown modally, its window handle
    /// and a TopMost flag that can be set.
    /// </summary>
    public interface IfIWorkForm
    {
        Form Object
        {
            get;
        }

        bool Modal
        {
            get;
        }

        IntPtr Handle
        {
            get;
        }

        bool TopMost
        {
            get;
            set;
        }
    }
}
