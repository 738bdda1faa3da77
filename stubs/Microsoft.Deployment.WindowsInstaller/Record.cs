// Stand-in for a Windows Installer record: a format string and numbered fields.
using System.Linq;

namespace Microsoft.Deployment.WindowsInstaller
{
    public class Record
    {
        private object[] m_fields;

        public Record() : this(0)
        {
        }

        public Record(int fieldCount)
        {
            m_fields = new object[fieldCount + 1];
        }

        public string FormatString { get; set; }

        public int FieldCount => m_fields.Length - 1;

        public object this[int field]
        {
            get { return m_fields[field]; }
            set { m_fields[field] = value; }
        }

        public override string ToString()
        {
            return FormatString ?? string.Join(", ", m_fields.Skip(1).Select(f => f?.ToString() ?? ""));
        }
    }
}
