/*
 * Wraps FileStream behind IfIWorkFileStream and passes each call straight to the held stream. Two
 * replaceable static delegates create instances, so tests can swap in fakes without touching the
 * disk.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;

namespace weldaVo.Utilities
{
    /// <summary>
    /// Wraps FileStream; disposing it closes the file.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class IWorkFileStream : IfIWorkFileStream
    {
        private FileStream FileStream { get; set; }
        public IWorkFileStream(FileStream o) { FileStream = o; }
        public FileStream Object { get { return FileStream; } }
        public void Close() { FileStream.Close(); }
        public void Write(byte[] array, int offset, int count) { FileStream.Write(array, offset, count); }
        public long Length { get { return FileStream.Length; } }
        public int Read(byte[] array, int offset, int count) { return FileStream.Read(array, offset, count); }
        public void Dispose() { FileStream.Dispose(); }

        /// <summary>
        /// CreateStream also goes through this delegate, so replacing it alone changes what
        /// CreateStream returns.
        /// </summary>
        public static Func<FileStream, IfIWorkFileStream> CreateInstance { get; set; }
                                        = o => new IWorkFileStream(o);
        /// <summary>
        /// Opens the file with FileStream's default buffer size and options. The returned wrapper
        /// owns the stream and closes it when disposed.
        /// </summary>
        public static Func<string, FileMode, FileAccess, FileShare, IfIWorkFileStream> CreateStream { get; set; }
                                        = (path, mode, access, share) => CreateInstance(new FileStream(path, mode, access, share));
    }
}
