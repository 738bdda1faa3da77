/*
 * Fetches the global default grid column settings from the fixed path
 * settings/global/websettings/file. Get passes that path and Query to the inherited
 * Get<WRestGridColumnsListsData> and logs the path, query and elapsed time. It returns the data
 * member as one raw string. WRestViewColumns and WRestViewColumn are standalone contracts for a
 * columns array whose entries each carry a field name and an integer width.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using weldaVo.Utilities;
using Newtonsoft.Json;

namespace weldaVo.Work.RestServices
{
  [ExcludeFromCodeCoverage]
  [DataContract]
  public class WRestViewColumns
  {
    /// <summary>
    /// Columns in List AppSetting
    /// </summary>
    [DataMember(Name = "columns")]
    public WRestViewColumn[] Columns { get; protected set; }
  }

  [ExcludeFromCodeCoverage]
  [DataContract]
  public class WRestViewColumn
  {
    /// <summary>
    /// Default Field Name
    /// </summary>
    [DataMember(Name = "field")]
    public string Field { get; protected set; }

    /// <summary>
    /// Default Field Width
    /// </summary>
    [DataMember(Name = "width")]
    public int Width { get; protected set; }
  }

  [ExcludeFromCodeCoverage]
  public class WRestUserGridDefaultColumnLists : WRestApiBase
  {
    #region Properties
    private string Operation { get; set; }
    #endregion

    public WRestUserGridDefaultColumnLists()
    {
      Operation = "settings/global/websettings/file";
    }

    #region Methods

    public WRestGridColumnsListsData Get()
    {
      Log.TraceEnter();
      var sw = new Stopwatch();
      sw.Start();

      var getData = Get<WRestGridColumnsListsData>(Operation ?? "", Query);

      sw.Stop();
      Log.Debug($@"operation: {Operation}, query: {Query}, performance: {sw.ElapsedMilliseconds} ms");

      Log.TraceExit();
      return getData;
    }

    #endregion

    #region Nested Types

    [ExcludeFromCodeCoverage]
    [DataContract]
    public class WRestGridColumnsListsData
    {
      /// <summary>
      /// This is declared as a string, so the payload under data arrives as text, not as structured
      /// column objects.
      /// </summary>
      [DataMember(Name = "data")]
      public string Data { get; protected set; }
    }

    #endregion
  }
}
