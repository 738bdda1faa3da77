/*
 * Runs a document search by posting filter criteria and returns the matching DocProfile entries
 * plus an overflow flag. One constructor targets a single library's search path and adds a limit
 * of 500 to Query. The parameterless one uses the cross-library path and adds no query values.
 * Post sends the PostData body through the inherited Post<PostData, PostRetData> and unwraps the
 * reply for the caller.
 */
using System.Runtime.Serialization;
using weldaVo.Utilities;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using static weldaVo.Work.RestServices.WRestResponseContracts;

namespace weldaVo.Work.RestServices
{
  [ExcludeFromCodeCoverage]
  public class WRestSearchDocuments : WRestApiBase
  {
    #region Constants

    private const string OPERATION = @"libraries/{0}/documents/search";
    private const string SEARCHOPERATION = @"documents/search";

    #endregion

    #region Constructor

    public WRestSearchDocuments(string library)
    {
      // The library name goes into the path as given, for example "L1" gives
      // libraries/L1/documents/search.
      Operation = string.Format(OPERATION, library);
      Query.Add("limit", 500.ToString());
    }

    /// <summary>
    /// Only the library constructor adds the limit query value; searches built here carry no query
    /// values of their own.
    /// </summary>
    public WRestSearchDocuments()
    {
      Operation = SEARCHOPERATION;
    }

    #endregion

    #region Properties

    private string Operation { get; set; }

    #endregion

    #region Methods

    /// <summary>
    /// Returns postData.Data, or null when the call yields no response. In that case overflow
    /// defaults to false, so callers must check the returned array for null rather than rely on
    /// overflow alone.
    /// </summary>
    public DocProfile[] Post(PostData data, out bool overflow)
    {
      Log.TraceEnter();
      var sw = new Stopwatch();
      sw.Start();

      var postData = Post<PostData, PostRetData>(Operation, data);
      sw.Stop();
      Log.Debug($@"operation: {Operation}, query: {Query}, performance: {sw.ElapsedMilliseconds} ms");

      sw.Stop();
      Log.Debug($@"performance: {sw.ElapsedMilliseconds} ms");
      overflow = postData?.Overflow ?? false;
      Log.TraceExit($@"count: {postData?.Data?.Length}");
      return postData?.Data;
    }

    #endregion

    #region Nested Types
    /// <summary>
    /// Post RestDocResult
    /// </summary>
    [DataContract]
    public class PostData
    {
      /// <summary>
      /// searchFilters
      /// </summary>
      [DataMember(Name = "filters", EmitDefaultValue = false)]
      public Dictionary<string, object> searchFilters { get; set; }

      /// <summary>
      /// profile_fields
      /// </summary>
      [DataMember(Name = "profile_fields", EmitDefaultValue = false)]
      public DocProfileFields docProfileFields { get; set; }

      /// <summary>
      /// Limit
      /// </summary>
      [DataMember(Name = "limit", EmitDefaultValue = false)]
      public int Limit { get; set; }

      /// <summary>
      /// With EmitDefaultValue false, a value of 0 is left out of the request body entirely instead
      /// of being sent as 0.
      /// </summary>
      [DataMember(Name = "timezone_offset", EmitDefaultValue = false)]
      public int RecentDays { get; set; }
    }

    /// <summary>
    /// Doc Fields
    /// </summary>
    [DataContract]
    public class DocProfileFields
    {
      /// <summary>
      /// Fields
      /// </summary>
      [DataMember(Name = "document", EmitDefaultValue = false)]
      public string[] docProfileFields { get; set; }
    }

    /// <summary>
    /// Response shape: the matching profiles sit under data and the overflow boolean beside them.
    /// If the overflow member is absent, Overflow keeps its default of false.
    /// </summary>
    [DataContract]
    public class PostRetData
    {
      [DataMember(Name = "data")]
      public DocProfile[] Data { get; protected set; }

      [DataMember(Name = "overflow")]
      public bool Overflow { get; set; }
    }


    #endregion
  }
}
