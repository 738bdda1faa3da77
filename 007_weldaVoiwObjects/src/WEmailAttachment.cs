/*
 * Read-only copy of a REST attachment contract's id, name and size; a null contract gives a null
 * id and name and a size of 0.
 */
using weldaVo.IWInterfaces;
using static weldaVo.Work.RestServices.WRestResponseContracts;

namespace weldaVo.iwObjects
{
    public class WEmailAttachment : IWEmailAttachment
    {
        public WEmailAttachment(WRestEmailAttachment attachment)
        {
            Id = attachment?.Id;
            Name = attachment?.Name;
            Size = attachment?.Size ?? 0;
        }

        public string Id { get; }

        public string Name { get; }

        public long Size { get; }
    }
}
