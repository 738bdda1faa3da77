/*
 * Fetches startup initialization data from work/web/startup/init-data and returns only its app
 * settings payload. The constructor sets DoNotUseCustomerEndPoint before any request is made. Get
 * unwraps GetData.Item, so callers receive a WebInitData, or null when the response is missing.
 * The app_settings block holds a single boolean flag.
 */
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using weldaVo.Utilities;

namespace weldaVo.Work.RestServices
{
  [ExcludeFromCodeCoverage]
  public class WRestWebInitData : WRestApiBase
  {
    #region Constants

    private const string OPERATION = @"work/web/startup/init-data";

    #endregion

    #region Constructor

    public WRestWebInitData()
    {
      // Turns on the inherited DoNotUseCustomerEndPoint flag for this instance before Get can run;
      // the other request classes here leave that flag untouched.
      DoNotUseCustomerEndPoint = true;
      Operation = OPERATION;
    }

    #endregion

    #region Properties

    private string Operation { get; set; }

    #endregion

    #region Methods

    public WebInitData Get()
    {
      Log.TraceEnter();
      var sw = new Stopwatch();
      sw.Start();

      var getData = Get<GetData>(Operation, Query);

      sw.Stop();
      Log.Debug($@"operation: {Operation}, query: {Query}, performance: {sw.ElapsedMilliseconds} ms");

      Log.TraceExit();
      // The ?. makes a null response come back as null instead of throwing.
      return getData?.Item;
    }

    #endregion

    #region Nested Types

    [DataContract]
    public class GetData
    {
      [DataMember(Name = "data")]
      public WebInitData Item { get; protected set; }
    }

    [DataContract]
    public class WebInitData
    {
      [DataMember(Name = "app_settings")]
      public WebAppSettings AppSettings { get; protected set; }
    }

    [DataContract]
    public class WebAppSettings
    {
      [DataMember(Name = "enable_google_tag_manager")]
      public bool EnableGoogleTagManager { get; protected set; }
    }

    #endregion
  }
}
