/*
 * Fetches the recent-folders list, optionally narrowed to document folders or email folders,
 * capped at 500 entries. The constructor turns an integer type code into query flags through
 * SetOperation. Get sends the operation and Query through the inherited Get<GetData> and logs the
 * elapsed time and the number of FolderNode entries in GetData.Results.
 */
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using weldaVo.Utilities;
using static weldaVo.Work.RestServices.WRestResponseContracts;

namespace weldaVo.Work.RestServices
{
  [ExcludeFromCodeCoverage]
  public class WRestRecentFolders : WRestApiBase
  {
    #region Constants
    private const string OPERATION = @"recent-folders";
    /// <summary>
    /// Codes for nFolderType: 0 adds exclude_emails, 1 adds email_only, and 2 (Both) adds neither
    /// flag, so no folder kind is filtered out.
    /// </summary>
    private enum FolderType
    {
      DocumentFolder = 0,
      EMailFolder = 1,
      Both = 2
    };

    #endregion
    #region Constructor

    public WRestRecentFolders(int nFolderType)
    {
      SetOperation(nFolderType);
    }

    private void SetOperation(int nFolderType)
    {
      Operation = OPERATION;
      Query.Add("limit", 500.ToString());
      // Casting an int outside 0 to 2 does not throw; such a value matches no case and, like Both,
      // adds no filter flag.
      switch ((FolderType)nFolderType)
      {
        case FolderType.DocumentFolder:
          Query.Add("exclude_emails", "true");
          break;
        case FolderType.EMailFolder:
          Query.Add("email_only", "true");
          break;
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
      Log.Debug($@"performance: {sw.ElapsedMilliseconds} ms");

      Log.TraceExit($@"count: {getData?.Results?.Length}");
      return getData;
    }
    #endregion

    #region Nested Types

    [DataContract]
    public class GetData
    {
      [DataMember(Name = "data")]
      public FolderNode[] Results { get; protected set; }
    }

    #endregion
  }
}
