/*
 * Mirrors part of System.IO.DirectoryInfo, with Object returning the DirectoryInfo itself. Members
 * that yield files or directories (GetFiles, GetDirectories and Parent) return the wrapped
 * IfIWorkFileInfo and IfIWorkDirectoryInfo types, so a caller can walk a whole tree through these
 * interfaces alone.
 */
using System;
using System.IO;

namespace weldaVo.Utilities
{
    public interface IfIWorkDirectoryInfo
    {
        DirectoryInfo Object
        {
            get;
        }

        bool Exists
        {
            get;
        }

        /// <summary>
        /// On the DirectoryInfo behind Object, Exists and the times stay cached until Refresh runs.
        /// </summary>
        void Refresh();

        IfIWorkFileInfo[] GetFiles();

        IfIWorkFileInfo[] GetFiles(String searchPattern, SearchOption searchOption);

        IfIWorkDirectoryInfo[] GetDirectories();

        IfIWorkDirectoryInfo[] GetDirectories(String searchPattern, SearchOption searchOption);

        string FullName
        {
            get;
        }

        string Name
        {
            get;
        }

        void Delete(bool recursive);

        void Create();

        DateTime CreationTime
        {
            get;
        }

        IfIWorkDirectoryInfo Parent
        {
            get;
        }

        void MoveTo(String destDirName);

        DateTime LastWriteTime
        {
            get;
        }
    }
}
