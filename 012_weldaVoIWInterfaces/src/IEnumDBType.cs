/*
 * COM-visible database kinds with explicit values. UnknownDB is 2, not 0, so a default value reads
 * as WorkSite.
 */
using System;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    [ComVisible(true)]
    [Guid("441FDB37-F092-40DE-8951-7564B3FD8FC2")]
    public enum IEnumDBType
    {
        WorkSite = 0,
        LinkSite = 1,
        UnknownDB = 2
    }
}
