// Stand-in for the NetOffice Office wrapper (NetOffice.OutlookApi._Application); Outlook is the host program, state is kept in memory.
namespace NetOffice.OutlookApi
{
    public partial class _Application : NetOffice.COMObject
    {
        public _Application() { }

        public _Application(NetOffice.ICOMObject parentObject, object comProxy) : base(parentObject, comProxy) { }

        public string Version
        {
            get { return Get<string>("Version") ?? "16.0"; }
            set { Set("Version", value); }
        }

        public Inspectors Inspectors
        {
            get { return GetOrCreate("Inspectors", () => new Inspectors()); }
        }

        public _Explorer ActiveExplorer()
        {
            return Get<Explorer>("ActiveExplorer");
        }

        public _Inspector ActiveInspector()
        {
            return Get<Inspector>("ActiveInspector");
        }

        /// <summary>The window in front: the active explorer or an inspector.</summary>
        public object ActiveWindow()
        {
            return Get<object>("ActiveWindow");
        }

        public _NameSpace GetNamespace(string type)
        {
            return GetOrCreate("NameSpace", () => new NameSpace());
        }

        /// <summary>Makes a new mail item from a template file (the stand-in's message file format).</summary>
        public object CreateItemFromTemplate(string templatePath, object inFolder = null)
        {
            var item = MessageFile.Read(templatePath);
            item.Sent = false;
            return item;
        }

        /// <summary>Makes an explorer showing a folder and brings it to the front.</summary>
        public Explorer ShowExplorer(Folder folder)
        {
            var explorer = new Explorer { CurrentFolder = folder };
            Set("ActiveExplorer", explorer);
            Set("ActiveWindow", explorer);
            return explorer;
        }

        /// <summary>Opens an inspector for an item as Outlook does (NewInspector, then activation).</summary>
        public Inspector ShowInspector(object item)
        {
            var inspector = new Inspector(this, item);
            Inspectors.Open(inspector);
            Set("ActiveInspector", inspector);
            Set("ActiveWindow", inspector);
            inspector.Activate();
            return inspector;
        }

        /// <summary>Brings the explorer back to the front.</summary>
        public void ActivateExplorer()
        {
            var explorer = Get<Explorer>("ActiveExplorer");
            Set("ActiveWindow", explorer);
            if (explorer != null)
                explorer.Activate();
        }

        internal void InspectorClosed(Inspector inspector)
        {
            if (ReferenceEquals(Get<Inspector>("ActiveInspector"), inspector))
                Set("ActiveInspector", null);
            if (ReferenceEquals(Get<object>("ActiveWindow"), inspector))
                Set("ActiveWindow", Get<Explorer>("ActiveExplorer"));
        }
    }
}
