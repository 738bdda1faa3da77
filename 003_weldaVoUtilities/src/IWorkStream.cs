/*
 * Wraps any Stream behind IfIWorkStream and forwards each call to the held stream. CreateInstance
 * is replaceable for tests.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;

namespace weldaVo.Utilities
{
    /// <summary>
    /// Wraps Stream; disposing it disposes the stream.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class IWorkStream : IfIWorkStream
    {
        private Stream Stream { get; set; }
        public IWorkStream(Stream o) { Stream = o; }
        public Stream Object { get { return Stream; } }
        public void Close() { Stream.Close(); }
        public int Read(byte[] buffer, int offset, int count) { return Stream.Read(buffer, offset, count); }
        /// <summary>
        /// Both CopyTo overloads unwrap the destination and copy from this stream's current
        /// position to its end. Neither closes the destination.
        /// </summary>
        public void CopyTo(IfIWorkStream destination) { Stream.CopyTo(destination.Object); }
        public void CopyTo(IfIWorkFileStream destination) { Stream.CopyTo(destination.Object); }
        public void Dispose() { Stream.Dispose(); }

        public static Func<Stream, IfIWorkStream> CreateInstance { get; set; }
                                        = o => new IWorkStream(o);
    }
}
