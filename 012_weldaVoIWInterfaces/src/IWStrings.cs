using System;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// A list of strings handed through the interfaces.
    /// </summary>
    [ComVisible(true)]
    public interface IWStrings : System.Collections.IEnumerable
    {
        void AddItem(string item);
    }
}
