/*
 * Declares a disposable StreamWriter wrapper that writes text lines.
 */
using System;
using System.IO;

namespace weldaVo.Utilities
{
  public interface IfIWorkStreamWriter : IDisposable
  {
    StreamWriter Object { get; }

    void WriteLine(string value);

    void Close();
  }

}
