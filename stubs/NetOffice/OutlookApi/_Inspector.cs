// Stand-in for the NetOffice Office wrapper (NetOffice.OutlookApi._Inspector); Outlook is the host program, state is kept in memory.
using NetOffice.OfficeApi;
using NetOffice.OutlookApi.Enums;

namespace NetOffice.OutlookApi
{
    public partial class _Inspector : NetOffice.COMObject
    {
        public _Inspector() { }

        public _Inspector(NetOffice.ICOMObject parentObject, object comProxy) : base(parentObject, comProxy) { }

        public object CurrentItem
        {
            get { return Get<object>("CurrentItem"); }
            internal set { Set("CurrentItem", value); }
        }

        /// <summary>The kind of editor the window uses; its document is WordEditor or HTMLEditor.</summary>
        public OlEditorType EditorType
        {
            get { return GetOrCreate<object>("EditorType", () => OlEditorType.olEditorHTML) is OlEditorType t ? t : OlEditorType.olEditorHTML; }
            set { Set("EditorType", value); }
        }

        public object WordEditor
        {
            get { return EditorType == OlEditorType.olEditorWord ? Get<object>("Editor") : null; }
        }

        public object HTMLEditor
        {
            get { return EditorType == OlEditorType.olEditorHTML ? Get<object>("Editor") : null; }
        }

        /// <summary>Sets the editor document (a NetOffice.WordApi.Document or NetOffice.MSHTMLApi.HTMLDocument).</summary>
        public void SetEditor(object editor)
        {
            Set("Editor", editor);
        }

        public CommandBars CommandBars
        {
            get { return GetOrCreate("CommandBars", () => new CommandBars()); }
        }
    }
}
