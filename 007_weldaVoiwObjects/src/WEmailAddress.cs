/*
 * Holds an email address and display name, either set directly or copied from a REST address
 * contract; a null contract leaves both null.
 */
using weldaVo.IWInterfaces;
using static weldaVo.Work.RestServices.WRestResponseContracts;

namespace weldaVo.iwObjects
{
    public class WEmailAddress : IWEmailAddress
    {
        public WEmailAddress()
        {
        }

        public WEmailAddress(WRestEmailAddress address)
        {
            Address = address?.Address;
            Name = address?.Name;
        }

        public string Address { get; set; }

        public string Name { get; set; }
    }
}
