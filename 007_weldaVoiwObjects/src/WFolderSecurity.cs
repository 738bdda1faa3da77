/*
 * Data holder for a folder's default and inherited security types and its ACL entries.
 */
using weldaVo.IWInterfaces;

namespace weldaVo.iwObjects
{
    public class WFolderSecurity : IWSecurity
    {
        public WSecurityType DefaultSecurity { get; set; }
        public WSecurityType InheritedSecurity { get; set; }
        public IWACL[] ACLs { get; set; }
    }
}
