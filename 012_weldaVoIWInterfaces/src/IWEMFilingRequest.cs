/*
 * COM-visible email filing request: filters and other properties as string lists, the operation
 * and request type, the document and email filing profiles, and CreateMultiple, which takes a list
 * of object ids and returns one IWObject.
 */
using System;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    [ComVisible(true)]
    public interface IWEMFilingRequest : IWObject
    {
        IWStrings Filters { get; }
        WEMOperation Operation { get; set; }
        IWStrings OtherProperties { get; }
        IWDocument DocProfile { get; }
        WEMFilingRequestType RequestType { get; set; }
        IWObject CreateMultiple(IWStrings EMObjectIDs);
        IWEmailFilingProfile EmailFilingProfile { get; }
    }
}
