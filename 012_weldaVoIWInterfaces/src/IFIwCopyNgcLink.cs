using System.Windows.Forms;

namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// Same as the copy-link dialog but holds both a web and a desktop link.
    /// </summary>
    public interface IFIwCopyNgcLink: IfiwForm
    {
        /// <summary>
        /// Enables extra accessibility behaviour in the dialog.
        /// </summary>
        bool EnableAccessibility { get; set; }

        // Switch to web or desktop link
        bool IsWebLink { get; set; }
 
        // Gets or sets the web link
        string NgcWeblink { get; set; }

        // Gets or sets the desktop link
        string NgcDesktopLink { get; set; }

        // Set the minimum time duration (in seconds) for form to stay visible (0 = off, default)
        int FormVisibleMinimumTime { get; set; }

        // Show the dialog as a modeless form
        bool ShowModelessForm(IWin32Window owner);

        // Show the dialog as a modeless form
        void ShowModelessForm();
    }
}
