/*
 * Defines a public class with no state or behavior beyond an empty parameterless constructor.
 */
using System.Windows.Forms;

namespace weldaVo.iwBrowser
{
    public class DotNetBrowserControl
    {
        public DotNetBrowserControl()
        {
        }
    }
}
