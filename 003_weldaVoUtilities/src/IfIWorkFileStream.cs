/*
 * Mirrors the read, write, length and close members of FileStream. Object returns the stream
 * itself, and because the interface is IDisposable an instance belongs in a using block.
 */
using System;
using System.IO;

namespace weldaVo.Utilities
{
    public interface IfIWorkFileStream : IDisposable
    {
        FileStream Object
        {
            get;
        }

        void Close();

        void Write(byte[] array, int offset, int count);

        long Length
        {
            get;
        }

        int Read(byte[] array, int offset, int count);
    }
}
