/*
 * Plain mutable holder for one app setting: its id, type, value and last edit time.
 */
using System;
using weldaVo.IWInterfaces;

namespace weldaVo.iwObjects
{
    public class WAppSetting : IWAppSetting
    {
        public DateTime EditDate { get; set; }
        public string ID { get; set; }
        public string Type { get; set; }
        public string Value { get; set; }
    }
}
