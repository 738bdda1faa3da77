/*
 * Mirrors part of System.IO.FileInfo, with Object returning the FileInfo itself. Directory comes
 * back as the wrapped directory type and OpenRead as the wrapped stream type. The three timestamps
 * and IsReadOnly can be set as well as read.
 */
using System;
using System.IO;

namespace weldaVo.Utilities
{
    public interface IfIWorkFileInfo
    {
        FileInfo Object
        {
            get;
        }

        void Refresh();

        bool Exists
        {
            get;
        }

        long Length
        {
            get;
        }

        string DirectoryName
        {
            get;
        }

        string FullName
        {
            get;
        }

        /// <summary>
        /// The returned stream is IDisposable, so hold it in a using block.
        /// </summary>
        IfIWorkFileStream OpenRead();

        FileAttributes Attributes
        {
            get;
        }

        string Name
        {
            get;
        }

        string Extension
        {
            get;
        }

        DateTime LastAccessTime
        {
            get;
            set;
        }

        DateTime LastWriteTime
        {
            get;
            set;
        }

        DateTime CreationTime
        {
            get;
            set;
        }

        IfIWorkDirectoryInfo Directory
        {
            get;
        }

        bool IsReadOnly
        {
            get;
            set;
        }

        void Delete();
    }
}
