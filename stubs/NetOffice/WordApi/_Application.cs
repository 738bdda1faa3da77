// Stand-in for the NetOffice Office wrapper (NetOffice.WordApi._Application); Office is the host program, state is kept in memory.
using NetOffice.OfficeApi;
using NetOffice.WordApi.Enums;

namespace NetOffice.WordApi
{
    public partial class _Application : NetOffice.COMObject
    {
        public _Application() { }

        public _Application(NetOffice.ICOMObject parentObject, object comProxy) : base(parentObject, comProxy) { }

        public string Version
        {
            // Reports 16.0 unless it is set; Word reports its installed version.
            get { return Get<string>("Version") ?? "16.0"; }
            set { Set("Version", value); }
        }

        public Documents Documents
        {
            get { return GetOrCreate("Documents", () => new Documents((Application)this)); }
        }

        public Document ActiveDocument
        {
            get { return Get<Document>("ActiveDocument"); }
            internal set { Set("ActiveDocument", value); }
        }

        public Selection Selection
        {
            get
            {
                return GetOrCreate("Selection", () =>
                {
                    var selection = new Selection((Application)this);
                    if (ActiveDocument != null)
                        selection.SetRange(ActiveDocument, 0, 0);
                    return selection;
                });
            }
        }

        public bool Visible
        {
            get { return Get<bool>("Visible"); }
            set { Set("Visible", value); }
        }

        public bool ScreenUpdating
        {
            get { return GetOrCreate<object>("ScreenUpdating", () => true) is bool b && b; }
            set { Set("ScreenUpdating", value); }
        }

        public WdAlertLevel DisplayAlerts
        {
            get { return Get<WdAlertLevel>("DisplayAlerts"); }
            set { Set("DisplayAlerts", value); }
        }

        public Template NormalTemplate
        {
            get { return GetOrCreate("NormalTemplate", () => new Template("Normal.dotm")); }
        }

        public Templates Templates
        {
            get { return GetOrCreate("Templates", () => new Templates(NormalTemplate)); }
        }

        public object CustomizationContext
        {
            get { return Get<object>("CustomizationContext"); }
            set { Set("CustomizationContext", value); }
        }

        public CommandBars CommandBars
        {
            get { return GetOrCreate("CommandBars", () => new CommandBars()); }
        }

        public float PointsToInches(float points)
        {
            return points / 72f;
        }

        public float PointsToMillimeters(float points)
        {
            return points * 25.4f / 72f;
        }

        /// <summary>Removes Word's non-printing marks (cell ends, optional hyphens) from text.</summary>
        public string CleanString(string text)
        {
            return (text ?? string.Empty).Replace("\r\a", "\t").Replace("\a", "\t").Replace("\u001f", string.Empty).Replace("\u00ad", string.Empty);
        }

        public void Quit(object saveChanges = null)
        {
            // Only records the call and ignores saveChanges; nothing is closed, while Word quits
            // and closes its documents.
            Set("Quit", true);
        }
    }
}
