using System;
using System.Windows.Forms;

namespace weldaVo.Utilities
{
    /// <summary>
    /// Mirrors a Windows Forms FormCollection through Count and two indexers that return wrapped
    /// forms, one looked up by name and one by position.
    /// </summary>
    public interface IfIWorkFormCollection
    {
        FormCollection Object
        {
            get;
        }

        int Count
        {
            get;
        }

        IfIWorkForm this[String name]
        {
            get;
        }

        IfIWorkForm this[int index]
        {
            get;
        }
    }
}
