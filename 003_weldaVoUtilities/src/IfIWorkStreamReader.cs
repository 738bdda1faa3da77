using System;
using System.IO;

namespace weldaVo.Utilities {
  
  /// <summary>
  /// An object to read characters sequentially from a stream
  /// </summary>
  public interface IfIWorkStreamReader : IDisposable
  {
    /// <summary>
    /// Wrapper to C# StreamReader Object
    /// </summary>
    StreamReader Object { get; }

    /// <summary>
    /// Get all of the data from the stream
    /// </summary>
    /// <returns>string</returns>
    string ReadToEnd();
    /// <summary>
    /// Closes the reader; later ReadToEnd calls on this instance are not valid.
    /// </summary>
    void Close();
  }

}
