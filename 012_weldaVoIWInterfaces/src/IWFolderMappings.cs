using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// COM-visible collection of folder mappings, keyed by the Outlook folder id string.
    /// </summary>
    [ComVisible(true), Guid("16712D04-086C-4B47-82BB-97C65BF555EB")]
    public interface IWFolderMappings : System.Collections.IEnumerable
    {
        // IM8 Status: AD
        int Count
        {
            // Number of mappings held.
            get;
        }
        // IM8 Status: AD
        bool ContainsEMFolder(string strFolderid);
        // IM8 Status: AD
        void Remove(string strFolderid);
        // IM8 Status: AD
        string FolderName{get;}
        // IM8 Status: AD
        weldaVo.IWInterfaces.IWFolder Folder
        {
            get;
            // The single DMS folder this set of mappings targets.
            set;
        }
    }
}
