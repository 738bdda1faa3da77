// Stand-in for the iDRS SDK's object array.
using System.Collections.Generic;

namespace IDRSNET
{
    public class CIDRSObjArray<T> : List<T>
    {
    }
}
