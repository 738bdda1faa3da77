/*
 * Lists folders either inside one library or across all libraries, with a page limit of 500. The
 * constructor chooses the operation path once and seeds Query. Get sends both through the
 * inherited Get<GetData>, times the call for the debug log and returns the result. The response is
 * nested: GetData.Results.Items holds the FolderNode array and TotalCount holds the server's
 * total_count.
 */
using System.Runtime.Serialization;
using weldaVo.Utilities;
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using static weldaVo.Work.RestServices.WRestResponseContracts;

namespace weldaVo.Work.RestServices
{
  [ExcludeFromCodeCoverage]
  public class WRestFolders : WRestApiBase
  {
    #region Constants

    private const string OPERATION = @"libraries/{0}/folders";
    private const string OPERATION_ALL = @"folders";

    #endregion

    #region Constructor

    public WRestFolders(string library)
    {
      // An empty name or a comma-separated list such as "A,B" falls back to the
      // library-independent folders path, because OPERATION has room for only one library name.
      if (string.IsNullOrEmpty(library) || library.Contains(","))
      {
        Operation = OPERATION_ALL;
      }
      else
      {
        Operation = string.Format(OPERATION, library);
      }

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
      Log.Debug($@"operation: {Operation}, query: {Query}, performance: {sw.ElapsedMilliseconds} ms");

      // Each ?. guards one level of the nested response, so a null reply or a missing data block
      // logs an empty count instead of throwing.
      Log.TraceExit($@"{getData?.Results?.Items?.Length}");
      return getData;
    }

    #endregion

    #region Nested Types

    [DataContract]
    public class GetData
    {
      [DataMember(Name = "data")]
      public Results Results { get; protected set; }

      [DataMember(Name = "total_count")]
      public int TotalCount { get; protected set; }
    }

    [DataContract]
    public class Results
    {
      [DataMember(Name = "results")]
      public FolderNode[] Items { get; protected set; }
    }

    #endregion
  }
}
