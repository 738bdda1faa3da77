using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// Server activity codes of a document's history; other codes are cast from int.
    /// </summary>
    [ComVisible(true)]
    public enum IWDocumentHistoryType
    {
        Unknown = 0,
        Created = 1,
        Edited = 2,
        Viewed = 3,
        Printed = 4,
        Mailed = 5,
        Exported = 6,
        Downloaded = 7,
        Uploaded = 8,
        Other = 9
    }
}
