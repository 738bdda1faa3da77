using weldaVo.IWInterfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace weldaVo.iwObjects
{
  /// <summary>
  /// Display names of the known servers plus the one currently selected; lookups use display names.
  /// </summary>
  public class WFormServerList : IWFormServerList
  {
    private readonly string[] _servers;
    private string _current_server;
    private readonly string _extensionID = string.Empty;

    /// <summary>
    /// Replaceable factory, so callers can swap in another implementation without touching the
    /// constructor call.
    /// </summary>
    public static Func<string, IWFormServerList> CreateInstance { get; set; } = (currentBasePath) => new WFormServerList(currentBasePath);

    /// <summary>
    /// constructor. will use the server list that the user currently logged into
    /// </summary>
    /// <param name="currentBasePath">most likely either the currently selected document path, either a folder or a shortcut to documents</param>
    public WFormServerList(string currentBasePath)
    {
      _servers = getServerList();
      // Falls back to the preferred server when the path matches no server, and to an empty string
      // when there is neither.
      _current_server = getCurrentServer(currentBasePath);
    }

    /// <summary>
    /// constructor
    /// </summary>
    /// <param name="currentBasePath">most likely either the currently selected document path, either a folder or a shortcut to documents</param>
    /// <param name="extensionId"></param>
    /// <param name="bCurrentServerOnly">if true, only the list contains the current server. if false, return the list of all servers</param>
    public WFormServerList(string currentBasePath, string extensionID, bool bCurrentServerOnly = false)
    {
      _extensionID = extensionID;
      _current_server = getCurrentServer(currentBasePath);

      // The list then holds only the current server, which may be an empty string when none was
      // resolved.
      if (bCurrentServerOnly)
      {
        var server = new List<string>();
        server.Add(_current_server);
        _servers = server.ToArray();
      }
      else
        _servers = getServerList();
    }

    private string[] getServerList()
    {
      List<string> servers = new List<string>();

      IWWeldaVoServers iwServers = WServerMgr.Instance.AllServers;
      // A null server collection yields an empty list.
      if (iwServers != null)
      {
        foreach (IWWeldaVoServer server in iwServers)
          servers.Add(server.Display_name);
      }

      return servers.ToArray();
    }

    private string getCurrentServer(string currentBasePath)
    {
      IWWeldaVoServer iwServer = WServerMgr.Instance.GetServerByUrl(currentBasePath);
      if (iwServer == null)
        iwServer = WServerMgr.Instance.PreferredServer;

      return iwServer == null ? string.Empty : iwServer.Display_name;
    }

    public string[] servers
    {
      get
      {
        return _servers;
      }
    }

    public String current_server
    {
      get
      {
        return _current_server;
      }
      set
      {
        // Only a name already in the list may be selected, compared case-insensitively under the
        // current culture; anything else throws.
        if (!_servers.Contains(value, StringComparer.CurrentCultureIgnoreCase))
          throw new InvalidOperationException("the value does not exist in the server collection");

        _current_server = value;
      }
    }

    /// <summary>
    /// Return server address that matches the display name in Server Dialog Server List box in Desktop.
    /// Whenever this function is called, we re-login to make sure weldaVo token is still valid. 
    /// This is to avoid the script failing with weldaVo Server token errors.
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public bool TryGetServerByName(string name, object token, out IWFormServer server)
    {
      server = null;
      int statusCode;
      string statusMsg;
      bool retValue = false;

      // A token takes precedence over the name; the name is used only when token is null.
      IWWeldaVoServer iwServer = (token != null) ? WServerMgr.Instance.GetServerByToken(token) : WServerMgr.Instance.GetServerByServerName(name);

      if (iwServer != null)
      {
        // Login is attempted only for a reachable server, so an offline server is never asked to
        // log in.
        if (iwServer.IsReachable)
        {
          if (iwServer.IsConnected != IWEnumConnectionMode.ICM_Connected
            || !iwServer.TokenExists
            || iwServer.IsTokenExpired)
          {
            //call AutoLogin() method to get the valid token. This is needed when the token 
            //got invalidated while desktop is still running and hence GetServerUrlByName returns
            //an invalid token which leads the script execution exception
            iwServer.AutoLogin(out statusCode, out statusMsg, false);
          }
        }

        // The state is checked again after AutoLogin, since that login may have failed; the result
        // is true only with a connected session holding an unexpired token.
        if (iwServer.IsConnected == IWEnumConnectionMode.ICM_Connected
          && iwServer.TokenExists
          && !iwServer.IsTokenExpired)
        {
          server = new WFormServer()
          {
            Url = iwServer.RestHostUrl,
            Token = iwServer.Token.ToString(),
            LoginUserId = iwServer.LoginUserID,
            CustomerId = iwServer.CustomerID
          };

          retValue = true;
        }
      }

      return retValue;
    }
  }
}
