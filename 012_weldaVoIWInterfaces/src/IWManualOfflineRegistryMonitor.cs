/*
 * Start and Stop calls, read-only IsRunning and IsManualOfflineEnabled flags, and a
 * ManualOfflineChanged event whose handlers receive a bool.
 */
using System;

namespace weldaVo.IWInterfaces
{
    public interface IWManualOfflineRegistryMonitor
    {
        bool IsRunning
        {
            get;
        }

        bool IsManualOfflineEnabled
        {
            get;
        }

        void Start();
        void Stop();

        event EventHandler<bool> ManualOfflineChanged;
    }
}
