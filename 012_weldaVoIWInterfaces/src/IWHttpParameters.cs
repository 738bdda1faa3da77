/*
 * Declares a COM-visible contract for adding named string or boolean parameters and reading them
 * back as one combined string.
 */
using System;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    [ComVisible(true)]
    [Guid("0A9822DF-AB88-4429-B92D-0A610C648FCA")]
    public interface IWHttpParameters
    {
        void AddParameter(string name, string value);
        void AddParameter(string name, bool value);

        string ParameterString { get; }
    }
}
