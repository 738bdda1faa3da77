/*
 * Holds default and inherited security types plus an array of ACL entries, with no logic of its
 * own.
 */
using weldaVo.IWInterfaces;

namespace weldaVo.iwObjects
{
    public class WWorkspaceSecurity : IWSecurity
    {
        public WSecurityType DefaultSecurity { get; set; }

        public WSecurityType InheritedSecurity { get; set; }

        public IWACL[] ACLs { get; set; }
    }
}
