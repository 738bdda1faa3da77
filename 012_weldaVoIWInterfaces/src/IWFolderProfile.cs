using System;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// IM8 Status: AD
    /// </summary>
    [ComVisible(true), Guid("2748301A-3A70-4E0B-B239-632F2F406545")]
    public interface IWFolderProfile
    {
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string Owner
        {
            // Editable profile fields of a folder, set before it is created or updated.
            get;
            set;
        }
        
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string DefaultSecurity
        {
            get;
            set;
        }
        
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string Name
        {
            get;
            set;
        }
        
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        /// 
        string Description
        {
            get;
            set;
        }
        
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        DateTime EditDate
        {
            // Last edit time of the folder.
            get;
            set;
        }
    }
}
