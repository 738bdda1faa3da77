using System;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    //============================================================================
    /// <summary>
    /// Virtual Document Type
    /// </summary>
    //============================================================================
	[Guid("19CD2AA9-EDCD-42FF-8994-01226924A425")]
    [ComVisible(true)]
    public enum IWEnumVirtualDocumentType
    {
        ///<summary>
        ///Unknown type
        ///</summary>
        iwUnknown = 0,
        ///<summary>
        ///New empty document under OLL
        ///</summary>
        iwOnlineNewDocument = 1,
        ///<summary>
        ///New document based on existing document
        ///</summary>
        iwOnlineNewVersion = 2,
        ///<summary>
        ///New empty document under portable
        ///</summary>
        iwOfflineNewDocument = 3,
        ///<summary>
        ///New document based on reexisting document
        ///</summary>
        iwOfflineNewVersion = 4
    }; //IWEnumVirtualDocumentType
}
