namespace ManagedHelpers
{
    using System;
    using System.Runtime.InteropServices;

    [ProgId("ManagedHelpers.ManagedAggregator"), ClassInterface(ClassInterfaceType.None)]
    internal class ManagedAggregator : WeldaVodAggregator
    {
        public void CreateAggregatedInstance(string assemblyName, string typeName, IComAggregator outerObject)
        {
            IntPtr ptr = IntPtr.Zero;
            IntPtr ppvObj = IntPtr.Zero;
            try
            {
                ptr = Marshal.GetIUnknownForObject(outerObject);
                object objectForIUnknown = AppDomain.CurrentDomain.CreateInstanceAndUnwrap(assemblyName, typeName);
                // The outer IUnknown becomes the controlling unknown, so interface queries on the
                // managed object are delegated to the native object.
                ppvObj = Marshal.CreateAggregatedObject(ptr, objectForIUnknown);
                outerObject.SetInnerPointer(ppvObj);
                ppvObj = IntPtr.Zero;
            }
            finally
            {
                if (ptr != IntPtr.Zero)
                {
                    Marshal.Release(ptr);
                }
                // The outer pointer's reference is released here even after an exception; the inner
                // pointer's reference is released only if it was not handed to outerObject,
                // and outerObject's runtime wrapper is released on every path.
                if (ppvObj != IntPtr.Zero)
                {
                    Marshal.Release(ppvObj);
                }
                Marshal.ReleaseComObject(outerObject);
            }
        }
    }
}
