using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// IM8 Status: AD
    /// </summary>
    [ComVisible(true), Guid("983D2CC9-5620-4DE3-B045-188DA21A65D5")]
    public interface IWWeldaVoServers : System.Collections.IEnumerable
    {
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        IWWeldaVoServer ItemByID(string id);

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        IWWeldaVoServer Item(int index);

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        int Count { get;}

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        void Add(IWWeldaVoServer server);

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        void AppendWObjects(IWWeldaVoServers colObjects);

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        void Clear();        
    }
}
