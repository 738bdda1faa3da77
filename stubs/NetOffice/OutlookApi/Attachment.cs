// Stand-in for the NetOffice Office wrapper (NetOffice.OutlookApi.Attachment); Outlook is the host program, state is kept in memory.
using System.IO;

namespace NetOffice.OutlookApi
{
    public partial class Attachment : NetOffice.COMObject
    {
        internal Attachment(object parent, string fileName, byte[] content, bool embedded)
        {
            Parent = parent;
            FileName = fileName;
            Content = content;
            PropertyAccessor = new PropertyAccessor(embedded);
        }

        public object Parent { get; private set; }

        public string FileName { get; private set; }

        public string DisplayName { get { return FileName; } }

        internal byte[] Content { get; private set; }

        public PropertyAccessor PropertyAccessor { get; private set; }

        public void SaveAsFile(string path)
        {
            File.WriteAllBytes(path, Content);
        }
    }
}
