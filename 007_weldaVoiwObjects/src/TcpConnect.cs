using System;
using System.Net;
using System.Threading;
using System.IO;
using weldaVo.Utilities;

namespace weldaVo.iwObjects
{
  /// <summary>
  /// makes an HTTP/HTTPS request to the provided url. validates if successful
  /// </summary>
  public class TcpConnect : IDisposable
  {
    public AutoResetEvent m_waitEvent;
    private const Int32 DEFAULT_TIMEOUT = 30000;
    private bool bDisposed;

    /// <summary>
    /// is reachable
    /// </summary>
    public Boolean m_connected { get; private set; }
    /// <summary>
    /// url to check connection to.
    /// currently expect RootURL
    /// </summary>
    public string m_url { get; set; }
    /// <summary>
    /// synchronization object
    /// </summary>
    public object m_lock = new object();
    /// <summary>
    /// port to test
    /// currently always ping to port 80
    /// </summary>
    public int m_port { get; set; } = 80;
    /// <summary>
    /// time out in milliseconds
    /// </summary>
    public int Timeout { get; set; } = DEFAULT_TIMEOUT;
    /// <summary>
    /// Elapsed time in milliseconds for connection
    /// </summary>
    public TimeSpan CallElapsedTime { get; private set; } = new TimeSpan(0);

    /// <summary>
    /// constructor
    /// </summary>
    public TcpConnect()
    {
      m_waitEvent = new AutoResetEvent(false);
    }

    /// <summary>
    ///  test HTTP connection to parameters url
    /// </summary>
    public bool TimedOut { get; private set; }

    /// <summary>
    /// Any response counts as connected, an HTTP error status included; any other exception leaves
    /// m_connected false. The wait event is signalled on every path.
    /// </summary>
    public void DoConnectionTest()
    {
      m_connected = false;
      Log.Info("use webrequest to test network");
      try
      {
        if (!string.IsNullOrEmpty(m_url))
        {
          // These ServicePointManager settings are process-wide and affect every other request in
          // the process.
          ServicePointManager.DnsRefreshTimeout = 1000;
          // enable TLS 1.2 since weldaVo Cloud discontinue support of old TLS (1.0 and 1.1).
          ServicePointManager.SecurityProtocol = ReadRegCustom.GetSecurityProtocolType();

          string pingUrl = GetPingUrl(m_url);

          var request = WebRequest.Create(pingUrl) as HttpWebRequest;
          Log.Info("WebRequest is created. url is " + m_url);
          request.Proxy = imWebRequest.GetSystemWebProxy();
          // A redirect answer is taken as proof of reachability and is not followed.
          request.AllowAutoRedirect = false;
          // Timeout is in milliseconds; the default is 30000, i.e. 30 seconds.
          request.Timeout = Timeout;
          try
          {
            request.ServicePoint.Expect100Continue = false;
          }
          catch
          {
            // For some reason setting the Expect100Continue throws an exception inside the Mono
            // framework and hence wrapping in a try-catch block to avoid the crash
          }
          TimedOut = false;
          DateTime start = DateTime.Now;
          //Test HTTP connection to url
          using (var response = request.GetResponse() as HttpWebResponse)
          {
            // Measured only on success; on failure the previous value stays.
            CallElapsedTime = (DateTime.Now - start);
            Log.Info(string.Format("After request getresponse:: reachable: {0}, status: {1}", pingUrl, response.StatusCode));
            m_connected = true;
          }
        }
      }
      catch (Exception ex)
      {
        WebException webEx = ex as WebException;
        if (webEx != null && webEx.Status == WebExceptionStatus.Timeout)
        {
          TimedOut = true;
        }
        else if (webEx != null && webEx.Status == WebExceptionStatus.ProtocolError && webEx.Response != null)
        {
          webEx.Response.Close();
          m_connected = true;
        }
      }

      SetEvent();

      if (!m_connected)
        Log.Info("not reachable: " + m_url);
    }

    private string GetPingUrl(string m_url)
    {
      return m_url;
    }

    /// <summary>
    /// signals completion of wait handle
    /// </summary>
    public void SetEvent()
    {
      // Locked against Dispose, which nulls the handle; a signal after disposal is dropped.
      lock (m_lock)
      {
        if (null != m_waitEvent)
        {
          m_waitEvent.Set();
        }
      }
    }

    /// <summary>
    /// dispose managed resources
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Dispose member objects
    /// </summary>
    /// <param name="bDisposing"></param>
    protected virtual void Dispose(bool bDisposing)
    {
      if (!this.bDisposed && bDisposing)
      {
        lock (m_lock)
        {
          m_waitEvent.Dispose();
          m_waitEvent = null;
        }
        bDisposed = true;
      }
    }
  }
}
