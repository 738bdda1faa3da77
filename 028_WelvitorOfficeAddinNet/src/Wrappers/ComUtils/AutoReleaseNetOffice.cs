using System;

namespace Welvitor.OfficeAddin.Net.Wrappers.ComUtils
{
    /// <summary>
    /// Holds an Office wrapper for a using block and releases it at the end of the block.
    /// </summary>
    public sealed class AutoReleaseNetOffice<T> : IDisposable where T : class
    {
        public AutoReleaseNetOffice(T netOfficeObject)
        {
            NetOfficeObject = netOfficeObject;
        }

        public T NetOfficeObject { get; private set; }

        public void Dispose()
        {
            var disposable = NetOfficeObject as IDisposable;
            if (disposable != null)
                disposable.Dispose();
            NetOfficeObject = null;
        }
    }
}
