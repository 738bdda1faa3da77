/*
 * Declares a disposable byte-stream wrapper that exposes its Stream, reads into a buffer, and
 * copies into another stream or file-stream wrapper.
 */
using System;
using System.IO;

namespace weldaVo.Utilities {

  public interface IfIWorkStream : IDisposable
  {
    /// <summary>
    /// Returned C# Stream object
    /// </summary>
    Stream Object { get; }

    void Close();

    int Read(byte[] buffer, int offset, int count);

    void CopyTo(IfIWorkStream destination);
    void CopyTo(IfIWorkFileStream destination);

  }

}
