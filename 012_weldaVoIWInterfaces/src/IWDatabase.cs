/*
 * COM-visible database entry holding its ID and its IEnumDBType.
 */
using System;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    [ComVisible(true)]
    public interface IWDatabase
    {
        string ID { get; set; }
        IEnumDBType Type { get; set; }
    }
}
