using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// Update From Disposition
    /// </summary>
    [ComVisible(true)]
    public enum IWEnumUpdateFrom
    {   
        /// <summary>
        /// Update after open a file from Electronic Records.
        /// </summary>
        iwOpen  = 0,

        /// <summary>
        /// Update after close a file from Electronic Records.
        /// </summary>
        iwClose = 1,

        /// <summary>
        /// Update after save a file from Electronic Records.
        /// </summary>
        iwSave  = 2
    }
};
