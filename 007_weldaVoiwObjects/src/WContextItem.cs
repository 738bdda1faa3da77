using weldaVo.IWInterfaces;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// A named value, e.g. one key of an option.
    /// </summary>
    public class WContextItem : IWContextItem
    {
        public WContextItem(string name, object value)
        {
            Name = name;
            Object = value;
        }

        public string Name { get; set; }

        public object Object { get; set; }
    }
}
