using System;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    //============================================================================
    /// <summary>
    /// IM8 Status: AD
    /// </summary>
    //============================================================================
    [ComVisible(true), Guid("9D8EAF01-945A-4B17-8940-7D78E06CE878")]
    public interface IWObjectSort
    {
        //========================================================================
        /// <summary>
        /// Determine whether object1 is less than object2.
        /// IM8 Status: AD
        /// </summary>
        //========================================================================
        bool Less(IWObject object1, IWObject object2);

    };
}
