using System;
using Microsoft.Win32;
using System.Diagnostics;
using weldaVo.IWInterfaces;
using weldaVo.Utilities;

namespace weldaVo.iwObjects
{
  /// <summary>
  /// Tracks whether the server URL is reachable, combining manual offline mode, an optional status
  /// plugin and connectivity tests.
  /// </summary>
  public class ServerConnectionStatus : IDisposable, IServerReachableRealStatus
  {
    static private bool m_ignoreRetry = false;

    protected readonly ConnectivityTester m_oConnectivityTester = new ConnectivityTester();
    private string m_url = null;
    protected bool m_bReachable = false;
    private bool m_init = false;
    protected readonly bool m_bSkipServerReachableTest;
    readonly private object _lock = new object();
    private int m_nPort = 80;
    private bool bDisposed;
    private bool bSubscribedToConnectivityWatcher;
    private readonly IWManualOfflineRegistryMonitor _manualOfflineMonitor;

    private readonly IfServerConnectionStatus m_serverStatusForm;

    /// <summary>
    /// constructor
    /// </summary>
    public ServerConnectionStatus()
    {
      _manualOfflineMonitor = WManualOfflineRegistryMonitor.Instance;
      m_serverStatusForm = WUIPluginLoader.Load<IfServerConnectionStatus>();
      if (m_serverStatusForm != null)
      {
        m_serverStatusForm.SetServerReachableModeObject(this);
      }

      bool optOutOpenedForReading = TryGetSkipServerReachableRegistryOption(out var isEnabledForSkipServerReachable);

      if (IsProcessIWLNRT())
      {
        Log.Debug($"skip: {optOutOpenedForReading},  {isEnabledForSkipServerReachable}  ");
        // In iwlnrl the test is skipped when the option cannot be read or is anything other than
        // "0".
        m_bSkipServerReachableTest = !optOutOpenedForReading || isEnabledForSkipServerReachable;
      }

      // The background process skips the test only when the option could not be read.
      if (!optOutOpenedForReading && IsProcessIwlBackground())
      {
        m_bSkipServerReachableTest = true;
      }
      Log.Info($"iwObjects.ServerConnectionStatus m_bSkipServerReachableTest {m_bSkipServerReachableTest}  ");

      // Handlers are attached before Start so the first manual-offline change is not missed.
      _manualOfflineMonitor.ManualOfflineChanged += OnManualOfflineChanged;
      m_oConnectivityTester.OnTestCompleted += OnConnectivityTestCompleted;
      m_oConnectivityTester.OnStateChanged += OnConnectivityTestCompleted;
      _manualOfflineMonitor.Start();
    }

    /// <summary>
    /// get registry opt out.  
    /// skip corp internet check only if the value is not found or not set.  in any other case, do the corp internet check.
    /// </summary>
    /// <param name="outValue"></param>
    /// <returns></returns>
    protected bool TryGetSkipServerReachableRegistryOption(out bool outValue)
    {
      string retValue = RegistryHandler.GetStringValue(Registry.LocalMachine, @"SOFTWARE\weldaVo\Work\10.0\EMM\Config", "SkipServerReachableTest", "1");

      // Any value other than "0", including the default "1", means skip.
      outValue = retValue != "0";

      // True when a non-empty value came back; the default "1" makes this true whenever the lookup
      // returns that default.
      return !string.IsNullOrEmpty(retValue);
    }
    
    protected void OnManualOfflineChanged(object sender, bool e)
    {
      // Leaving manual offline may have left the reachability flag stale, so a new test is
      // started.
      if (e)
      {
        Log.Debug("Disabled manual offline.");
        m_oConnectivityTester.StartTests();
      }

      ServerStatusChanged?.Invoke(this, EventArgs.Empty);
      Log.Debug(e ? "Manual offline enabled." : "Disabled manual offline");
    }

    protected void OnConnectivityTestCompleted(object sender, ConnectivityTestCompletedEventArgs e)
    {
      bool oldValue = m_bReachable;
      m_bReachable = e.ConnectivityState;

      // Subscribers are notified only when the state actually flips.
      if (oldValue != e.ConnectivityState)
        this.ServerStatusChanged?.Invoke(this, new EventArgs());
    }

    public bool IgnoreRetry
    {
      get
      {
        return m_ignoreRetry;
      }
      set
      {
        ServerConnectionStatus.SetIgnoreRetry(value);
      }
    }

    static private void SetIgnoreRetry(bool value)
    {
      m_ignoreRetry = value;
    }
    /// <summary>
    /// Url to use to check server status
    /// </summary>
    public String Url
    {
      get
      {
        return this.m_url;
      }
      set
      {
        if (this.m_url != value)
        {
          this.m_url = value;
          // A new URL invalidates earlier results, so the next query starts tests again.
          this.m_init = false;
          Log.Debug("set url " + (m_url == null ? "null" : m_url) + "  ");
          m_oConnectivityTester.Url = m_url;
        }
      }
    }

    /// <summary>
    /// port number to use to check server status.
    /// default to 80.  can be 0 in case of specifying complete url.
    /// </summary>
    public int Port
    {
      get
      {
        return m_nPort;
      }
      set
      {
        m_nPort = value;
        m_oConnectivityTester.Port = value;
      }
    }

