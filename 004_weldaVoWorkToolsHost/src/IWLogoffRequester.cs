/*
 * Signs a session out. Execute returns a code, and LastError holds the error text.
 */
namespace weldaVo.Work.Tools.Host
{
    public interface IWLogoffRequester
    {
        string LastError { get; }
        int Execute();
    }
}
