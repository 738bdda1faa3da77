using weldaVo.IWInterfaces;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// One field caption of a database, as the server's captions file lists it.
    /// </summary>
    public class WCaptionInfo : IWCaptionInfo
    {
        public string database { get; set; }

        public string id { get; set; }

        public string label { get; set; }

        public int locale { get; set; }
    }
}
