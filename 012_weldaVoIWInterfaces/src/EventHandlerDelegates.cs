using System;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// Connectivity Event handler
    /// </summary>
    /// <param name="e"></param>
    public delegate void WServerConnectivityEventHandler(object sender, WServerConnectivityEventArgs e);

    /// <summary>
    /// PreExecuteCallbackHandler event handler
    /// </summary>
    /// <param name="e"></param>
    [
        ComVisibleAttribute(false)
    ]
    public delegate void PreExecuteCallbackHandler(object sender, WCommandCallbackEventArgs e);

    /// <summary>
    /// <para>OnChange: notify when the user changes the preferred server.</para>
    /// </summary>
    [
        ComVisibleAttribute(true)
    ]
    public delegate void PreferredServerChangedHandler(object sender, EventArgs e);

    /// <summary>
    /// Offline event triggered by form WS to sync from home to offline sync
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void SyncOfflineEventHandler(object sender, SyncOfflineEventArgs e);
}
