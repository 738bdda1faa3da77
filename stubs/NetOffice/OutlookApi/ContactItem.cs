// Stand-in for the NetOffice Office wrapper (NetOffice.OutlookApi.ContactItem); Outlook is the host program, state is kept in memory.
using System.IO;
using NetOffice.OutlookApi.Enums;

namespace NetOffice.OutlookApi
{
    public partial class ContactItem : NetOffice.COMObject
    {
        public string FullName { get; set; }

        public string Email1Address { get; set; }

        /// <summary>Writes a vCard.</summary>
        public void SaveAs(string path, OlSaveAsType type)
        {
            File.WriteAllText(path, "BEGIN:VCARD\r\nVERSION:3.0\r\nFN:" + FullName + "\r\nEMAIL:" + Email1Address + "\r\nEND:VCARD\r\n");
        }
    }
}
