using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// IM8 Status: AD
    /// </summary>
    [ComVisible(true), Guid("7271F5EB-4BAD-4FFE-B13E-F4E106C0F4B2")]
    public interface IWObjects : System.Collections.IEnumerable
    {
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        IWObject ItemByID(string id);

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        IWObject Item(int index);

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        int Count { get;}

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        ArrayList InternalList { get;}
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        IWObjects Filter(WSTypes type);
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        void AddItem(IWObject doc);
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        void AppendWObjects(IWObjects colObjects);
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        void DescendingSort();
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        void GetSubList(int index = 0, int nCount = 0);
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        void Clear();
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        bool DocumentExists(IWObject wObj);
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        void Sort(System.Collections.IComparer comparer);
    }
}
