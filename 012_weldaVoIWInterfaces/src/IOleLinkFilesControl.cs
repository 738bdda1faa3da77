using System;

namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// Interface for the Ole Link Files Control
    /// </summary>
    public interface IOleLinkFilesControl : IDisposable
    {
        /// <summary>
        /// Pane that lists files linked into MainDocument inside the hosting application.
        /// </summary>
        IWIntegratedApplication IntegratedApplication { get; set; }
        IWDocument MainDocument { get; set; }
        string MainDocumentFullName { get; set; }
    }
}
