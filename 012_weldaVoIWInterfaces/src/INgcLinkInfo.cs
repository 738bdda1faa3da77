/*
 * Exposes a file link and its link info as two read-only strings.
 */
namespace weldaVo.IWInterfaces
{
    public interface INgcLinkInfo
    {
        string NgcFileLink { get; }
        string NgcLinkInfo { get; }
    }
}
