/*
 * Keeps an ordered list of workspace search criteria. Add wraps each attribute and value pair in a
 * new parameter, appends it and returns it. Nothing stops the same attribute from being added more
 * than once. Enumeration yields the parameters in the order they were added.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using weldaVo.IWInterfaces;

namespace weldaVo.iwObjects
{
    [Serializable]
    [ComVisible(true), Guid("98628004-07AD-418B-99F8-996C4DF9D031"), ClassInterface(ClassInterfaceType.None)]
    public class WWorkspaceSearchParameters : IWWorkspaceSearchParameters
    {
        /// <summary>
        /// Holds only WWorkspaceSearchParameter instances, because Add is the only code that
        /// appends to it; this is why the cast in Contains succeeds.
        /// </summary>
        private ArrayList m_arr = new ArrayList();

        public IEnumerator GetEnumerator()
        {
            return this.m_arr.GetEnumerator();
        }

        /// <summary>
        /// Returns the stored instance, so later changes made through the returned parameter show
        /// up in the list.
        /// </summary>
        public IWWorkspaceSearchParameter Add(WWorkspaceSearchAttributeID AttributeToAdd, string ValueToAdd)
        {
            var parameter = new WWorkspaceSearchParameter();
            parameter.Attribute = AttributeToAdd;
            parameter.Value = ValueToAdd;
            this.m_arr.Add(parameter);
            return parameter;
        }

        public void Clear()
        {
            this.m_arr.Clear();
        }

        /// <summary>
        /// Scans the list in order and returns true at the first parameter with the given
        /// attribute; an empty list returns false.
        /// </summary>
        public bool Contains(WWorkspaceSearchAttributeID AttributeToTestFor)
        {
            foreach (WWorkspaceSearchParameter parameter in this.m_arr)
            {
                if (parameter.Attribute == AttributeToTestFor)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
