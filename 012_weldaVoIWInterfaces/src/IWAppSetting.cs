/*
 * A setting record with an ID, a type, a string value and an edit date, all writable.
 */
using System;

namespace weldaVo.IWInterfaces
{
    public interface IWAppSetting
    {
        DateTime EditDate { get; set; }
        string ID { get; set; }
        string Type { get; set; }
        string Value { get; set; }
    }
}
