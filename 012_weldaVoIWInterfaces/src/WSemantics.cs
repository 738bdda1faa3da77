using System;
using System.Diagnostics.CodeAnalysis;

namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// Browser health checking status level.
    /// </summary>
    public enum EBrowserHealthCheckingLevel
    {
        /// <summary>
        /// This container does not support health checking
        /// </summary>
        None = 0,

        /// <summary>
        /// This container desktop browsers only (File Picker, Html Dialog, etc.)
        /// </summary>
        Desktop = 1,

        /// <summary>
        /// This container supports all browser (File Picker, Html Dialog, IwComposite Addin, etc.)
        /// </summary>
        Web = 2,
    }

    /// <summary>
    /// Browsers that can be preloaded.
    /// </summary>
    [Flags]
    public enum EBrowserPreloaderTypes
    {
        /// <summary>
        /// No browser is preloaded.
        /// </summary>
        None = 0,

        /// <summary>
        /// The File Picker browser.
        /// </summary>
        FilePicker = 1,

        /// <summary>
        /// The Work Pane browser.
        /// </summary>
        WorkPane = 2,

        /// <summary>
        /// All browsers.
        /// </summary>
        All = 3,
    }

    /// <summary>
    /// Enum defines different business object types used in Filesystem multiprocess architecture
    /// </summary>
    public enum EFS_BUSINESSOBJECT
    {
        /// <summary>
        /// Value to signal the business object type MAILBOXSYNC_BACKLOG, mailbox sync back log is being done
        /// </summary>
        MAILBOXSYNC_BACKLOG,

        /// <summary>
        /// /Value to signalthe business object type MAILBOXSYNC_CATCHUP, mailbox sync back log is done mailbox catchup is being done
        /// </summary>
        MAILBOXSYNC_CATCHUP,    
    }

    /// <summary>
    /// Server availability status (as known to the container).
    /// </summary>
    public enum EServerConnectivity
    {
        /// <summary>
        /// Server status is unknown. This could be because our methods of discovery have failed to gather any information on this server, or the server is freshly added to the site.
        /// </summary>
        Unknown,
        /// <summary>
        /// Server is detected as reachable
        /// </summary>
        Reachable,
        /// <summary>
        /// Server is detected as NOT reachable.
        /// </summary>
        NotReachable,
        /// <summary>
        /// Server is detected as NOT reachable, and never has been. This is a special cse of the NotReachable status, and indicates the server hasn't gone down, but rather the client may be unable to communicate with it because of the land hosting the server restricting communication.
        /// </summary>
        NotYetReachable,
        /// <summary>
        /// External probing agent has informed us that the server is positively down.
        /// </summary>
        ServerDown,
    }

    /// <summary>
    /// Diffrent methods of server availability probing.
    /// </summary>
    public enum EServerProbeMethod
    {
        /// <summary>
        /// Probe method is ignored, and system based on principle of least surprise.
        /// </summary>
        Auto,
        /// <summary>
        /// Make an http call and expect a reply.
        /// </summary>
        Http,
        /// <summary>
        /// Make a connection call and look for a response.
        /// </summary>
        Tcp,
        /// <summary>
        /// Get status from an independent third party agent. WeldaVo_WorkAddin.dll does not implement nor supply any http probes.
        /// </summary>
        External
    }

    /// <summary>
    /// Defines needed automation inspector capability for a given browser extension.  This is used when trying to supply
    /// automagical UI, without extension code implementing this interface..
    /// </summary>
    public enum EnumAutomationInspectorCapability
    {
        /// <summary>
        /// Capability not known or not defined for this browser
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Taskpane receiving IWCommands to execute
        /// </summary>
        TaskPaneActions = 1,

        /// <summary>
        /// Taskpaen recieving actions from a form origin IWCommand.
        /// </summary>
        FormActions = 2,
            
        /// <summary>
        /// Browser can receive and display HTML. This may not make sense on some respolicatons, and might be superceeded by later implmenetation.
        /// </summary>
        HtmlContent = 3,

        /// <summary>
        /// Browser can support linking ans storing type information for streams.
        /// As autoamgicUI supplier we need to be able to point a URL to a stream delivered by external implementation, 
        /// using it as a way to get the context our implemenation needs.
        /// </summary>
        OleLinkSources = 4,

        /// <summary>
        /// Browser associated with the taskpane surrendered last action performed on this taskpane
        /// </summary>
        TaskPaneLastAction = 5
    }
}
