namespace ManagedHelpers
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The native outer object, which keeps the inner (aggregated) managed object's pointer.
    /// </summary>
    [ComImport, Guid("C3F3A4E1-6F0B-4F4E-9A59-3B1E0C8D2A11"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IComAggregator
    {
        void SetInnerPointer(IntPtr pInnerUnk);
    }
}
