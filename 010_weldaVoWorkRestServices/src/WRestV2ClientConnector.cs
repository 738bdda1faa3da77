/*
 * Adapts an IiClientV2 instance to the IWRestConnector interface by forwarding its properties and
 * methods to it, except ReloginDisallowed, which the connector stores itself. The wrapped client's
 * Authenticated event is re-raised with this connector as sender. Login, initialization, logout
 * and token refresh are serialized through one private lock, while property access and
 * TokenExpired go straight through. CreateInstance is a replaceable static factory, so code that
 * builds connectors through it can substitute another implementation.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using weldaVo.IWInterfaces;
using weldaVo.Utilities;

namespace weldaVo.Work.RestServices
{
  public class WRestV2ClientConnector : IWRestConnector
  {
    #region Properties

    private IiClientV2 iClient { get; set; }

    #endregion

    #region Fields

    /// <summary>
    /// AutoLogin, Initialize, Logout and RefreshToken share this lock, so only one of them runs at
    /// a time on this connector. A second connector wrapping the same client has its own lock.
    /// </summary>
    private readonly object _lock = new object();

    #endregion

    #region Constructor

    public WRestV2ClientConnector(IiClientV2 o)
    {
      // A null client fails at once with ArgumentNullException, so every forwarding member can
      // assume iClient is set.
      iClient = o ?? throw new ArgumentNullException(nameof(o), @"null IiClientV2 object");
      // While this subscription exists, the wrapped client's event keeps a reference to this
      // connector.
      iClient.Authenticated += IClient_Authenticated;
    }

    private void IClient_Authenticated(object sender, EventArgs e)
    {
      // Subscribers see the connector as sender rather than the wrapped client, and the event args
      // pass through unchanged.
      Authenticated?.Invoke(this, e);
    }

    #endregion

    #region ICLient

    public string ServerUrl
    {
      get => iClient.ServerUrl;
      set => iClient.ServerUrl = value;
    }

    public string RestUrl
    {
      get => iClient.RestUrl;
      set => iClient.RestUrl = value;
    }

    public string RestHostUrl => iClient.RestHostUrl;

    public string CustomerRestEndPoint
    {
      get => iClient.CustomerRestEndPoint;
      set => iClient.CustomerRestEndPoint = value;
    }

    public object Token
    {
      get => iClient.Token;
      set => iClient.Token = value;
    }
    public string ExtensionID
    {
      get => iClient.ExtensionID;
      set => iClient.ExtensionID = value;
    }
    public int LastHttpStatusCode => iClient.LastHttpStatusCode;

    public string UserID => iClient.UserID;

    public string CustomerID
    {
      get => iClient.CustomerID;
      set => iClient.CustomerID = value;
    }

    public IWUser LoginUser
    {
      get => iClient.LoginUser;
      set => iClient.LoginUser = value;
    }

    public string Domain => iClient.Domain;

    public IWEnumLoginType LoginType
    {
      get => iClient.LoginType;
      set => iClient.LoginType = value;
    }

    public string[] Databases => iClient.Databases;

    public string[] FarDatabases => iClient.FarDatabases;

    public int LastErrorCode => iClient.LastErrorCode;

    public string LastError => iClient.LastError;

    public Exception LastException => iClient.LastException;

    public DateTime TokenExpires
    {
      get => iClient.TokenExpires;
      set => iClient.TokenExpires = value;
    }

    public Version RestAPIVersion => iClient.RestAPIVersion;

    public int AutoLogin(bool bSilentLogin = false)
    {
      // -1 is only an initial value. The wrapped call's result always replaces it, and if that
      // call throws, the exception propagates out of the lock.
      var retVal = -1;
      lock (_lock)
      {
        retVal = iClient.AutoLogin(bSilentLogin);
      }

      return retVal;
    }

    public int Initialize(string serverUrl)
    {
      var retVal = -1;
      lock (_lock)
      {
        // The same URL is passed as both of the first two arguments, and null as the last two.
        retVal = iClient.Initialize(serverUrl, serverUrl, null, null);
      }

      return retVal;
    }

    public void Logout()
    {
      lock (_lock)
      {
        iClient.Logout();
      }
    }

    public void RefreshToken()
    {
      lock (_lock)
      {
        iClient.RefreshToken();
      }
    }

    public bool TokenExpired()
    {
      // This call skips the lock, so it can run while a login or refresh holds it.
      return iClient.TokenExpired();
    }

    /// <summary>
    /// Stored on the connector itself rather than forwarded; it defaults to false.
    /// </summary>
    public bool ReloginDisallowed { get; set; } = false;

    #endregion

    #region Global static members

    /// <summary>
    /// A static method that makes it easy to create ICLient object
    /// </summary>
    public static Func<IiClientV2, IWRestConnector> CreateInstance { get; set; } =
      (IiClientV2 o) =>
    {
      // The default factory wraps the given client. Assigning a different Func changes what every
      // later CreateInstance call returns.
      return new WRestV2ClientConnector(o);
    };

    #endregion

    public event EventHandler Authenticated;

    public string RestApiJsonData => iClient.RestApiJsonData;
  }
}
