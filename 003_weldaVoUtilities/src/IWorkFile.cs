/*
 * Forwards a handful of System.IO.File operations through settable static delegates, so code that
 * reads, writes, appends, moves or opens files goes through one replaceable property per call.
 * OpenWrite returns the stream wrapped by IWorkFileStream.CreateInstance rather than the raw
 * FileStream.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Windows.Forms;

namespace weldaVo.Utilities
{
    //  Wrapper class of System.IO.File, new property/method can be added based on demand
    [ExcludeFromCodeCoverage]
    public static class IWorkFile
    {
        public static Action<string, string> WriteAllText { get; set; }
                                        = (path, contents) => File.WriteAllText(path, contents);
        public static Func<string, bool> Exists { get; set; }
                                        = path => File.Exists(path);
        public static Func<string, string> ReadAllText { get; set; }
                                        = path => File.ReadAllText(path);
        /// <summary>
        /// Creates the file when it does not exist; otherwise adds the text at its end.
        /// </summary>
        public static Action<string,string> AppendAllText { get; set; }
                                        = (path, contents) => File.AppendAllText(path, contents); 
        public static Action<string, string> Move { get; set; }
                                        = (sourceFileName, destFileName) => File.Move(sourceFileName, destFileName);
        /// <summary>
        /// File.OpenWrite does not truncate an existing file, so a shorter write leaves the old
        /// content's tail in place.
        /// </summary>
        public static Func<string, IfIWorkFileStream> OpenWrite { get; set; }
                                        = path => IWorkFileStream.CreateInstance(File.OpenWrite(path));
        public static Action<string, FileAttributes> SetAttributes { get; set; }
                                        = (path, fileAttributes) => File.SetAttributes(path, fileAttributes);
    }
}
