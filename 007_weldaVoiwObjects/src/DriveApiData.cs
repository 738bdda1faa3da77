using System.Runtime.Serialization;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// The local weldaVo Drive program's answer to /api: its version, native root path and features.
    /// </summary>
    [DataContract]
    public class DriveApiData
    {
        [DataMember(Name = "version")]
        public string Version { get; set; }

        [DataMember(Name = "native_root_path")]
        public string NativeRootPath { get; set; }

        [DataMember(Name = "features")]
        public DriveApiFeatures Features { get; set; }

        [DataContract]
        public class DriveApiFeatures
        {
            [DataMember(Name = "sync_single_document")]
            public bool SyncSingleDocument { get; set; }
        }
    }
}
