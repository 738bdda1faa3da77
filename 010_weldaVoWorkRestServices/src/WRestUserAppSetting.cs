/*
 * Reads and writes one application setting, either at application level or for a given user. The
 * constructor chosen fixes the base path, and each call appends a setting id: Get uses settingID
 * and Put uses setting.ID. Put copies only Type and Value from the IWAppSetting into the PutData
 * body. It returns the server's reply as GetData, whose data member holds a
 * WRestAppSettings.AppSetting.
 */
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using weldaVo.IWInterfaces;
using weldaVo.Utilities;

namespace weldaVo.Work.RestServices
{
  [ExcludeFromCodeCoverage]
  public class WRestUserAppSetting : WRestApiBase
  {
    #region Properties

    private string Operation { get; set; }

    #endregion

    #region Constructor

    public WRestUserAppSetting(string appID)
    {
      Operation = "settings/" + appID;
    }

    public WRestUserAppSetting(string appID, string userID)
    {
      // Example: appID "app" and userID "u1" give settings/app/users/u1, so a later Get("theme")
      // requests settings/app/users/u1/theme.
      Operation = "settings/" + appID + "/users/" + userID;
    }

    #endregion

    #region Methods

    public GetData Get(string settingID)
    {
      Log.TraceEnter();
      var sw = new Stopwatch();
      sw.Start();

      var getData = Get<GetData>(Operation + "/" + settingID, Query);
      sw.Stop();
      Log.Debug($@"operation: {Operation}/{settingID}, query: {Query}, performance: {sw.ElapsedMilliseconds} ms");

      Log.TraceExit();
      return getData;
    }

    public GetData Put(IWAppSetting setting)
    {
      Log.TraceEnter();

      // Only Type and Value are sent in the body; the setting's ID travels in the path instead.
      var putData = new PutData { Type = setting.Type, Value = setting.Value };
      var retVal = Put<PutData, GetData>(Operation + "/" + setting.ID, putData);

      Log.TraceExit();
      return retVal;
    }

    #endregion

    #region Nested Types

    [DataContract]
    public class GetData
    {
      [DataMember(Name = "data")]
      public WRestAppSettings.AppSetting Setting { get; protected set; }
    }

    [DataContract]
    public class PutData
    {
      [DataMember(Name = "type")]
      public string Type { get; set; }

      [DataMember(Name = "value")]
      public string Value { get; set; }
    }

    #endregion
  }
}
