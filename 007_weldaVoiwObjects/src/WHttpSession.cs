using System;
using System.Security.Cryptography;
using weldaVo.Utilities;
using weldaVo.IWInterfaces;
using System.Net.NetworkInformation;

namespace weldaVo.iwObjects
{
  public class WHttpSession : IWHttpSession, IWHttpSessionEx
  {
    public WHttpSession()
    {
      SetDefaults();
    }

    public WHttpSession(string serverUrl)
    {
      SetDefaults();
      Url = serverUrl;
    }

    private void SetDefaults()
    {
      AuthTokenExpiry = DateTime.MinValue;
    }

    /// <summary>
    ///   authentication token - to be added with each request as an additional cookie
    /// </summary>
    public string AuthToken { get; set; }

    /// <summary>
    ///   last known expiry of authentication token in UTC time; non-existence indicated by value
    ///   <code>DateTime.MinValue</code>
    /// </summary>
    public DateTime AuthTokenExpiry { get; set; }

    /// <summary>
    ///   Domain for this request; to be specified before adding a cookie; if it is not specified, the domain in the
    ///   requestUriString is assumed as the valid domain
    /// </summary>
    public string Domain
    {
      get { return new Uri(Url).Host; }
    }

    public string RestBaseUri { get; set; } //set to default value such as "work/api/v2/"

    public string Url { get; private set; } //set when serverUrl argument value is passed to constructor

    public string UserId { get; set; } //set when user is logged-in

    public string CustomerRestEndPoint { get; set; } //a portal for a Customer gateway node, default is null

    public string PreferredLibrary { get; set; }

    public string CustomerId { get; set; } //set when user is logged-in

    public string RestHostUrl
    {
      get { return new Uri(Url).GetLeftPart(UriPartial.Authority); }
    }

    public bool RenewAuthToken()
    {
      return false;
    }
    
  }
}
