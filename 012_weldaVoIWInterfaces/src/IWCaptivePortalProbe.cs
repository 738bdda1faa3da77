using System;

namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// Detects a captive network portal and reports state changes.
    /// </summary>
    public interface IWCaptivePortalProbe : IDisposable
    {
        /// <summary>
        /// Options used when probing.
        /// </summary>
        IWOptions WOptions { set; }

        // Do a probing and fire event whether portal is on or off
        void CheckNowAsync();

        // start to monitor portal deactivation
        void StartDeactivationMonitor();

        /// <summary>
        /// Last probed state.
        /// </summary>
        bool IsPortalActivated { get; }

        event EventHandler PortalActivated;
        event EventHandler PortalDeactivated;
    }
}
