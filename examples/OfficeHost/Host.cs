using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Extensibility;
using NetOffice.OfficeApi;
using Welvitor.OfficeAddin.Net.Connect;

namespace OfficeHost
{
    /// <summary>
    /// Does Office's part for the add-in: makes the host application with a document, loads the add-in
    /// (OnConnection, OnStartupComplete), asks for its ribbon and calls the ribbon's callbacks as Office
    /// would, and unloads it.
    /// </summary>
    public class Host
    {
        private XDocument ribbon;
        private Array custom = new object[0];

        public Host(string kind, object application)
        {
            Kind = kind.ToLowerInvariant();
            Application = application;
            Ribbon = new RibbonUI();
            switch (Kind)
            {
                case "word": Connect = new ConnectWord(); AddIn = new AddInInstance(ConnectWord.ProdId); RibbonId = "Microsoft.Word.Document"; break;
                case "excel": Connect = new ConnectExcel(); AddIn = new AddInInstance(ConnectExcel.ProdId); RibbonId = "Microsoft.Excel.Workbook"; break;
                case "powerpoint": Connect = new ConnectPowerPoint(); AddIn = new AddInInstance(ConnectPowerPoint.ProdId); RibbonId = "Microsoft.PowerPoint.Presentation"; break;
                case "outlook": Connect = new ConnectOutlook(); AddIn = new AddInInstance(ConnectOutlook.ProdId); RibbonId = "Microsoft.Outlook.Explorer"; break;
                default: throw new ArgumentException("Unknown host: " + kind);
            }
        }

        public string Kind { get; private set; }

        public object Application { get; private set; }

        public ConnectBase Connect { get; private set; }

        public AddInInstance AddIn { get; private set; }

        public RibbonUI Ribbon { get; private set; }

        public string RibbonId { get; private set; }

        public string RibbonXml { get; private set; }

        /// <summary>The add-in's automation object (OfficeAddinUtilities), as other programs reach it.</summary>
        public IOfficeAddinUtilities Utilities
        {
            get { return (IOfficeAddinUtilities)AddIn.Object; }
        }

        /// <summary>Makes the host application with the document opened from fileName.</summary>
        public static object CreateApplication(string kind, string fileName)
        {
            switch (kind.ToLowerInvariant())
            {
                case "word":
                    var word = new NetOffice.WordApi.Application();
                    if (fileName != null) word.Documents.Open(fileName);
                    return word;
                case "excel":
                    var excel = new NetOffice.ExcelApi.Application();
                    if (fileName != null) excel.Workbooks.Open(fileName);
                    return excel;
                case "powerpoint":
                    var powerPoint = new NetOffice.PowerPointApi.Application();
                    if (fileName != null) powerPoint.Presentations.Open(fileName);
                    return powerPoint;
                case "outlook":
                    return OutlookSession.Create(fileName);
                default:
                    throw new ArgumentException("Unknown host: " + kind);
            }
        }

        /// <summary>
        /// Selects as the user would: in Word and PowerPoint the first place the text is, in Excel a range
        /// ("Sheet!A1:B2", or "A1:B2" on the active sheet), in Outlook the text (HTML) of the selected mail,
        /// opened in its window. False when there is nothing to select.
        /// </summary>
        public bool Select(string what)
        {
            switch (Kind)
            {
                case "word":
                    var selection = ((NetOffice.WordApi.Application)Application).Selection;
                    selection.Find.Text = what;
                    return selection.Find.Execute();
                case "excel":
                    var excel = (NetOffice.ExcelApi.Application)Application;
                    string[] parts = what.Split('!');
                    var sheet = parts.Length > 1 ? excel.ActiveWorkbook.Worksheets.FirstOrDefault(s => s.Name == parts[0]) : (NetOffice.ExcelApi.Worksheet)excel.ActiveSheet;
                    if (sheet == null)
                        return false;
                    sheet.get_Range(parts[parts.Length - 1]).Select();
                    return true;
                case "powerpoint":
                    return ((NetOffice.PowerPointApi.Application)Application).ActiveWindow.Select(what);
                default:
                    var outlook = (NetOffice.OutlookApi.Application)Application;
                    var mails = outlook.ActiveExplorer().Selection;
                    if (mails.Count == 0)
                        return false;
                    var editor = new NetOffice.MSHTMLApi.HTMLDocument();
                    outlook.ShowInspector(mails[1]).SetEditor(editor);
                    editor.Select(what);
                    return true;
            }
        }

        /// <summary>Loads the add-in: OnConnection, OnStartupComplete, GetCustomUI and the ribbon's onLoad callback.</summary>
        public void Start()
        {
            var extensibility = (IDTExtensibility2)Connect;
            extensibility.OnConnection(Application, ext_ConnectMode.ext_cm_AfterStartup, AddIn, ref custom);
            extensibility.OnStartupComplete(ref custom);
            RibbonXml = ((IRibbonExtensibility)Connect).GetCustomUI(RibbonId);
            if (string.IsNullOrEmpty(RibbonXml))
                return;
            ribbon = XDocument.Parse(RibbonXml);
            string onLoad = (string)ribbon.Root.Attribute("onLoad");
            if (onLoad != null)
                Call(onLoad, Ribbon);
        }

        /// <summary>The ribbon element of a control id (button, checkBox, dropDown, ...).</summary>
        public XElement Control(string id)
        {
            return ribbon == null ? null : ribbon.Descendants().FirstOrDefault(e => (string)e.Attribute("id") == id);
        }

        /// <summary>Asks a control's get... callback (getLabel, getPressed, getImage, ...) as Office does when it draws the control.</summary>
        public object Get(string id, string callbackAttribute, object context = null)
        {
            XElement control = Control(id);
            string callback = control == null ? null : (string)control.Attribute(callbackAttribute);
            if (callback == null)
                throw new ArgumentException(id + " has no " + callbackAttribute + " callback");
            return Call(callback, new RibbonControl(id, context ?? DefaultContext()));
        }

        /// <summary>Clicks a button, ticks a check box (pressed) or picks a drop-down item (index) as the user would.</summary>
        public void Invoke(string id, bool pressed = true, int index = 0, object context = null)
        {
            XElement control = Control(id);
            if (control == null)
                throw new ArgumentException("No ribbon control " + id);
            string callback = (string)control.Attribute("onAction");
            var ribbonControl = new RibbonControl(id, context ?? DefaultContext());
            switch (control.Name.LocalName)
            {
                case "checkBox":
                case "toggleButton":
                    Call(callback, ribbonControl, pressed);
                    break;
                case "dropDown":
                case "comboBox":
                    Call(callback, ribbonControl, id + index, index);
                    break;
                default:
                    Call(callback, ribbonControl);
                    break;
            }
        }

        /// <summary>Unloads the add-in as Office does when it closes.</summary>
        public void Stop()
        {
            var extensibility = (IDTExtensibility2)Connect;
            extensibility.OnBeginShutdown(ref custom);
            extensibility.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
        }

        private object DefaultContext()
        {
            var outlook = Application as NetOffice.OutlookApi._Application;
            return outlook != null ? outlook.ActiveWindow() : Application;
        }

        private object Call(string callback, params object[] arguments)
        {
            MethodInfo method = Connect.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .First(m => m.Name == callback && m.GetParameters().Length == arguments.Length);
            return method.Invoke(Connect, arguments);
        }
    }
}
