/*
 * Exposes a single read-only setting, the domain, as a string.
 */
namespace weldaVo.IWInterfaces
{
    public interface IWAppAuthInfoSettings
    {
        string Domain { get; }
    }
}
