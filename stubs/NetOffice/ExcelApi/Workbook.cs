// Stand-in for the NetOffice Office wrapper (NetOffice.ExcelApi.Workbook); its members are on _Workbook.
using System;

namespace NetOffice.ExcelApi
{
    public partial class Workbook : _Workbook
    {
        public Workbook() { }

        public Workbook(NetOffice.ICOMObject parentObject, object comProxy) : base(parentObject, comProxy) { }
    }
}
