// Stand-in for the NetOffice Office wrapper (NetOffice.OutlookApi.Inspectors); Outlook is the host program, state is kept in memory.
namespace NetOffice.OutlookApi
{
    public delegate void Inspectors_NewInspectorEventHandler(_Inspector Inspector);

    public partial class Inspectors : NetOffice.ComCollection<Inspector>
    {
        public event Inspectors_NewInspectorEventHandler NewInspectorEvent
        {
            add { AddHandler("NewInspectorEvent", value); }
            remove { RemoveHandler("NewInspectorEvent", value); }
        }

        internal void Open(Inspector inspector)
        {
            Items.Add(inspector);
            Raise("NewInspectorEvent", inspector);
        }
    }
}
