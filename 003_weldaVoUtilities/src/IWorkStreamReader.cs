/*
 * Wraps StreamReader behind IfIWorkStreamReader so that text reads can be replaced in tests. It
 * has replaceable factories for a ready reader and for a raw stream.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;

namespace weldaVo.Utilities
{
    /// <summary>
    /// Wraps StreamReader; disposing it disposes the reader and its stream.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class IWorkStreamReader : IfIWorkStreamReader
    {
        private StreamReader StreamReader { get; set; }
        public IWorkStreamReader(StreamReader o) { StreamReader = o; }
        public StreamReader Object { get { return StreamReader; } }
        public string ReadToEnd() { return StreamReader.ReadToEnd(); }
        public void Close() { StreamReader.Close(); }
        public void Dispose() { StreamReader.Dispose(); }

        public static Func<StreamReader, IfIWorkStreamReader> CreateInstance { get; set; }
                                        = o => new IWorkStreamReader(o);
        /// <summary>
        /// Builds a reader with StreamReader's default UTF-8 decoding and byte-order-mark
        /// detection. It routes the reader through CreateInstance, so replacing that delegate
        /// covers this path too.
        /// </summary>
        public static Func<Stream, IfIWorkStreamReader> CreateInstanceFromStream { get; set; }
                                        = stream => CreateInstance(new StreamReader(stream));
    }
}
