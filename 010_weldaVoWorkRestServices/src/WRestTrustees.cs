/*
 * Reads the trustees of one library, limited to 150 entries. The path is built once into the
 * readonly _operation field. Get passes it with Query to the inherited Get<GetData> and logs the
 * elapsed time and the count of RestRespTrustee entries. Unlike its sibling classes, it keeps the
 * path in a field and has no ExcludeFromCodeCoverage attribute.
 */
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using weldaVo.Utilities;
using static weldaVo.Work.RestServices.WRestResponseContracts;

namespace weldaVo.Work.RestServices
{
  public class WRestTrustees : WRestApiBase
  {
    #region Constants

    private const string OPERATION = @"libraries/{0}/trustees";

    #endregion

    #region Fields

    /// <summary>
    /// Set only in the constructor, so one instance always targets the same library.
    /// </summary>
    private readonly string _operation;

    #endregion

    #region Constructor

    public WRestTrustees(string library)
    {
      _operation = string.Format(OPERATION, library);
      Query.Add("limit", 150.ToString());
    }

    #endregion

    #region Methods

    public GetData Get()
    {
      Log.TraceEnter();
      var sw = new Stopwatch();
      sw.Start();

      var getData = Get<GetData>(_operation, Query);
      sw.Stop();
      Log.Debug($@"performance: {sw.ElapsedMilliseconds} ms");

      Log.TraceExit($@"count: {getData.Trustees?.Length}");
      return getData;
    }

    #endregion

    #region Nested Types

    [DataContract]
    public class GetData
    {
      /// <summary>
      /// Trustees
      /// </summary>
      [DataMember(Name = "data")]
      public RestRespTrustee[] Trustees { get; protected set; }
    }

    #endregion
  }
}
