/*
 * A background task has a read-only name and a parameterless Execute method.
 */
namespace weldaVo.IWInterfaces
{
    public interface IWAgentBackgroundTask
    {
        string Name { get; }
        void Execute();
    }

}
