using System;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// A document of the Drive client: its local paths and sync state beside the server profile.
    /// </summary>
    [ComVisible(true)]
    public interface IWDriveDocument
    {
        IWDocument DocumentProfile { get; }
        string ServerUrl { get; }
        string[] Paths { get; }
        string Name { get; }
        long Size { get; }
        string Hash { get; }
        DateTime CreatedDate { get; }
        DateTime ModifiedDate { get; }
        bool Updated { get; }
        bool ServerUpdated { get; }
        bool InUse { get; }
        bool CheckedOutLocally { get; }
        bool Downloaded { get; }
        bool TakeOffline();
        bool SetAsWorkOleLinkDocument();
        bool SetAsNormalDocument();
    }
}
