/*
 * A user that also records whether it is a group and whether it is enabled.
 */
using weldaVo.IWInterfaces;

namespace weldaVo.iwObjects
{
    class WTrustee : WUser, IWTrustee
    {
        public bool IsGroup { get; set; }

        public bool Enabled { get; set; }      
    }
}
