/*
 * Builds an IWDriveDocument in one of three ways: from a local file path, from a document id
 * string, or from an IWObject.
 */
using System;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    [ComVisible(true)]
    public interface IWDriveDocumentFactory
    {
        IWDriveDocument CreateDocumentByFilePath(string path);
        IWDriveDocument CreateDocumentById(string docId);
        IWDriveDocument CreateDocumentById(IWObject wObj);
    }
}
