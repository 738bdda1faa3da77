/*
 * Serializable pair of string properties, Key and Value, both settable.
 */
using System;

namespace weldaVo.Work.ADFS
{
    [Serializable]
    public class WTranslationEntry
    {
        public string Key { get; set; }

        public string Value { get; set; }
    }
}
