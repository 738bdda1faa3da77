using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;

namespace weldaVo.Utilities
{
    //  Wrapper class of System.Threading.Tasks.Task, new property/method can be added based on demand
    [ExcludeFromCodeCoverage]
    public static class IWorkTask
    {
        /// <summary>
        /// Tests can replace this with a delegate that runs the action at once.
        /// </summary>
        public static Func<Action, Task> Run_Async { get; set; }
                                        = action => Task.Run(action);
    }
}
