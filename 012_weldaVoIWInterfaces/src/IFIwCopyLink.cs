using System.Windows.Forms;

namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// Dialog that shows a copyable link to a document.
    /// </summary>
    public interface IFIwCopyLink: IfiwForm
    {
        bool EnableAccessibility { get; set; }

        // Gets or sets the link info
        string LinkInfo { get; set; }

        // Set the minimum time duration (in seconds) for form to stay visible (0 = off, default)
        int FormVisibleMinimumTime { get; set; }

        // Show the dialog as a modeless form
        bool ShowModelessForm(IWin32Window owner);

        // Show the dialog as a modeless form
        void ShowModelessForm();
    }
}
