/*
 * Lists folders at one of three scopes. With no library it lists across libraries. With a library
 * and a workspace id it lists that workspace's children. With a library alone it lists that
 * library's folders. The constructor picks the path once. Get sends it with the inherited Query,
 * to which nothing is added here, and logs the path, query and elapsed time. FolderNode items sit
 * directly under data.
 */
using System.Runtime.Serialization;
using weldaVo.Utilities;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using static weldaVo.Work.RestServices.WRestResponseContracts;


namespace weldaVo.Work.RestServices
{
  [ExcludeFromCodeCoverage]
  public class WRestSearchFolders : WRestApiBase
  {
    #region Constants

    private const string OPERATION = @"libraries/{0}/folders";
    private const string WORKSPACEOPERATION = @"libraries/{0}/workspaces/{1}/children";
    private const string SEARCH_MULTI_LIBRARY = @"folders";
    #endregion

    #region Constructor

    public WRestSearchFolders(string library, string workspaceId = null)
    {
      if (string.IsNullOrEmpty(library))
      {
        Operation = SEARCH_MULTI_LIBRARY;
      }
      else
      {
        // Example: library "L1" with workspace "42" gives libraries/L1/workspaces/42/children,
        // while a null or empty workspace id gives libraries/L1/folders.
        Operation = !string.IsNullOrEmpty(workspaceId) ? string.Format(WORKSPACEOPERATION, library, workspaceId) : string.Format(OPERATION, library);
      }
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

      Log.TraceExit();
      return getData;
    }
    #endregion

    #region Nested Types

    [DataContract]
    public class GetData
    {

      [DataMember(Name = "data")]
      public FolderNode[] Folders { get; protected set; }

      [DataMember(Name = "total_count")]
      public int TotalCount { get; protected set; }
    }
    #endregion
  }
}
