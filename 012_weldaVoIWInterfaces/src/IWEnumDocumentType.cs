/*
 * COM-visible enum holding one member, iwDocumentTypeDocument, valued zero.
 */
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    [ComVisible(true)]
    public enum IWEnumDocumentType
    {
        iwDocumentTypeDocument = 0,
    }
}
