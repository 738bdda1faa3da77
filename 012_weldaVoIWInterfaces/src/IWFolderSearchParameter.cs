using System;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    //============================================================================
    /// <summary>
    /// Parameter to use in god mode search for workspace
    /// </summary>
    //============================================================================
    [ComVisible(true), Guid("81A19B88-6D84-4370-8A50-21B72B66E18F")]
    public interface IWFolderSearchParameter
    {
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        WFolderSearchAttributeID Attribute
        {
            // Read-only; to search on another attribute, add a new parameter via
            // IWFolderSearchParameters.Add.
            get;
        }
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        string Value
        {
            get;
            // Value matched against Attribute in the search.
            set;
        }
    }
}
