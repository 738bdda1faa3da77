// Stand-in for the NetOffice Office wrapper (NetOffice.OutlookApi._NameSpace); Outlook is the host program, state is kept in memory.
using System.IO;

namespace NetOffice.OutlookApi
{
    public partial class _NameSpace : NetOffice.COMObject
    {
        public _NameSpace() { }

        public _NameSpace(NetOffice.ICOMObject parentObject, object comProxy) : base(parentObject, comProxy) { }

        /// <summary>Opens a message file (.msg, .oft, .ics in the stand-in's message file format) as an item.</summary>
        public object OpenSharedItem(string path)
        {
            if (!File.Exists(path))
                throw new System.Runtime.InteropServices.COMException("Cannot open the file " + path + ".");
            return MessageFile.Read(path);
        }

        public object OpenSharedFolder(string path, object name = null, object downloadAttachments = null, object useTTL = null)
        {
            throw new System.Runtime.InteropServices.COMException("Cannot open the folder " + path + ".");
        }
    }
}
