/*
 * Read-only description of an app extension. LastFileUpdatedDate is a string rather than a
 * DateTime, so callers must parse it themselves.
 */
namespace weldaVo.IWInterfaces
{
    public interface IWAppExtension
    {
        string Id { get; }
        string Name { get; }
        string LastFileUpdatedDate { get; }
        string PublisherOrganization { get; }
        string PublisherWebsite { get; }
        string LinksPackageHref { get; }
    }
}
