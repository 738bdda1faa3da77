/*
 * Manages preloaders by type: each type can be enabled, disabled, fetched or loaded for a given
 * server, and the whole set is disposable.
 */
using System;

namespace weldaVo.IWInterfaces
{
    public interface IWBrowserPreloaders : IDisposable
    {
        void EnablePreloading(EBrowserPreloaderTypes t);
        void DisablePreloading(EBrowserPreloaderTypes t);
        IWBrowserPreloader GetPreloader(EBrowserPreloaderTypes t);
        void Load(IWWeldaVoServer server, EBrowserPreloaderTypes t);
    }
}
