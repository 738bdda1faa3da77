/*
 * Holds a security policy's type together with its allowed and denied user lists, as plain
 * settable properties.
 */
using weldaVo.IWInterfaces;

namespace weldaVo.iwObjects
{
    public class WSecurityPolicy : IWSecurityPolicy
    {
        public IWSecurityPolicyUser[] AllowedUsers { get; set; }

        public IWSecurityPolicyUser[] DeniedUsers { get; set; }

        public WSecurityPolicyTypes SecurityPolicyType { get; set; }
    }
}
