// Stand-in for the NetOffice Office wrapper (NetOffice.WordApi.Application); Office is the host program, state is kept in memory.
namespace NetOffice.WordApi
{
    public delegate void Application_WindowSelectionChangeEventHandler(Selection Sel);

    public partial class Application : _Application
    {
        public Application() { }

        public Application(NetOffice.ICOMObject parentObject, object comProxy) : base(parentObject, comProxy) { }

        public event Application_WindowSelectionChangeEventHandler WindowSelectionChangeEvent
        {
            add { AddHandler("WindowSelectionChangeEvent", value); }
            remove { RemoveHandler("WindowSelectionChangeEvent", value); }
        }

        /// <summary>What Word does when the user changes the selection in a window.</summary>
        public void RaiseWindowSelectionChange()
        {
            Raise("WindowSelectionChangeEvent", Selection);
        }
    }
}
