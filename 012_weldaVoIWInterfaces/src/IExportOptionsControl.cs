using System;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// Hosted export options panel; size and location are write-only, set by the containing dialog.
    /// </summary>
    [ComVisible(true)]
    [Guid("DF7ED540-366A-4A6F-80E9-7EBDDC20E8AC")]
    public interface IExportOptionsControl
    {
        System.Drawing.Point Location { set;}
        int Height { set; }
        int Width { set;}

        // Return the object to pass to Print command as parameter is realy an internal implementation details made
        // public for testing
        IExportAsFixedFormatParams ExportFixedParams { get; }

        /// <summary>
        /// Parent is passed as object so any window wrapper can be used.
        /// </summary>
        void Show(Object objParent);

        /// <summary>
        /// Called when the user confirms, so ExportFixedParams reflects the panel state.
        /// </summary>
        void OnOk();

        object ActiveDocument { set;}
    }
}
