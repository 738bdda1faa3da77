// Stand-in for TallComponents PDFKit.NET: the form-JavaScript host objects. No script runs here; the
// kit calls these virtual members from its runtime, which this stand-in does not have.
using TallComponents.PDF.JavaScript.Scripting.Dialog;

namespace TallComponents.PDF.JavaScript.Scripting
{
    public enum AlertResult { Ok = 1, Cancel = 2, No = 3, Yes = 4 }
    public enum AlertIcon { Error = 0, Warning = 1, Question = 2, Status = 3 }
    public enum AlertButtons { Ok = 0, OkCancel = 1, YesNo = 2, YesNoCancel = 3 }
    public enum FileDialogIntent { Open, SaveAs }
    public enum SubmitFormat { FDF, XFD, XML, Html, PDF, FormData }

    public class AlertCheckbox
    {
        public string Message { get; set; }
        public bool Value { get; set; }
    }

    public class SubmitFormOptions
    {
        public string URL { get; set; }
        public bool HttpGet { get; set; }
        public SubmitFormat SubmitAs { get; set; }
        public bool IncludeEmpty { get; set; }
    }

    public abstract class JavaScriptFactory
    {
        protected virtual XFAHost CreateXFAHost() => new XFAHost();
        protected virtual Doc CreateDoc(Document document) => new Doc(document);
        protected virtual App CreateApp() => new App();
        protected virtual Soap.Soap CreateSoap() => new Soap.Soap();
    }

    public class XFAHost
    {
        protected virtual int CurrentPage { get; set; }
        protected virtual void PageUp() { }
        protected virtual void PageDown() { }
        protected virtual void SetFocus(string somExpression, int widgetIndex) { }
        protected virtual AlertResult MessageBox(string message, string title, AlertIcon icon, AlertButtons buttons) => AlertResult.Ok;
        protected virtual void Print(bool displayPrintDialog, int startPage, int endPage, bool displayCancelDialog, bool shrinkPage, bool printAsImage, bool printInReverseOrder, bool printAnnotations) { }
        protected virtual string SelectFileName(string filter, FileDialogIntent intent) => null;
    }

    public class App
    {
        protected virtual void ExecuteMenuItem(string menuItem) { }
        protected virtual void LaunchURL(string url, bool newFrame) { }
        protected virtual void ExecDialog(DialogDescription description) { }
        protected virtual void OnError(string message) { }
        protected virtual AlertResult Alert(string message, AlertIcon icon, AlertButtons buttons, string title, Document document, AlertCheckbox checkbox) => AlertResult.Ok;
        protected virtual bool RuntimeHighlight { get; set; }
        protected virtual string RuntimeHighlightColor { get; set; }
    }

    public class Doc
    {
        private readonly Document _document;
        public Doc(Document document) { _document = document; }

        protected virtual void ViewStateChanged(int? overViewMode) { }

        protected virtual bool ImportDataObject(string name, string path, string cryptFilter)
        {
            var bytes = File.ReadAllBytes(path);
            _document.EmbeddedFiles.Add(new EmbeddedFile(new MemoryStream(bytes), Path.GetFileName(path), name));
            return true;
        }

        protected virtual void ExportDataObject(EmbeddedFile embeddedFile, bool allowAuthorization, int launchType) { }
        protected virtual void SubmitForm(SubmitFormOptions options) { }
    }
}

namespace TallComponents.PDF.JavaScript.Scripting.Dialog
{
    public enum DialogElementType { Button, CheckBox, Cluster, Edit, Hotedit, Image, ListBox, PopupList, Radio, Scroll, Slider, StaticText, Ok, OkCancel, OkCancelOther, YesNo, YesNoCancel, View, Gap,
    ComboBox,
    RadioButton,
    Static,
    Spacer,
    Column,
    Divider,
    Group,
    PopupMenu,
    Row,
 }
    public enum DialogFont { Default, Dialog, Palette,
    SansSerif,
    Mono,
 }
    public enum AlignChildren { Left, Center, Right, Top, Fill, Row, Offscreen,
    CenterVert,
    Distribute,
    RowReverse,
    VDistribute,
 }

    public class DialogElement
    {
        public string Name { get; set; }
        public string ItemId { get; set; }
        public DialogElementType Type { get; set; }
        public string NextTab { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public int CharWidth { get; set; }
        public int CharHeight { get; set; }
        public DialogFont Font { get; set; }
        public bool Bold { get; set; }
        public bool Italic { get; set; }
        public AlignChildren AlignChildren { get; set; }
        public AlignChildren? Alignment { get; set; }
        public List<DialogElement> Elements { get; } = new();
    }

    public class DialogDescription
    {
        public string Name { get; set; }
        public string FirstTab { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public int CharWidth { get; set; }
        public int CharHeight { get; set; }
        public AlignChildren AlignChildren { get; set; }
        public List<DialogElement> Elements { get; } = new();
        public Dictionary<string, object> Values { get; } = new();
    }
}

namespace TallComponents.PDF.JavaScript.Scripting.Soap
{
    public class Soap
    {
        protected virtual SoapService Connect(string url) => null;
    }

    public abstract class SoapService
    {
        protected abstract object Invoke(string methodName, object[] arguments);
        protected abstract string[] Methods { get; }
    }
}
