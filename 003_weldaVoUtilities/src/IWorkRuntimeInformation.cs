using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace weldaVo.Utilities
{
    //  Wrapper class of System.Runtime.InteropServices.RuntimeInformation
    [ExcludeFromCodeCoverage]
    public static class IWorkRuntimeInformation
    {
        /// <summary>
        /// X86, X64, Arm or Arm64.
        /// </summary>
        public static string ProcessArchitecture
        {
            get { return RuntimeInformation.ProcessArchitecture.ToString(); }
        }
    }
}
