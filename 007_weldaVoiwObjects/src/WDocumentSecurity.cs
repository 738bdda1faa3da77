/*
 * Data holder pairing a document's default security with its ACL entries.
 */
using weldaVo.IWInterfaces;

namespace weldaVo.iwObjects
{
    public class WDocumentSecurity : IWDocumentSecurity
    {
        public WSecurityType DefaultSecurity { get; set; }

        public IWACL[] ACLs { get; set; }
    }
}
