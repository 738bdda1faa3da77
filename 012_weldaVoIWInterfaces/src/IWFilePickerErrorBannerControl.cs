using System;
using System.Windows.Forms;

namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// ERROR BANNER for File Picker login failure
    /// 
    /// Implemented in solution-IWTaskpaneControl\IWTaskPaneControl\FilePickerErrorBanner
    /// 
    /// </summary>
    public interface IWFilePickerErrorBannerControl : IDisposable
    {
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string Reason { get; set; }

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string FilePickerUrl { get; set; }

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string FilePickerClassName { get; set; }

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        /// <param name="controls"></param>
        void AddToControls(Control.ControlCollection controls);

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        /// <param name="controls"></param>
        void RemoveFromControls(Control.ControlCollection controls);

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        void Focus();

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        event EventHandler RequestRefresh;

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        event EventHandler RequestClose;
    }
}
