/*
 * Per-inspector state: the mail item being shown and the command bar buttons added for it, with
 * the button list starting empty.
 */
using System.Collections.Generic;
using NetOffice.OfficeApi;
using NetOffice.OutlookApi;

namespace Welvitor.OfficeAddin.Net.Convertor.MSOutlook
{
    public class InspectorData
    {
        public InspectorData()
        {
            CommandBarButtonList = new List<CommandBarButton>();
        }

        public MailItem ActiveMailItem { get; set; }
        public List<CommandBarButton> CommandBarButtonList { get; set; }
    }
}
