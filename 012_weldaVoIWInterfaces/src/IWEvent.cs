/*
 * A COM-visible event description made of three read/write strings; IWEvents holds these and looks
 * them up or removes them by EventId.
 */
using System;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// IM8 Status: AD
    /// </summary>
    [ComVisible(true)]
    [Guid("A001CF9F-82AB-491E-90B6-F6CA50CC3664")]
    public interface IWEvent
    {
        /// <summary>
        /// The key string that IWEvents uses for ItemByEventId and RemoveByEventId.
        /// </summary>
        string EventId
        {
            get;
            set;
        }

        string OnAction
        {
            get;
            set;
        }
        string AssemblyName
        {
            get;
            set;
        }
    }
}
