// Stand-in for the NetOffice Office wrapper (NetOffice.OutlookApi.PropertyAccessor); Outlook is the host program, state is kept in memory.
using System.Runtime.InteropServices;

namespace NetOffice.OutlookApi
{
    /// <summary>MAPI properties of an attachment; only the attach flags (0x37140003, 4 = inline) are known.</summary>
    public partial class PropertyAccessor : NetOffice.COMObject
    {
        private readonly bool embedded;

        internal PropertyAccessor(bool embedded)
        {
            this.embedded = embedded;
        }

        public object GetProperty(string schemaName)
        {
            if (schemaName.EndsWith("0x37140003"))
                return embedded ? 4 : 0;
            throw new COMException("The property " + schemaName + " is unknown or cannot be found.");
        }
    }
}
