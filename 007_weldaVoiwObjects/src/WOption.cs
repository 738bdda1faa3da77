/*
 * Ties an option name and its apply-to-all flag to the collection of key/value pairs that make up
 * the option.
 */
using weldaVo.IWInterfaces;

namespace weldaVo.iwObjects
{
    public class WOption : IWOption
    {
        public WOption(string name, bool applyToAll, IWOptionKeys keys)
        {
            Name = name;
            ApplyToAll = applyToAll;
            OptionNameValueCollection = keys;
        }

        public string Name { get; set; }

        public bool ApplyToAll { get; set; }

        public IWOptionKeys OptionNameValueCollection { get; set; }
    }
}
