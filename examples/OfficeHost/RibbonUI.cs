using System.Collections.Generic;
using NetOffice.OfficeApi;

namespace OfficeHost
{
    /// <summary>The ribbon Office hands to the load callback; it records what the add-in invalidates.</summary>
    public class RibbonUI : IRibbonUI
    {
        public readonly List<string> InvalidatedControls = new List<string>();

        public int InvalidateCount { get; private set; }

        public void Invalidate()
        {
            InvalidateCount++;
        }

        public void InvalidateControl(string controlID)
        {
            InvalidatedControls.Add(controlID);
        }
    }
}
