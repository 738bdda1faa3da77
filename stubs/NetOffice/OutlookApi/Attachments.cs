// Stand-in for the NetOffice Office wrapper (NetOffice.OutlookApi.Attachments); Outlook is the host program, state is kept in memory.
using System.IO;

namespace NetOffice.OutlookApi
{
    public partial class Attachments : NetOffice.ComCollection<Attachment>
    {
        private readonly object parent;

        internal Attachments(object parent)
        {
            this.parent = parent;
        }

        /// <summary>Attaches a copy of a file.</summary>
        public Attachment Add(object source, object type = null, object position = null, object displayName = null)
        {
            string path = source.ToString();
            var attachment = new Attachment(parent, Path.GetFileName(path), File.ReadAllBytes(path), false);
            Items.Add(attachment);
            return attachment;
        }

        /// <summary>Attaches content under a file name; an embedded one is an inline picture of the body.</summary>
        public Attachment Add(string fileName, byte[] content, bool embedded)
        {
            var attachment = new Attachment(parent, fileName, content, embedded);
            Items.Add(attachment);
            return attachment;
        }
    }
}
