/*
 * Read-only id, name and size of one email attachment, for COM.
 */
using System;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    [ComVisible(true)]
    public interface IWEmailAttachment
    {
        string Id { get; }
        string Name { get; }
        long Size { get; }
    }
}
