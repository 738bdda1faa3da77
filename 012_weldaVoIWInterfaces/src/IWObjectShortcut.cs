# pragma warning disable 1591

namespace weldaVo.IWInterfaces
{
    //============================================================================
    /// <summary>
    /// This interface defines the shortcut object that may be a folder or a
    /// document. The reason that this interface can handle shortcuts for
    /// folders and documents is becaue we haven't retrieve the target data from
    /// the backend for all shortcuts. All we have is the ShortcutType.
    /// If we are looking for a Pure Folder object or a document object, we can
    /// cast this IWObjectShortcut interface to the specific it represents.
    /// It targets shortcut type folder, we can query to get it IWFolderShortcut
    /// interface. This problem, yet to find a typical solution needs to be
    /// rectifyed in the future release. 
    /// IM8 Status: AD
    /// </summary>
    //============================================================================
    public interface IWObjectShortcut
    {
        /// <summary>
        /// Database of the shortcut's target, which may differ from the shortcut's own.
        /// </summary>
        string TargetDatabase
        {
            get;
            set;
        }

        string TargetID
        {
            get;
            // Id of the target; TargetWStype tells whether to cast to IWFolderShortcut or a
            // document type.
            set;
        }

        WSTypes TargetWStype
        {
            get;
            // Target type, known before the target itself is loaded.
            set;
        }
    }
}
