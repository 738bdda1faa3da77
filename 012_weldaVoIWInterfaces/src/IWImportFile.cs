using System;
using System.Runtime.InteropServices;
using System.Collections;

namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// IM8 Status: AD
    /// </summary>
    [ComVisible(true), Guid("1A9E01C8-8DD8-4D6C-9844-19DFCFE047B7")]
    public interface IWImportFile : IWRequestServer
    {
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string FileFullName
        {
            // Full path of the local file to import.
            get;
            set;
        }

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        IWEnumFileLockOption LockOption
        {
            get;
            // Whether to release or keep a lock after the import moves or copies the file.
            set;
        }      

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        ArrayList CommandList
        {
            get;
            // Commands run as part of the import.
            set;
        }

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        IWFolder TargetFolder
        {
            get;
            // Folder the file is imported into.
            set;
        }

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        IWDocument ReferenceDocument
        {
            get;
            // Existing document the import refers to, e.g. a new version of it.
            set;
        }

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        bool SwitchServer
        {
            get;
            // When true, the import may switch to the target folder's server.
            set;
        }        

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        IWDocument ImportedDocument
        {
            // Document created by the import; read it only after the import ran.
            get;
        } 
    }
}
