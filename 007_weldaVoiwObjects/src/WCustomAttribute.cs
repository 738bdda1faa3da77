using weldaVo.IWInterfaces;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// One value of a custom field list (e.g. a client or matter).
    /// </summary>
    public class WCustomAttribute : IWCustomAttribute
    {
        public string Name { get; set; }

        public string Description { get; set; }

        public bool Enabled { get; set; }

        public WCustomAttributType WSType { get; set; }

        public IWCustomAttribute Parent { get; set; }
    }
}
