/*
 * Polls the ManualOffline registry value on a timer and raises ManualOfflineChanged with the new
 * state only when it differs from the last one seen. Start records the current state as the
 * baseline, so a value that is already on at start raises no event. Stop disposes the timer, and a
 * later Start takes a fresh baseline. One shared instance is created lazily on first access.
 */
using System;
using System.Threading;
using weldaVo.IWInterfaces;
using weldaVo.Utilities;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// Watches the user's manual offline setting (DWORD ManualOffline under the client key, 1 = on)
    /// by reading it every few seconds while running.
    /// </summary>
    public class WManualOfflineRegistryMonitor : IWManualOfflineRegistryMonitor
    {
        internal const string REG_KEY = @"Software\weldaVo\Work\10.0\Client\";
        internal const string REG_VALUE = "ManualOffline";
        private const int POLL_MILLISECONDS = 2000;

        private static readonly Lazy<WManualOfflineRegistryMonitor> _instance = new Lazy<WManualOfflineRegistryMonitor>(() => new WManualOfflineRegistryMonitor());
        private Timer _timer;
        /// <summary>
        /// The state seen at the last poll, or at Start; Poll compares each new reading against it.
        /// </summary>
        private bool _lastValue;

        public static IWManualOfflineRegistryMonitor Instance => _instance.Value;

        public bool IsRunning => _timer != null;

        /// <summary>
        /// Only the DWORD value 1 counts as on, and 0 is passed as the default.
        /// </summary>
        public bool IsManualOfflineEnabled => RegistryHandler.GetDWORDValue(REG_KEY, REG_VALUE, 0) == 1;

        public event EventHandler<bool> ManualOfflineChanged;

        public void Start()
        {
            // A second Start while the monitor is running keeps the existing timer and baseline.
            if (_timer != null)
            {
                return;
            }

            _lastValue = IsManualOfflineEnabled;
            // The first poll runs 2000 ms after Start and then every 2000 ms on a thread-pool
            // thread, so event handlers run off the caller's thread.
            _timer = new Timer(_ => Poll(), null, POLL_MILLISECONDS, POLL_MILLISECONDS);
        }

        public void Stop()
        {
            _timer?.Dispose();
            _timer = null;
        }

        private void Poll()
        {
            bool value = IsManualOfflineEnabled;
            if (value != _lastValue)
            {
                _lastValue = value;
                ManualOfflineChanged?.Invoke(this, value);
            }
        }
    }
}
