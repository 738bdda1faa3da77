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
        iwEmailType = 16UL,

        IW_SEL_WORKSPACES = iwWorkspaceType,
        IW_SEL_TABS = iwTabType,
        IW_SEL_FOLDERS = iwFolderType,
        IW_SEL_DOCUMENTS = iwDocumentType,
        IW_SEL_EMAIL = iwEmailType
    }
}
