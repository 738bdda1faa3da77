/*
 * Declares Outlook inspector-wrapper event signatures: activation passes the inspector and the
 * wrapper's Guid, and closing passes the Guid and a mail-inspector flag.
 */
using System;
using NetOffice.OutlookApi;

namespace Welvitor.OfficeAddin.Net.Wrappers
{
    internal delegate void InspectorWrapperActivatedEventHandler(NetOffice.OutlookApi.Inspector inspector, Guid id);

    internal delegate void InspectorWrapperClosedEventHandler(Guid id, bool isMailInspector);
    internal delegate void InspectorWrapperDeActivatedEventHandler(NetOffice.OutlookApi.Inspector inspector);
}
