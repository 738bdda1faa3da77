using System;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// Reachability of one server URL, as WWeldaVoServer uses it.
    /// </summary>
    public interface IWServerReachableWrapper : IDisposable
    {
        event ServerConnectionStatus.ServerStatusChange_EventHander ServerStatusChanged;

        string Url { get; set; }

        int Port { get; set; }

        int LastReachableStatus { get; }

        bool IsServerReachable();

        void SetReachable(bool flag);
    }
}
