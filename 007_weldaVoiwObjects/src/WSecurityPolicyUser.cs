/*
 * Plain holder for a policy user's id and full name.
 */
using weldaVo.IWInterfaces;

namespace weldaVo.iwObjects
{
    class WSecurityPolicyUser: IWSecurityPolicyUser
    {
        public string Id { get; set; }

        public string FullName { get; set; }
    }
}
