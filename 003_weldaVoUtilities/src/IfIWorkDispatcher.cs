/*
 * Runs callbacks: Invoke returns nothing, while InvokeAsync returns a Task to await.
 */
using System;
using System.Threading.Tasks;

namespace weldaVo.Utilities
{
    public interface IfIWorkDispatcher
    {
        void Invoke(Action callback);

        Task InvokeAsync(Action callback);
    }
}
