/*
 * Reads and writes one user's grid layout stored under settings/global/users/{userID}/wsGrid. Get
 * returns the stored WRestGridColumnsData unchanged. Put flattens an IWGridViewFields into lists
 * of column names, one list per grid kind. It wraps those lists in a WRestGridValue with fixed
 * width, row color and sort settings. It then sends the result as a PutData body with type "value"
 * to the path set by the constructor.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using weldaVo.Utilities;
using Newtonsoft.Json;
using static weldaVo.Work.RestServices.WRestResponseContracts;

namespace weldaVo.Work.RestServices
{
  [ExcludeFromCodeCoverage]
  public class WRestUserGridSetting : WRestApiBase
  {
    #region Properties
    private string Operation { get; set; }
    #endregion

    #region Constructor

    public WRestUserGridSetting(string userID)
    {
      Operation = "settings/global/users/" + userID + "/wsGrid";
    }
    #endregion

    #region Methods

    public WRestGridColumnsData Get()
    {
      Log.TraceEnter();
      var sw = new Stopwatch();
      sw.Start();

      var getData = Get<WRestGridColumnsData>(Operation ?? "", Query);

      sw.Stop();
      Log.Debug($@"operation: {Operation}, query: {Query}, performance: {sw.ElapsedMilliseconds} ms");

      Log.TraceExit();
      return getData;
    }
    /// <summary>
    /// Returns null without contacting the server when oGridColumns is null.
    /// </summary>
    public WRestGridColumnsData Put(IWInterfaces.IWGridViewFields oGridColumns, string userID)
    {
      Log.TraceEnter();

      if (oGridColumns == null) return null;

      #region Accumulate column definitions into server format

      // The capacity of 5 is only an initial size; each list grows as needed. Only column names
      // are carried over, and any other column properties are dropped.
      var arFolderList = new List<string>(5);
      var arDocList = new List<string>(5);
      var arWSpList = new List<string>(5);
      var arMailList = new List<string>(5);
      var arCustom1List = new List<string>(5);
      var arShortCutList = new List<string>(5);
      var arShortCutFileList = new List<string>(5);

      // Each loop maps one source list to one target. Document_ShortcutList feeds arShortCutList
      // (DocumentShortcut), and Workspace_ShortcutList feeds arShortCutFileList
      // (WorkspaceShortcut). A null source list throws at its foreach.
      foreach (var iColumn in oGridColumns.DocumentList)
        arDocList.Add(iColumn.Name);

      foreach (var iColumn in oGridColumns.Document_ShortcutList)
        arShortCutList.Add(iColumn.Name);

      foreach (var iColumn in oGridColumns.EMailList)
        arMailList.Add(iColumn.Name);

      foreach (var iColumn in oGridColumns.Custom1List) arCustom1List.Add(iColumn.Name);

      foreach (var iColumn in oGridColumns.FolderList)
        arFolderList.Add(iColumn.Name);

      foreach (var iColumn in oGridColumns.WorkspaceList)
        arWSpList.Add(iColumn.Name);

      foreach (var iColumn in oGridColumns.Workspace_ShortcutList)
        arShortCutFileList.Add(iColumn.Name);

      // Everything except the column names is fixed: width 48 and row color off. Folders sort by
      // name ascending, documents by the default column ascending, and recent workspaces by
      // activity date descending. The workspace shortcut and workspace search sort lists are
      // empty. These values are sent regardless of what Get returned.
      var restGridValue = new WRestGridValue
      {
        Width = 48,
        RowColor = false,
        Columns = new WRestGridColumnValue { Document = arDocList, Folder = arFolderList, Workspace = arWSpList, EMail = arMailList, Custom1 = arCustom1List, DocumentShortcut = arShortCutList, WorkspaceShortcut = arShortCutFileList },
        GridSort = new GridSort
        {
          Folder = new List<SortItem> { new SortItem { ColId = "name", Sort = "asc" } },
          Document = new List<SortItem> { new SortItem { ColId = "default", Sort = "asc" } },
          RecentWorkspace = new List<SortItem> { new SortItem { ColId = "activity_date", Sort = "desc" } },
          WorkspaceShortcut = new List<object>(),
          SearchWorkspaces = new List<object>()
        }

      };
      #endregion End--Accumulate column definitions into server format

      // The type member is the literal "value", and the value member carries the whole grid
      // object.
      var putData = new PutData { Type = "value", Value = restGridValue };
      var retVal = Put<PutData, WRestGridColumnsData>(Operation ?? "", putData);

      Log.TraceExit();
      return retVal;
    }
    #endregion
    #region Nested Types
    [DataContract]
    public class PutData
    {
      [DataMember(Name = "type")]
      public string Type { get; set; }

      [DataMember(Name = "value")]
      public WRestGridValue Value { get; set; }
    }
    #endregion
  }
}
