// Stand-in for the NetOffice Office wrapper (NetOffice.ExcelApi.Range); Office is the host program, state is kept in memory.
namespace NetOffice.ExcelApi
{
    /// <summary>A block of cells of a sheet, rows and columns 1-based and inclusive.</summary>
    public partial class Range : NetOffice.COMObject
    {
        private readonly int row1, column1, row2, column2;

        internal Range(Worksheet worksheet, int row1, int column1, int row2, int column2)
        {
            Worksheet = worksheet;
            this.row1 = row1;
            this.column1 = column1;
            this.row2 = row2;
            this.column2 = column2;
        }

        public Worksheet Worksheet { get; private set; }

        /// <summary>The cell values as a 1-based two-dimensional array.</summary>
        public object Value2
        {
            get
            {
                int rows = System.Math.Max(0, row2 - row1 + 1), columns = System.Math.Max(0, column2 - column1 + 1);
                var values = (object[,])System.Array.CreateInstance(typeof(object), new[] { rows, columns }, new[] { 1, 1 });
                for (int r = 1; r <= rows; r++)
                    for (int c = 1; c <= columns; c++)
                        values[r, c] = Worksheet.Cell(row1 + r - 1, column1 + c - 1);
                return values;
            }
        }

        public void Select()
        {
            Worksheet.Activate();
            ((_Application)Worksheet.Parent.Application).Selection = this;
        }
    }
}
