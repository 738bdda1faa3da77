using System;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// A workspace: the top folder of a matter, with the members of a folder.
    /// </summary>
    [ComVisible(true)]
    public interface IWWorkspace : IWFolder
    {

    }
}
