// Stand-in for the NetOffice Office wrapper (NetOffice.ExcelApi._Application); Office is the host program, state is kept in memory.
using NetOffice.OfficeApi;

namespace NetOffice.ExcelApi
{
    public partial class _Application : NetOffice.COMObject
    {
        public _Application() { }

        public _Application(NetOffice.ICOMObject parentObject, object comProxy) : base(parentObject, comProxy) { }

        public string Version
        {
            // Unless set, this stub reports 16.0 rather than the installed version.
            get { return Get<string>("Version") ?? "16.0"; }
            set { Set("Version", value); }
        }

        public Workbooks Workbooks
        {
            get { return GetOrCreate("Workbooks", () => new Workbooks((Application)this)); }
        }

        public Workbook ActiveWorkbook
        {
            get { return Get<Workbook>("ActiveWorkbook"); }
            internal set { Set("ActiveWorkbook", value); }
        }

        public object ActiveSheet
        {
            get { return ActiveWorkbook == null ? null : ActiveWorkbook.ActiveSheet; }
        }

        /// <summary>The selected range (a Range).</summary>
        public object Selection
        {
            get { return Get<object>("Selection"); }
            internal set { Set("Selection", value); }
        }

        public bool Visible
        {
            get { return Get<bool>("Visible"); }
            set { Set("Visible", value); }
        }

        public bool DisplayAlerts
        {
            // Starts false here; in Excel it starts true.
            get { return Get<bool>("DisplayAlerts"); }
            set { Set("DisplayAlerts", value); }
        }

        public CommandBars CommandBars
        {
            get { return GetOrCreate("CommandBars", () => new CommandBars()); }
        }

        public void Quit()
        {
            // Only records the call; Excel would exit.
            Set("Quit", true);
        }
    }
}
