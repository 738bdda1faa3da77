// Stand-in for the NetOffice Office wrapper (NetOffice.PowerPointApi._Application); Office is the host program, state is kept in memory.
using NetOffice.OfficeApi;

namespace NetOffice.PowerPointApi
{
    public partial class _Application : NetOffice.COMObject
    {
        public _Application() { }

        public _Application(NetOffice.ICOMObject parentObject, object comProxy) : base(parentObject, comProxy) { }

        public string Version
        {
            // The version falls back to a fixed "16.0" here, while PowerPoint reports the version
            // actually installed.
            get { return Get<string>("Version") ?? "16.0"; }
            set { Set("Version", value); }
        }

        public Presentations Presentations
        {
            get { return GetOrCreate("Presentations", () => new Presentations((Application)this)); }
        }

        public Presentation ActivePresentation
        {
            get { return Get<Presentation>("ActivePresentation"); }
            internal set { Set("ActivePresentation", value); }
        }

        public DocumentWindow ActiveWindow
        {
            get { return GetOrCreate("ActiveWindow", () => new DocumentWindow(this)); }
        }

        public NetOffice.PowerPointApi.Enums.PpAlertLevel DisplayAlerts
        {
            get { return Get<NetOffice.PowerPointApi.Enums.PpAlertLevel>("DisplayAlerts"); }
            set { Set("DisplayAlerts", value); }
        }

        public NetOffice.OfficeApi.Enums.MsoTriState Visible
        {
            get { return Get<NetOffice.OfficeApi.Enums.MsoTriState>("Visible"); }
            set { Set("Visible", value); }
        }

        public CommandBars CommandBars
        {
            get { return GetOrCreate("CommandBars", () => new CommandBars()); }
        }

        /// <summary>
        /// Quit only records a flag here, whereas PowerPoint's Quit ends the program.
        /// </summary>
        public void Quit()
        {
            Set("Quit", true);
        }
    }
}
