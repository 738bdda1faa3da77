/*
 * Fetches the current user's details for one library from libraries/{library}/users/me. The
 * constructor builds the path. Get passes it with the inherited Query, to which nothing is added,
 * to Get<GetData> and logs the elapsed time. The UserMeDetails sit under the response's data
 * member and are returned still wrapped in GetData.
 */
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using weldaVo.Utilities;
using static weldaVo.Work.RestServices.WRestResponseContracts;

namespace weldaVo.Work.RestServices
{
  [ExcludeFromCodeCoverage]
  public class WRestUserMe : WRestApiBase
  {
    #region Constants

    private const string OPERATION = @"libraries/{0}/users/me";

    #endregion

    #region Constructor

    public WRestUserMe(string library)
    {
      Operation = string.Format(OPERATION, library);
    }

    #endregion

    #region Properties

    private string Operation { get; set; }

    #endregion

    #region Methods

    public GetData Get()
    {
      Log.TraceEnter();
      var sw = new Stopwatch();
      sw.Start();

      var getData = Get<GetData>(Operation, Query);
      sw.Stop();
      Log.Debug($@"performance: {sw.ElapsedMilliseconds} ms");

      Log.TraceExit();
      return getData;
    }

    #endregion

    #region Nested Types

    [DataContract]
    public class GetData
    {
      [DataMember(Name = "data")]
      public UserMeDetails Item { get; protected set; }
    }

    #endregion
  }
}
