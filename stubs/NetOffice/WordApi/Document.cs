// Stand-in for the NetOffice Office wrapper (NetOffice.WordApi.Document); its members are on _Document.
using System;

namespace NetOffice.WordApi
{
    public partial class Document : _Document
    {
        public Document() { }

        public Document(NetOffice.ICOMObject parentObject, object comProxy) : base(parentObject, comProxy) { }
    }
}
