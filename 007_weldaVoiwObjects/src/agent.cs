using weldaVo.IWInterfaces;
using weldaVo.Utilities;
using weldaVo.Work;
using weldaVo.Work.RestServices;
using System;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Json;

using Com.weldaVo.Common;
using Newtonsoft.Json;

namespace weldaVo.iwObjects
{
    #region Public Enumerations
    /// <summary>
    /// WAgentServiceIntervalType is an enumeration defining the various background services in Work agent and their associated intervals.
    /// </summary>
    public enum WAgentServiceIntervalType
    {
        /// <summary>
        /// Purge the recent folder change events.
        /// Default interval = 30 min.
        /// </summary>
        PurgeRecentFolder = 0,

        /// <summary>
        /// Scans for the offline files and update the folder listings.
        /// Default normal interval = 3600 seconds = 1 hour.
        /// </summary>
        ScanOfflineFiles,

        /// <summary>
        /// Scans the offline files frequently (in case of quick sync).
        /// Default interval for scan - 10 seconds.
        /// </summary>
        ScanOfflineFilesQuick,

        /// <summary>
        /// Monitors non-integrated files that are being modified.
        /// Default interval = 3600 seconds = 1 hour.
        /// </summary>
        MonitorNonIntegrated,

        /// <summary>
        /// Monitors non-integrated files that are being modified quickly (in case of quick sync).
        /// Default interval = 10 seconds.
        /// </summary>
        MonitorNonIntegratedQuick,

        /// <summary>
        /// Monitors non-integrated files that are being modified more quickly. Used when files are locked 
        /// so that both durations are relevant for Azure Back End
        /// </summary>
        MonitorNonIntegratedLockedFile,

        /// <summary>
        /// Downloads the new configuration (Enterprise mode, workspace settings, etc)
        /// </summary>
        DownloadConfigs,

        /// <summary>
        /// Checks if the updates are available.
        /// Default interval = 1 hour.
        /// </summary>
        CheckUpdates,

        /// <summary>
        /// Checks if the updates are available at warm start up.
        /// Default interval = 5 min
        /// </summary>
        CheckUpdatesOnStart,

        /// <summary>
        /// Run Library Build programs to check if the environment tamperd with
        /// </summary>
        LibBuilderOnStart,

        /// <summary>
        /// Run periodic check to see if build needs to run
        /// </summary>
        LibBuilderUpdate,

        /// <summary>
        /// Pause check on library if we know it just ran at startup  
        /// </summary>
        LibBuilderPause,

        /// <summary>
        /// Run periodic check to see if we find problem with drive processes
        /// </summary>
        AgentSelfDiag,

        /// <summary>
        /// Download cached files
        /// </summary>
        CacheFilesDownload,

        /// <summary>
        /// Purge all EmmTempFiles from %ProgramData%\weldaVo\Work\EmmTempFiles
        /// </summary>
        PurgeEmmTempFiles
    };

    /// <summary>
    /// WIPCActivityType is an enumeration defining the various types of  IPC activities from Work Desktop.
    /// </summary>
    public enum WIPCActivityType
    {
        /// <summary>
        /// Unknown. Not yet supported.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Agent should checkin the offline file to DMS.
        /// </summary>
        Checkin = 1,

        /// <summary>
        /// Agent should checkout the offline file to DMS.
        /// </summary>
        Checkout = 2,

        /// <summary>
        /// Agent should download the file from DMS.
        /// </summary>
        Download = 3,

        /// <summary>
        /// Agent should record the print time during print.
        /// </summary>
        Print = 4,

        /// <summary>
        /// Agent should record the notification time after finding update is available.
        /// </summary>
        UpdateAvailable = 5,

        /// <summary>
        /// Agent should record the notification time after automatic downloading of updates is initiated.
        /// </summary>
        UpdateDownloaded = 6,

        /// <summary>
        /// Agent should record the notification time after manual installation of updates is initiated.
        /// </summary>
        UpdateInstalled = 7,

        /// <summary>
        /// Agent should record the notification time after manual installation of updates is completed. success or failure
        /// </summary>
        UnattendedUpdateInstalled = 16,

        /// <summary>
        /// Agent should unlock the file
        /// </summary>
        Unlock = 8,

        /// <summary>
        /// Agent should create an offline listing
        /// </summary>
        OfflineListing = 9,

        /// <summary>
        /// Agent should trigger CheckUpdate on WPN RefreshData event
        /// </summary>
        UpdateChecked = 10,

        /// <summary>
        /// Agent should display user option prompts from WPN RefreshData event
        /// </summary>
        Prompt = 11,

        /// <summary>
        /// Agent should handle app restart and other actions to be performed post restart
        /// </summary>
        Restart = 12,

        /// <summary>
        /// Agent should handle web download request
        /// </summary>
        Webdownload = 13,

