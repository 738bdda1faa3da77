using System;
using System.Runtime.InteropServices;
namespace weldaVo.IWInterfaces
{
	/// <summary>
	/// Summary description for IWEvents.
	/// IM8 Status: AD
	/// </summary>
	[Guid("CBB5A7AA-39F8-45BD-97AB-0708701B608D")]
	[ComVisible(true)]
	public interface IWEvents  : System.Collections.IEnumerable
	{
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        IWEvent ItemByIndex(int index);

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        /// <param name="EventId"></param>
        /// <returns></returns>
        IWEvent ItemByEventId(string EventId);

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        /// <param name="wsEvent"></param>
        void Add(IWEvent wsEvent);

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        /// <param name="EventId"></param>
        void RemoveByEventId(string EventId);

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        /// <param name="WSEvent"></param>
        void RemoveByObject(object WSEvent);

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        /// <param name="index"></param>
        void RemoveByIndex(int index);

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        void Clear();

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        int Count { get;}
	}
}
