using System;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// Disposition of saving the document to the DMS Server
    /// </summary>
    [ComVisible(true)]
	public enum IWEnumSaveDisposition
	{
        /// <summary>
        /// Disposition of saving the document to the DMS Server
        /// </summary>
        iwUnknown                   = 0,

        /// <summary>
        /// Save as New Version
        /// </summary>
        iwSaveAsNewVersion          = 1,

        /// <summary>
        /// Save as a New Document
        /// </summary>
        iwSaveAsNewDocument         = 2,

        /// <summary>
        /// Replace Current Version
        /// </summary>
        iwSaveReplaceOriginal       = 3,

        /// <summary>
        /// Replace Document Only
        /// </summary>
        iwSaveReplaceDocumentOnly   = 4,

        /// <summary>
        /// Replace the Document Profile only
        /// </summary>
        iwSaveReplaceProfileOnly    = 5,

        /// <summary>
        /// Unlock the Document
        /// </summary>
        iwUnlockDocument            = 6,

        /// <summary>
        /// Do not save to the DMS Server
        /// </summary>
        iwLocalSave                 = 7,

        /// <summary>
        /// Checkin a document after application exit (applicable if edit in place is enabled)
        /// </summary>
        iwPostAppExitCheckin        = 8
    }
};