    public Boolean IsServerReachable()
    {
      if (_manualOfflineMonitor.IsManualOfflineEnabled)
      {
        return false;
      }

      if (m_serverStatusForm != null)
      {
        return m_serverStatusForm.IsServerReachable();
      }
      else
      {
        return IsServerReachableInternal();
      }
    }

    public int LastReachableStatus
    {
      get
      {
        if (_manualOfflineMonitor.IsManualOfflineEnabled)
        {
          // Want variable use case to behave as if it cannot connect when user selects manual offline.
          return 0;
        }
        else if (m_serverStatusForm != null)
        {
          return (m_serverStatusForm.IsServerReachable()) ? 1 : 0;
        }
        else
        {
          // -1 means no test has started yet, as distinct from 0 for unreachable.
          if (!m_init)
          {
            Log.Warn("iwObjects.ServerConnectionStatus LastReachableStatus returns -1 as it is not initialized");
            return -1;
          }
          return (IsServerReachableInternal()) ? 1 : 0;
        }
      }
    }

    public bool IsServerReachableInternal()
    {
      if (m_bSkipServerReachableTest)
      {
        Log.Debug("return true as ServerReachableTest set to skip");
        return true;
      }

      if (m_url == null || m_url.Length == 0)
      {
        Log.Debug("return false, as url is emtpy");
        return false;
      }
      // Only the first call starts the tests; until a test completes, the last known flag
      // (initially false) is returned.
      OnInitialize(true);
      return m_bReachable;
    }

    /// <summary>
    /// call ConnectionTest(), and hook up the event that signals connection status change
    /// </summary>
    private void OnInitialize(bool checkConnectivity)
    {
      // Runs once; m_init is reset only when Url changes.
      if (m_init)
        return;

      m_init = true;

      if (checkConnectivity)
        m_oConnectivityTester.StartTests();

      // The watcher is subscribed once per instance even if Url changes and initialization runs
      // again.
      if (!bSubscribedToConnectivityWatcher)
      {
        Log.Debug("hook up ConnectivityWatcher");
        ConnectivityWatcher.OnConnectivityChanged += this.AddressChangedCallback;
        bSubscribedToConnectivityWatcher = true;
      }
    }

    private bool IsProcessIWLNRT()
    {
      return Process.GetCurrentProcess().ProcessName.Equals("iwlnrl", StringComparison.InvariantCultureIgnoreCase);
    }
    
    private bool IsProcessIwlBackground()
    {
      return Process.GetCurrentProcess().ProcessName.Equals("iwlbackground", StringComparison.InvariantCultureIgnoreCase);
    }

    /// <summary>
    /// set the status of server reachability from external caller.
    /// means, we don't perform connection test, since the result is provided
    /// this function does not set event handler for IP address change.
    /// </summary>
    /// <param name="flag"></param>
    public void SetReachable(Boolean flag)
    {
      // Marks the object initialized without starting a test, so later queries return the supplied
      // flag.
      OnInitialize(false);

      m_bReachable = flag;
    }

    /// <summary>
    /// IP address change event handler.  if ip address changed, go check if we are still connected using ConnectionTest()
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void AddressChangedCallback(Object sender, EventArgs e)
    {
      // Serializes concurrent address-change events.
      lock (_lock)
      {
        bool isConnected = ConnectivityWatcher.Connected;

        Log.Info($"ServerConnectionStatus: Network address changed event is fired, connected: {isConnected}");
        if (!isConnected)
        {
          // With no network at all the server is marked unreachable at once and no test is run.
          m_bReachable = false;
          this.ServerStatusChanged?.Invoke(this, null);
          return;
        }

        m_oConnectivityTester.StartTests();
      }
    }

    #region IDisposable Members
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Unsubscribing a handler that was never added is harmless, so the repeated removals below do
    /// not fail.
    /// </summary>
    protected virtual void Dispose(Boolean disposing)
    {
      if (!this.bDisposed && disposing)
      {
        if (!m_bSkipServerReachableTest)
        {
          // unsubscribe ip address change event 
          ConnectivityWatcher.OnConnectivityChanged -= this.AddressChangedCallback;
        }

        if (m_oConnectivityTester != null)
        {
          m_oConnectivityTester.OnStateChanged -= OnConnectivityTestCompleted;
          m_oConnectivityTester.OnTestCompleted -= OnConnectivityTestCompleted;
          m_oConnectivityTester.Stop();
          m_oConnectivityTester.Dispose();  
        }

        // Unsubscribe from address change events.
        ConnectivityWatcher.OnConnectivityChanged -= this.AddressChangedCallback;
        if (_manualOfflineMonitor != null)
        {
          _manualOfflineMonitor.ManualOfflineChanged -= OnManualOfflineChanged;
        }

        bDisposed = true;
      }
    }
    #endregion

    // event handling for IP Address changed
    public event ServerStatusChange_EventHander ServerStatusChanged;
    public delegate void ServerStatusChange_EventHander(Object sender, EventArgs e);

    #region IServerReachableRealStatus Members

    public bool IsServerReachableRealStatus() => IsServerReachableInternal();
    #endregion
  }
}
