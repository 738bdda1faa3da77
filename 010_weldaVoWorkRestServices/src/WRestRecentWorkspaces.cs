/*
 * Retrieves up to 500 recently used workspaces. The constructor fixes the operation path and the
 * limit. Get passes them to the inherited Get<GetData> and logs the elapsed time and the count of
 * WorkspaceNode entries. The response nests the array under data.results, with total_count kept
 * alongside in TotalCount.
 */
using System.Runtime.Serialization;
using weldaVo.Utilities;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using static weldaVo.Work.RestServices.WRestResponseContracts;

namespace weldaVo.Work.RestServices
{
  [ExcludeFromCodeCoverage]
  public class WRestRecentWorkspaces : WRestApiBase
  {
    #region Constants

    private const string OPERATION = @"recent-workspaces";

    #endregion

    #region Constructor

    public WRestRecentWorkspaces()
    {
      Operation = OPERATION;
      Query.Add("limit", 500.ToString());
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

      // Each ?. guards one level, so a null response or a missing data block logs an empty count
      // rather than throwing.
      Log.TraceExit($@"count: {getData?.Recent?.Results?.Length}");
      return getData;
    }

    #endregion

    #region Nested Types

    [DataContract]
    public class GetData
    {
      [DataMember(Name = "data")]
      public RecentData Recent { get; protected set; }

      [DataMember(Name = "total_count")]
      public int TotalCount { get; protected set; }
    }

    [DataContract]
    public class RecentData
    {
      [DataMember(Name = "results")]
      public WorkspaceNode[] Results { get; protected set; }
    }

    #endregion
  }
}
