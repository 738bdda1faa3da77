using System;
using System.Runtime.InteropServices;
using System.Collections;

namespace weldaVo.IWInterfaces
{
    //============================================================================
    /// <summary>
    /// list of parameter to use in god mode search
    /// </summary>
    //============================================================================
    [ComVisible(true), Guid("9EE2BA1E-6F7C-45F9-BF8E-10D05FDB5A81")]
    public interface IWFolderSearchParameters : IEnumerable
    {
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        IWFolderSearchParameter Add(WFolderSearchAttributeID AttributeToAdd, string ValueToAdd);
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        void Clear();
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        bool Contains(WFolderSearchAttributeID AttributeToTestFor);
    }
}
