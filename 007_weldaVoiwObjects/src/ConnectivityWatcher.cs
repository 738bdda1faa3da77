/*
 * Reports whether any network interface is available and passes the system's NetworkAddressChanged
 * notifications on to OnConnectivityChanged subscribers. The custom add and remove accessors take
 * a lock on the type. They attach to NetworkChange only while at least one handler is subscribed,
 * and handlers always receive a null sender.
 */
using System;
using System.Net.NetworkInformation;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// Tells whether this machine has a network, and raises OnConnectivityChanged when its
    /// addresses change.
    /// </summary>
    public static class ConnectivityWatcher
    {
        private static EventHandler _handlers;

        public static bool Connected => NetworkInterface.GetIsNetworkAvailable();

        public static event EventHandler OnConnectivityChanged
        {
            add
            {
                lock (typeof(ConnectivityWatcher))
                {
                    if (_handlers == null)
                    {
                        NetworkChange.NetworkAddressChanged += NetworkAddressChanged;
                    }

                    _handlers += value;
                }
            }
            remove
            {
                lock (typeof(ConnectivityWatcher))
                {
                    _handlers -= value;
                    if (_handlers == null)
                    {
                        NetworkChange.NetworkAddressChanged -= NetworkAddressChanged;
                    }
                }
            }
        }

        private static void NetworkAddressChanged(object sender, EventArgs e)
        {
            // Reads _handlers without the lock; the null-conditional invoke reads the field once
            // and calls that delegate.
            _handlers?.Invoke(null, e);
        }
    }
}
