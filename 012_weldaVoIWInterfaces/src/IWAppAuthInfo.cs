/*
 * Pairs a read-only JWT string with its read-only settings.
 */
namespace weldaVo.IWInterfaces
{
    public interface IWAppAuthInfo
    {
        string Jwt { get; }
        IWAppAuthInfoSettings Settings { get; }
    }
}
