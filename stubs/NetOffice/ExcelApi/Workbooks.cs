// Stand-in for the NetOffice Office wrapper (NetOffice.ExcelApi.Workbooks); Office is the host program, state is kept in memory.
using System;
using System.IO;
using System.Linq;

namespace NetOffice.ExcelApi
{
    public partial class Workbooks : NetOffice.ComCollection<Workbook>
    {
        private readonly Application application;

        internal Workbooks(Application application)
        {
            this.application = application;
        }

        /// <summary>
        /// Opens a workbook of the file's text: rows are lines, cells are split at tabs or commas, and a
        /// line "=== Name ===" starts a sheet of that name.
        /// </summary>
        public Workbook Open(string fileName, object updateLinks = null, object readOnly = null)
        {
            string path = Path.GetFullPath(fileName);
            if (!File.Exists(path))
                throw new System.Runtime.InteropServices.COMException("Sorry, we couldn't find " + path + ".");
            var workbook = new Workbook { FullName = path, Application = application, Saved = true };
            Worksheet sheet = null;
            foreach (string line in File.ReadAllLines(path))
            {
                var header = System.Text.RegularExpressions.Regex.Match(line, @"^===\s*(.+?)\s*===$");
                if (header.Success || sheet == null)
                {
                    sheet = new Worksheet(workbook, header.Success ? header.Groups[1].Value : "Sheet1");
                    workbook.Sheets.Add(sheet);
                    if (header.Success)
                        continue;
                }
                sheet.Rows.Add(line.Split(line.Contains("\t") ? '\t' : ',').Select(c => (object)c.Trim()).ToList());
            }
            if (workbook.Sheets.Count == 0)
                workbook.Sheets.Add(new Worksheet(workbook, "Sheet1"));
            Items.Add(workbook);
            application.ActiveWorkbook = workbook;
            return workbook;
        }

        public Workbook Add(object template = null)
        {
            var workbook = new Workbook { Application = application, Saved = true };
            workbook.Sheets.Add(new Worksheet(workbook, "Sheet1"));
            Items.Add(workbook);
            application.ActiveWorkbook = workbook;
            return workbook;
        }
    }
}
