/*
 * Holds the control id and the context object that Host passes to the add-in's ribbon callbacks;
 * Host never sets Tag, so it stays null.
 */
using NetOffice.OfficeApi;

namespace OfficeHost
{
    /// <summary>The control Office passes to a ribbon callback.</summary>
    public class RibbonControl : IRibbonControl
    {
        public RibbonControl(string id, object context)
        {
            Id = id;
            Context = context;
        }

        public string Id { get; private set; }

        public object Context { get; private set; }

        public string Tag { get; set; }
    }
}
