namespace ManagedHelpers
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The COM interface through which a native host asks for a managed object aggregated into its own.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface WeldaVodAggregator
    {
        void CreateAggregatedInstance(string assemblyName, string typeName, IComAggregator outerObject);
    }
}
