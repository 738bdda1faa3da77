// Stand-in for the NetOffice Office wrapper (NetOffice.ExcelApi._Workbook); Office is the host program, state is kept in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NetOffice.OfficeApi;

namespace NetOffice.ExcelApi
{
    public partial class _Workbook : NetOffice.COMObject
    {
        public _Workbook() { }

        public _Workbook(NetOffice.ICOMObject parentObject, object comProxy) : base(parentObject, comProxy) { }

        internal List<Worksheet> Sheets
        {
            get { return GetOrCreate("Sheets", () => new List<Worksheet>()); }
        }

        public Application Application
        {
            get { return Get<Application>("Application"); }
            internal set { Set("Application", value); }
        }

        public string FullName
        {
            get { return Get<string>("FullName") ?? "Book1"; }
            internal set { Set("FullName", value); }
        }

        public string Name
        {
            get { return System.IO.Path.GetFileName(FullName); }
        }

        public string Path
        {
            get { return Get<string>("FullName") == null ? string.Empty : System.IO.Path.GetDirectoryName(FullName); }
        }

        public bool Saved
        {
            get { return Get<bool>("Saved"); }
            set { Set("Saved", value); }
        }

        public Sheets Worksheets
        {
            get { return new Sheets(Sheets); }
        }

        public object ActiveSheet
        {
            get { return Get<Worksheet>("ActiveSheet") ?? Sheets.FirstOrDefault(); }
            internal set { Set("ActiveSheet", value); }
        }

        public object BuiltinDocumentProperties
        {
            get { return GetOrCreate("BuiltinDocumentProperties", () => new DocumentProperties("Title", "Subject", "Author", "Keywords", "Comments", "Hyperlink base")); }
        }

        public void SaveAs(object fileName = null, object fileFormat = null)
        {
            // fileFormat is ignored: every sheet is written as tab-separated lines after a "===
            // Name ===" line, unlike Excel, which writes the format asked for.
            var lines = new List<string>();
            foreach (var sheet in Sheets)
            {
                lines.Add("=== " + sheet.Name + " ===");
                lines.AddRange(sheet.Rows.Select(r => string.Join("\t", r)));
            }
            File.WriteAllLines(fileName.ToString(), lines);
            FullName = System.IO.Path.GetFullPath(fileName.ToString());
            Saved = true;
        }

        public void Save()
        {
            SaveAs(FullName);
        }

        public void Close(object saveChanges = null)
        {
            // saveChanges is ignored and the workbook stays in Workbooks, unlike Excel.
            Dispose();
        }
    }
}
