// Stand-in for the NetOffice Office wrapper (NetOffice.ExcelApi.Worksheet); Office is the host program, state is kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace NetOffice.ExcelApi
{
    public partial class Worksheet : NetOffice.COMObject
    {
        internal readonly List<List<object>> Rows = new List<List<object>>();
        private readonly _Workbook workbook;

        internal Worksheet(_Workbook workbook, string name)
        {
            this.workbook = workbook;
            Name = name;
        }

        public string Name { get; set; }

        public _Workbook Parent
        {
            get { return workbook; }
        }

        public Range UsedRange
        {
            // An empty sheet gives a range of no cells here; in Excel its used range is A1.
            get { return new Range(this, 1, 1, Rows.Count, Rows.Count == 0 ? 0 : Rows.Max(r => r.Count)); }
        }

        /// <summary>The range of an A1-style address such as "A1:C3".</summary>
        public Range get_Range(object cell1, object cell2 = null)
        {
            // cell2 is ignored here; in Excel it is the opposite corner of the range.
            var parts = cell1.ToString().Split(':');
            int r1, c1, r2, c2;
            Parse(parts[0], out r1, out c1);
            Parse(parts.Length > 1 ? parts[1] : parts[0], out r2, out c2);
            return new Range(this, r1, c1, r2, c2);
        }

        public void Activate()
        {
            workbook.ActiveSheet = this;
        }

        internal object Cell(int row, int column)
        {
            return row <= Rows.Count && column <= Rows[row - 1].Count ? Rows[row - 1][column - 1] : null;
        }

        private static void Parse(string address, out int row, out int column)
        {
            var match = Regex.Match(address.Replace("$", string.Empty).ToUpperInvariant(), @"^([A-Z]+)(\d+)$");
            column = match.Groups[1].Value.Aggregate(0, (n, ch) => n * 26 + (ch - 'A' + 1));
            row = int.Parse(match.Groups[2].Value);
        }
    }
}
