namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// Checks that decide how a local document is saved to the server; results feed
    /// CommandExecuteStatus.
    /// </summary>
    public interface ISaveFileCheck
    {
        IWDocument LocalDocument { get; set; }
        IWDocument ServerDocument { get; set; }
        /// <summary>
        /// Disposition and lock option are inputs the checks use to pick a save path.
        /// </summary>
        IWEnumSaveDisposition SaveDisposition { get; set; }
        IWEnumFileLockOption LockOption { get; set; }

        /// <summary>
        /// Read-only outcome of the last check run.
        /// </summary>
        IWCommandExecuteStatus CommandExecuteStatus { get; }

        // If it's null, check if LocalDocument exists in file system
        bool? LocalFileModified { get; set; }  

        // Don't show file/unit dialogs if it's set to False
        bool UIVisible { get; set; }  
    }

    /// <summary>
    /// Check for saving that also releases the document lock.
    /// </summary>
    public interface ISaveUnlockDocCheck : ISaveFileCheck
    {
        bool CanUnlockDocument();
    }

    /// <summary>
    /// Check for overwriting the original server document instead of creating a version.
    /// </summary>
    public interface ISaveReplaceOriginalCheck : ISaveFileCheck
    {
        /// <summary>
        /// Latest server version, compared against LocalDocument to decide skip or replace.
        /// </summary>
        IWDocument ServerLatestVer { get; set; }
        
        // server doc is latest (not checked out), and local file doesn't exist or local & server doc are identical
        bool CanSkipSave();
        
        // local file exists, server doc is latest version (not checkout)
        bool CanReplaceOriginal();
    }

    /// <summary>
    /// Check for saving as a new document.
    /// </summary>
    public interface ISaveNewDocCheck : ISaveFileCheck
    {
        bool ShowSaveAsDialog { get; set; }
        
        // if both buttons visible, UI put "save as new version" for com doc,
        bool ShowBothVernNewDocButtons { get; }

        bool CanSaveAsNewDoc();
    }

    /// <summary>
    /// Check for saving as a new version of ServerDocument.
    /// </summary>
    public interface ISaveNewVersionCheck : ISaveFileCheck
    {
        IWWeldaVoServer Server {set; get; }
        IWEnumAttemptFileOperation FileOperation {set; get;}
        IWMailFileProperties MailFileProperties { get; set; }
        /// <summary>
        /// Comment entered by the user, available only after the check ran with UI.
        /// </summary>
        string NewVersionComment { get; }
        IWDocument ServerLatestVer { get; set; }

        /// <summary>
        /// Context items are optional; null means no selection context is available.
        /// </summary>
        bool CanSaveAsNewVersion(IWContextItems contextItems = null);
    }
}
