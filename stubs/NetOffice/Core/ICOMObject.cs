// Stand-in for the NetOffice Office wrapper: the common interface of every wrapped object.
using System;

namespace NetOffice
{
    public partial interface ICOMObject : IDisposable
    {
        object UnderlyingObject { get; }
        ICOMObject ParentObject { get; }
    }
}
