using System;
using System.Net;

namespace weldaVo.Utilities
{
  /// <summary>
  /// A disposable wrapper over WebClient; dispose it after each download to free the connection.
  /// </summary>
  public interface IfIWorkWebClient : IDisposable
  {
    /// <summary>
    /// Gets the currently active object
    /// </summary>
    WebClient Object { get; }

    /// <summary>
    /// Gets or sets the network credentials that are sent to the host and used to authenticate the request
    /// </summary>
    ICredentials Credentials { get; set; }

    /// <summary>
    /// Downloads the resource with the specified URI to a local file
    /// </summary>
    /// <param name="address">The URI from which to download data</param>
    /// <param name="fileName">The name of the local file that is to receive the data</param>
    void DownloadFile(string address, string fileName);
  }
}