        /// <summary>
        /// Agent should ask drive to resume monitor
        /// </summary>
        ResumeMonitor = 14,

        /// <summary>
        /// Agent should handle Sync request from Work Portal
        /// </summary>
        Sync = 15,

        /// <summary>
        /// Agent should complete AUI after installing update
        /// </summary>
        InstallingUpdate = 17
    };

    /// <summary>
    /// Values are explicit, so existing numbers must not change when members are added.
    /// </summary>
    public enum EventType
    {
        /// <summary>
        /// Event that records restart of Work Agent (can be graceful or else). Do not disctinguish.
        /// </summary>
        WorkAgentRestart = 0,

        /// <summary>
        /// Event that records the shutdown of a protected application, as recieved by the SDK
        /// </summary>
        ApplicationShutdown = 1,
    }
    #endregion

    #region Public Interfaces
    /// <summary>
    /// IMProgressForm is an interface that specifies the methods and properties that an implementation of a progress form should support.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute(Common.IIDOfIMProgressForm)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface IMProgressForm
    {
        #region Interface - Methods and Properties

        /// <summary>
        /// Gets or sets the Message to be displayed in the body of the progress form.
        /// </summary>		
        [System.Runtime.InteropServices.DispId(0)]
        string Message { get; set; }


        /// <summary>
        /// Displays the Progress form (Modal).
        /// Post this call, the form will close either when the main form is loaded or when Terminate() is called.
        /// </summary>
        /// <returns>The dialog result.</returns>
        [System.Runtime.InteropServices.DispId(1)]
        System.Windows.Forms.DialogResult ShowDialog();

        /// <summary>
        /// Closes the form.
        /// </summary>
        void Terminate();

        /// <summary>
        /// Contains the timeperiod in milliseconds that should pass before a terminal signal closes this window.
        /// </summary>
        int MinOnScreenTime
        {
            // Write-only, so implementations receive the minimum display time but callers cannot
            // read it back.
            set;
        }

        #endregion
    }

    // An interface for downloading settings files
    public interface IWSettingsFileDownloader
    {
        /// <summary>
        /// Download a config file to a staging folder.  This will put all the configuration files 
        /// in the staged folder.  Callers of this routine will need to 'unstage' the file from the 
	    /// staging directory before they can use it.
	    /// on success configuration files are put in the staging folder and the old files are removed from the configuration folder
	    /// on error configuration files remain in the staging folder and the old files are put back
        /// </summary>
        /// <param name="stagingFolderPath">the full path to the configuration files.  
        ///   This file is a zip archive.  When unzipped, the zip archive will contain folders that
        ///   represent users, datasources, etc.  The configuration files for these objects will be 
        ///   within those folders
        /// </param>
        void DownloadSettingFile(string stagingFolderPath);

        /// <summary>
        /// returns the full filename to a configuration file for configuration files
        /// that require only a single file
        /// </summary>
        String ConfigurationFullName
        { get; }


    }
    #endregion

    public static class LogMessages
    {
        /// <summary>
        /// Format string whose {0} is the configuration file name.
        /// </summary>
        public const String CONFIG_NOT_UNSTAGED = "The configuration file {0} could not be properly unstaged " +
                                                  "from the download directory and/or prepared for use.";
    } 

    #region interface Application Metrics

    /// <summary>
    /// Members are implicitly numbered from 0 and act as indexes into the processWorkflowTimes key,
    /// so new entries must go at the end.
    /// </summary>
    public enum PerformanceMetric
    {
        /// <summary>
        /// Index of application start up metric in processWorkflowTimes registry key
        /// </summary>
        ApplicationStartupTime,

        /// <summary>
        /// Index of open file metric in processWorkflowTimes registry key
        /// </summary>
        FileOpenTime,

        /// <summary>
        /// Index of save file metric in processWorkflowTimes registry key
        /// </summary>
        FileSaveTime,

        /// <summary>
        /// Index of plugin load time metric in processWorkflowTimes registry key
        /// </summary>
        PluginLoadTime,
        WorkPaneLoadTime,
        MBS,
    }

    #endregion

    #region interface - recieve snapshots
    /// <summary>
    /// Values are explicit. Unknown (0) is the default for an unset field.
    /// </summary>
    public enum EAutomationSnapshotType
    {
        Unknown = 0,
        Control = 1,
        PictureBox = 2,
        CheckBox = 3,
        ListBox = 4,
    }
    #endregion

}

namespace weldaVo.iwObjects
{
    /// <summary>
    /// Members are implicitly numbered, so reordering them changes any stored or compared numeric
    /// values.
    /// </summary>
    public enum mapViewsType
    {
        Document, EMail, Folder, Workspace, Custom, WorkspaceShortcut, DocumentShortcut, Default
    }

    public enum WConfigurationManifestEntryTypes
    {
        Delete,
    }
}
