/*
 * A list of strings that also meets IWStrings; AddItem only appends to the list.
 */
using System.Collections.Generic;
using weldaVo.IWInterfaces;

namespace weldaVo.iwObjects
{
    public class WStrings : List<string>, IWStrings
    {
        public void AddItem(string item)
        {
            Add(item);
        }
    }
}
