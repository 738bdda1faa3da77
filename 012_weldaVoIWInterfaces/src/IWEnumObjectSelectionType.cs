using System;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    //============================================================================
    /// <summary>
    /// Enumerate the selectable object types in filing control.
    /// </summary>
    //============================================================================
    [ComVisible(true)]
    [Flags]
    public enum IWEnumObjectSelectionType : ulong
    {
        /// <summary>
        /// Unknown
        /// </summary>
        iwUnknownType = 0UL,

        /// <summary>
        /// Workspace
        /// </summary>
        iwWorkspaceType = 1UL,

        /// <summary>
        /// Tab
        /// </summary>
        iwTabType = 2UL,

        /// <summary>
        /// Folder
        /// </summary>
        iwFolderType = 4UL,

        /// <summary>
        /// Document
        /// </summary>
        iwDocumentType = 8UL,

        /// <summary>
        /// Email
        /// </summary>
        iwEmailType = 16UL
    }
}
