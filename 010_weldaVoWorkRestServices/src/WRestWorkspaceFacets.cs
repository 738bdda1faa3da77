/*
 * Reads workspace facet arrays from the recent-workspaces path, limited to 500. Get passes the
 * path and Query to the inherited Get<GetData> and logs the elapsed time. The response nests
 * data.facets, where the custom2 array is exposed as Matters and the custom1 array as Clients,
 * each made of WorkspaceFacets entries. TotalCount mirrors total_count.
 */
using System.Runtime.Serialization;
using weldaVo.Utilities;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using static weldaVo.Work.RestServices.WRestResponseContracts;

namespace weldaVo.Work.RestServices
{
  [ExcludeFromCodeCoverage]
  public class WRestWorkspaceFacets : WRestApiBase
  {
    #region Constants

    private const string OPERATION = @"recent-workspaces";

    #endregion

    #region Constructor

    public WRestWorkspaceFacets()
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

      // Two exit traces are written, the first with the Matters count and the second with the
      // Clients count. Either one logs an empty count when any level of its chain is null.
      Log.TraceExit($@"count: {getData?.FacetData?.Facet?.Matters?.Length}");
      Log.TraceExit($@"count: {getData?.FacetData?.Facet?.Clients?.Length}");
      return getData;
    }

    #endregion

    #region Nested Types

    [DataContract]
    public class GetData
    {
      [DataMember(Name = "data")]
      public FacetData FacetData { get; protected set; }

      [DataMember(Name = "total_count")]
      public int TotalCount { get; protected set; }
    }

    [DataContract]
    public class FacetData
    {
      [DataMember(Name = "facets")]
      public Facet Facet { get; protected set; }
    }

    [DataContract]
    public class Facet
    {
      [DataMember(Name = "custom2")]
      public WorkspaceFacets[] Matters { get; protected set; }

      [DataMember(Name = "custom1")]
      public WorkspaceFacets[] Clients { get; protected set; }
    }

    #endregion
  }
}
