/*
 * Flattens a REST app-extension record, including its nested publisher and package-link parts,
 * into read-only string properties.
 */
using weldaVo.IWInterfaces;

namespace weldaVo.iwObjects
{
    public class WAppExtension : IWAppExtension
    {
        public WAppExtension(WRestContracts.AppExtentionDetails details)
        {
            // Each value is read through null-conditional access, so a null record or a missing
            // nested part leaves that property null instead of throwing.
            Id = details?.Id;
            Name = details?.Name;
            LastFileUpdatedDate = details?.LastFileUpdatedDate;
            PublisherOrganization = details?.Publisher?.Organization;
            PublisherWebsite = details?.Publisher?.Website;
            LinksPackageHref = details?.Links?.Package?.Href;
        }

        public string Id { get; }
        public string Name { get; }
        public string LastFileUpdatedDate { get; }
        public string PublisherOrganization { get; }
        public string PublisherWebsite { get; }
        public string LinksPackageHref { get; }
    }
}
