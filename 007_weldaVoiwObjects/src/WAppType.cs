using weldaVo.IWInterfaces;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// One document type of the server's type mapping: which application extension it stands for.
    /// </summary>
    public class WAppType : IWAppType
    {
        public string App_Extension { get; set; }

        public bool Auto_Detect { get; set; }

        public string Database { get; set; }

        public string Description { get; set; }

        public string DMS_Extension { get; set; }

        public bool Hipaa { get; set; }

        public string ID { get; set; }

        public bool Indexable { get; set; }
    }
}
