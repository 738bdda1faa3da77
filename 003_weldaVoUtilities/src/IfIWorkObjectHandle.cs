/*
 * Wraps a remoting ObjectHandle; Unwrap returns the object it holds.
 */
using System.Runtime.Remoting;

namespace weldaVo.Utilities
{
    public interface IfIWorkObjectHandle
    {
        ObjectHandle Object
        {
            get;
        }

        object Unwrap();
    }
}
