using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;

namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// Event arguments for server instance changed event.
    /// </summary>
    public class RefreshServerInstanceEventArgs : EventArgs
    {
        /// <summary>
        /// Input server.
        /// </summary>
        public IWWeldaVoServer In { get; set; }

        /// <summary>
        /// Output server.
        /// </summary>
        public IWWeldaVoServer Out { get; set; }
    }

    /// <summary>
    /// Event arguments for Properties selection changed event
    /// </summary>
    public class WPropertiesSelectionChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor of Properties selection changed event argument
        /// </summary>
        /// <param name="attrID">Profile attribute ID</param>
        public WPropertiesSelectionChangedEventArgs(WSProfileAttributeID attrID)
        {
            // The attribute is fixed at construction and has a private setter, so handlers cannot
            // change which attribute the event reports.
            AttributeID = attrID;
        }
        /// <summary>
        /// Profile attribute ID for the new selected profile attribute
        /// </summary>
        public WSProfileAttributeID AttributeID { get; private set; }
    }

    /// <summary>
    /// Event arguments for Properties table sorting event
    /// </summary>
    public class WPropertySortingEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor of Properties sort event argument
        /// </summary>
        /// <param name="attrID"> Profile attribute ID</param>
        /// <param name="order"> Properties panel table sort order</param>
        public WPropertySortingEventArgs(WSProfileAttributeID attrID, System.Windows.Forms.SortOrder order)
        {
            // Both values are fixed here and have private setters, so every handler sees the same
            // column and order.
            AttributeID = attrID;
            SortOrder = order;
        }

        /// <summary>
        /// Profile attribute ID for the column clicked to sort the properties table.
        /// </summary>
        public WSProfileAttributeID AttributeID { get; private set; }

        /// <summary>
        /// Sorting order accepted by properties panel.
        /// </summary>
        public System.Windows.Forms.SortOrder SortOrder { get; private set; }
    }

    /// <summary>
    /// UIAddin Web configuration tool bar settings
    /// </summary>
    public class WebSettingsToolBar
    {
    }

    /// <summary>
    /// UIAddin Web configuration node settings
    /// </summary>
    public class WebSettingsNodes
    {
    }

    /// <summary>
    /// UIAddin Web configuration menu settings.
    /// </summary>
    public class WebSettingsMenus
    {
    }

    /// <summary>
    /// Web feature settings.
    /// </summary>
    public class WebSettingsFeatures
    {
    }

    /// <summary>
    /// UI Addin Web configuration detail panel settings
    /// </summary>
    public class WebSettingsDetailsPanel
    {
    }

    /// <summary>
    /// UI Addin web configuration access settings.
    /// </summary>
    public class WebSettingsAccess
    {
    }

    /// <summary>
    /// UI Addin web configuration filter settings.
    /// </summary>
    public class WebSetttingsFilters
    {
        public WebSetttingsFilters()
        {
            // Every filter list starts empty rather than null, so callers can add to or enumerate
            // any list without a null check unless a setter later assigns null.
            DocumentFilters = new System.Collections.Generic.List<ConfiguredFilter>();
            WorkSpaceFilters = new System.Collections.Generic.List<ConfiguredFilter>();
            MatterFilters = new System.Collections.Generic.List<ConfiguredFilter>();
            SourceFilters = new System.Collections.Generic.List<ConfiguredFilter>();
            EmailFilters = new System.Collections.Generic.List<ConfiguredFilter>();
            FolderFilters = new System.Collections.Generic.List<ConfiguredFilter>();
        }

        public System.Collections.Generic.List<ConfiguredFilter> DocumentFilters { get; set; }

        public System.Collections.Generic.List<ConfiguredFilter> FolderFilters { get; set; }

        public System.Collections.Generic.List<ConfiguredFilter> WorkSpaceFilters { get; set; }

        public System.Collections.Generic.List<ConfiguredFilter> MatterFilters { get; set; }

        public System.Collections.Generic.List<ConfiguredFilter> SourceFilters { get; set; }

        public System.Collections.Generic.List<ConfiguredFilter> EmailFilters { get; set; }
    }

    /// <summary>
    /// Defines a custom filter the UIAddin Web UI window should be able to support
    /// </summary>
    public class ConfiguredFilter
    {
        /// <summary>
        /// Both view lists start empty, so a filter with no configured views enumerates as zero
        /// items rather than failing.
        /// </summary>
        public ConfiguredFilter()
        {
            BrowseView = new System.Collections.Generic.List<string>();
            RecentView = new System.Collections.Generic.List<string>();
        }

        /// <summary>
        /// Defines the filter data source. 
        /// </summary>
        public string DataBase { get; set; }

        /// <summary>
        /// This is the default filter displayed when the UI is refreshed at startup.
        /// </summary>
        public System.Collections.Generic.List<string> BrowseView { get; set; }

        /// <summary>
        /// Additional filter that the UIAddin Web UIWindow supports at run time.
        /// </summary>
        public System.Collections.Generic.List<string> RecentView { get; set; }
    }

    /// <summary>
    /// Provides data for the WSColumMouseClick event. Sortable property enabled the table sorting
    /// </summary>
    public class WSColumnClickEventArgs : ColumnClickEventArgs
    {
        /// <summary>
        /// The sortable property. Client calls the method to enable or disable the sorting.
        /// </summary>
        public bool Sortable { get; set; }

        /// <summary>
        /// Client sets the sorting order accordingly.
        /// </summary>
        public SortOrder SortOrder { get; set; }

        /// <summary>
        /// Constructor of WSColumn event
        /// </summary>
        /// <param name="column">Specifies the columm index.</param>
        public WSColumnClickEventArgs(int column)
            : base (column)
        {
            // Columns are sortable unless a handler clears this flag, so leaving it alone keeps
            // sorting enabled.
            Sortable = true;
        }
    }

    /// <summary>
    /// Event notification argument for server connectivity change
    /// </summary>
    public class WServerConnectivityEventArgs : EventArgs
    {
        /// <summary>
        /// server name or ip address that lost/restored the connectivity to the current session
        /// </summary>
        public string Server { get; set; }
        /// <summary>
        /// indicate whether it's network owner lost the connectivity or restored the connectivity
        /// </summary>
        public EServerConnectivity Status { get; set; }
        /// <summary>
        /// the time of server connectivity status last changed
        /// </summary>
        public DateTime StatusSetTime { get; set; }
    }

    /// <summary>
    /// Event args to be used for client callback to provide Selection information.
    /// </summary>
    /// <seealso cref="weldaVo.IWInterfaces.WCommandCallbackEventArgs" />
    public class WCommandSelectionEventArgs : EventArgs
    {
        /// <summary>
        /// weldaVo work command.
        /// </summary>
        public IWCommand WCommand { get; set; }

        /// <summary>
        /// Command callback status. Values of IWEnumCallbackStatusType are specified in the enumer.
        /// </summary>
        public IWEnumCallbackStatusType CommandCallbackStatus { get; set; }

        /// <summary>
        /// The UI object. 
        /// Set this argument to an appropriate UI object before passing it to the ExecuteFile2 method if the UI is invoking this method.
        /// Set this parameter to <b>null</b> if an Add-in is invoking this method.
        /// </summary>
        public object UI { get; set; }

        /// <summary>
        /// The selected objects
        /// </summary>
        public ArrayList SelectedObjects { get; set; }

        /// <summary>
        /// The selected objects
        /// </summary>
        public IWObjects SelectedWObjects { get; set; }

        /// <summary>
        /// The WCommandCallbackEventArgs constructor.
        /// </summary>
        public WCommandSelectionEventArgs()
        {
        }

        /// <summary>
        /// The WCommandCallbackEventArgs constructor.
        /// </summary>
        public WCommandSelectionEventArgs(IWCommand command, object objUI, ArrayList objSelections, IWEnumCallbackStatusType CallbackStatus)
        {
            // This overload fills only SelectedObjects and leaves SelectedWObjects null; consumers
            // must check which of the two selection forms was supplied.
            WCommand = command;
            UI = objUI;
            SelectedObjects = objSelections;
            CommandCallbackStatus = CallbackStatus;
        }

        /// <summary>
        /// The WCommandCallbackEventArgs constructor.
        /// </summary>
        public WCommandSelectionEventArgs(IWCommand command, object objUI, IWObjects objSelections, IWEnumCallbackStatusType CallbackStatus)
        {
            // This overload fills only SelectedWObjects and leaves SelectedObjects null.
            WCommand = command;
            UI = objUI;
            SelectedWObjects = objSelections;
            CommandCallbackStatus = CallbackStatus;
        }
    }

    /// <summary>
    /// Event arguments to be used for client callback.
    /// </summary>
    /// <seealso cref="weldaVo.IWInterfaces.WCommandCallbackEventArgs" />
    public class WCommandCallbackEventArgs : EventArgs
    {
        /// <summary>
        /// weldaVo work command.
        /// </summary>
        public IWCommand WCommand { get; set; }

        /// <summary>
        /// Command callback status. Values of IWEnumCallbackStatusType are specified in the enumer.
        /// </summary>
        public IWEnumCallbackStatusType CommandCallbackStatus { get; set; }

        /// <summary>
        /// The UI object. 
        /// Set this argument to an appropriate UI object before passing it to the ExecuteFile2 method if the UI is invoking this method.
        /// Set this parameter to <b>null</b> if an Add-in is invoking this method.
        /// </summary>
        public object UI { get; set; }


        /// <summary>
        /// The attribute task command, single command from the task list.
        /// </summary>
        public IWCommand TaskCommand
        {
            get
            {
                // With no task list, or an empty one, the single-command view is null rather than
                // an exception.
                if (null == TaskList || TaskList.Count == 0)
                {
                    return null;
                }

                // Only the first entry is returned; a non-IWCommand entry at index 0 yields null
                // through the as-cast.
                return TaskList[0] as IWCommand;
            }
            set
            {
                // Assigning null is ignored and does not clear the list, so this setter can never
                // remove commands.
                if (value == null)
                {
                    return;
                }

                if (TaskList == null)
                {
                    TaskList = new ArrayList();
                }

                // The setter appends rather than replaces: after setting A then B, the getter
                // still returns A and the list holds both.
                TaskList.Add(value);
            } 
        }

        /// <summary>
        /// List of commands of type IWCommand.
        /// </summary>
        public ArrayList TaskList { get; protected set; }

        /// <summary>
        /// Config file containing the manifest of the tasks.
        /// </summary>
        public string TaskConfigFile { get; set; }

        /// <summary>
        /// Returns the WCommandCallbackEventArgs constructor.
        /// </summary>
        public WCommandCallbackEventArgs()
        {
        }

        /// <summary>
        /// Returns the WCommandCallbackEventArgs constructor.
        /// </summary>
        public WCommandCallbackEventArgs(IWCommand command, object objUI, IWEnumCallbackStatusType CallbackStatus)
        {
            // This overload leaves TaskList null until something is added.
            WCommand = command;
            UI = objUI;
            CommandCallbackStatus = CallbackStatus;

        }

        /// <summary>
        /// Returns the WCommandCallbackEventArgs constructor.
        /// </summary>
        public WCommandCallbackEventArgs(IWCommand command, object objUI, IWEnumCallbackStatusType CallbackStatus, IWCommand cmd)
        {
            WCommand = command;
            UI = objUI;
            CommandCallbackStatus = CallbackStatus;
            // A null command passed here leaves TaskList null, because AddToTaskList ignores null.
            AddToTaskList(cmd);
        }

        
        /// <summary>
        /// Returns the WCommandCallbackEventArgs constructor.
        /// </summary>
        public WCommandCallbackEventArgs(IWCommand command, object objUI, IWEnumCallbackStatusType CallbackStatus, ArrayList cmdArrayList)
        {
            WCommand = command;
            UI = objUI;
            CommandCallbackStatus = CallbackStatus;
            // A null or empty list leaves TaskList null; otherwise its entries are copied into a
            // new list in the same order.
            AddToTaskList(cmdArrayList);
        }


        /// <summary>
        /// Returns the WCommandCallbackEventArgs constructor.
        /// </summary>
        public WCommandCallbackEventArgs(IWCommand command, object objUI, IWEnumCallbackStatusType CallbackStatus, string taskConfigFile)
        {
            WCommand = command;
            UI = objUI;
            CommandCallbackStatus = CallbackStatus;
            // Only the config file is recorded here; TaskList stays null.
            TaskConfigFile = taskConfigFile;  
        }


        /// <summary>
        /// Tagging an IWCommand as a WE done workItem.
        /// </summary>
        /// <param name="wCommand"> The workItem.</param>
        public void AddToTaskList(IWCommand wCommand)
        {
            // Null commands are skipped so the list never holds null entries from this overload.
            if (wCommand == null)
            {
                return;
            }

            // The list is created lazily on the first non-null add, so TaskList stays null until
            // then.
            if (TaskList == null)
            {
                TaskList = new ArrayList();
            }

            TaskList.Add(wCommand);
        }

        /// <summary>
        /// Tagging a list of IWCommand as WE done workItems.
        /// </summary>
        /// <param name="cmdList">The list of the workItems.</param>
        public void AddToTaskList(ArrayList cmdList) 
        {
            // Null or empty input returns before any list is created, so TaskList stays null if
            // nothing was ever added.
            if (cmdList == null || cmdList.Count == 0)
            {
                return;
            }

            if (TaskList == null)
            {
                TaskList = new ArrayList();
            }

            // Entries are appended without type or null checks, so a list holding non-IWCommand
            // items or nulls is taken as is.
            TaskList.AddRange(cmdList);
        }                         
    }

    /// <summary>
    /// Event arguments to be used for client callback.
    /// </summary>
    /// <seealso cref="weldaVo.IWInterfaces.WCommandCallbackEventArgs" />
    public class WCommandExceptionCallbackEventArgs : EventArgs
    {
        /// <summary>
        /// weldaVo work command.
        /// </summary>
        public IWCommand WCommand { get; set; }

        /// <summary>
        /// Command callback status. Values of IWEnumCallbackStatusType are specified in the enumer.
        /// </summary>
        public IWEnumCallbackStatusType CommandCallbackStatus { get; set; }

        /// <summary>
        /// The UI object. 
        /// Set this argument to an appropriate UI object before passing it to the ExecuteFile2 method if the UI is invoking this method.
        /// Set this parameter to <b>null</b> if an Add-in is invoking this method.
        /// </summary>
        public object UI { get; set; }

        /// <summary>
        /// Exception error.
        /// </summary>
        public Exception Error { get; set; }


        /// <summary>
        /// Returns the WCommandCallbackEventArgs constructor.
        /// </summary>
        public WCommandExceptionCallbackEventArgs()
        {
        }

        /// <summary>
        /// Returns the WCommandCallbackEventArgs constructor.
        /// </summary>
        public WCommandExceptionCallbackEventArgs(IWCommand command, Exception e, object objUI, IWEnumCallbackStatusType CallbackStatus)
        {
            // The exception is kept as given; a null exception is stored as null.
            WCommand = command;
            UI = objUI;
            CommandCallbackStatus = CallbackStatus;
            Error = e;
        }       
    }

    /// <summary>
    /// Provides data for the ContextItemBeforeRemove event.
    /// </summary>
    [ComVisible(true)]
    [Guid("34D42F3E-FED1-4548-BE88-E718A56A02FC")]
    [ClassInterface(ClassInterfaceType.None)]
    [ExcludeFromCodeCoverage]
    public class ContextItemBeforeRemoveCallback : EventArgs
    {
        private string g_name;
        private object g_objValue;
        private IWEnumRemoveContextItemReason g_reason;
        /// <summary>
        /// Removal goes ahead unless a handler sets this to true.
        /// </summary>
        private bool g_cancel = false;

        /// <summary>
        /// Creates a new instance of ContextItemBeforeRemoveCallback.
        /// </summary>
        /// <param name="name">The unique string name of the item to be removed.</param>
        /// <param name="value">The value of the item to be removed.</param>
        /// <param name="reason">The reason why the item is being removed.</param>
        public ContextItemBeforeRemoveCallback(string name, object value, IWEnumRemoveContextItemReason reason)
        {
            // Name, value and reason have getters only, so handlers can read them but cannot alter
            // what is being removed.
            g_name = name;
            g_objValue = value;
            g_reason = reason;
        }

        /// <summary>
        /// Unique descriptive name of the Context Item.
        /// </summary>
        public string Name
        {
            get { return g_name; }
        }

        /// <summary>
        /// The value of the context item.
        /// </summary>
        public object Value
        {
            get { return g_objValue; }
        }

        /// <summary>
        /// The reason why the item is being removed.
        /// </summary>
        public IWEnumRemoveContextItemReason Reason
        {
            get { return g_reason; }
        }

        /// <summary>
        /// Allows the callback to cancel the removal of the item.
        /// </summary>
        public bool Cancel
        {
            get { return g_cancel; }
            // Any handler can set or clear this, so with several subscribers the last one to write
            // it decides.
            set { g_cancel = value; }
        }
    }

    /// <summary>
    /// Represents the method that will handle the ContextItemBeforeRemove event
    /// </summary>
    [ComVisible(true)]
    public delegate void ContextItemBeforeRemoveCallbackHandler(object sender, ContextItemBeforeRemoveCallback e);

    /// <summary>
    /// Provides data for the ContextItemRemoved event.
    /// </summary>
    [ComVisible(true)]
    [Guid("FF85627C-C7A8-4416-8401-39FB4A0F6000")]
    [ClassInterface(ClassInterfaceType.None)]
    [ExcludeFromCodeCoverage]
    public class ContextItemRemovedCallback : EventArgs
    {
        /// <summary>
        /// Unlike the before-remove data, this carries no cancel flag, because the item is already
        /// gone.
        /// </summary>
        private string g_name;
        private object g_objValue;
        private IWEnumRemoveContextItemReason g_reason;
       
        /// <summary>
        /// Creates a new instance of ContextItemRemovedCallback.
        /// </summary>
        /// <param name="name">The unique string name of the item that was removed.</param>
        /// <param name="value">The value of the item that was removed.</param>
        /// <param name="reason">The reason why the item was removed.</param>
        public ContextItemRemovedCallback(string name, object value, IWEnumRemoveContextItemReason reason)
        {
            // All three values are fixed at construction and exposed read-only.
            this.g_name = name;
            this.g_objValue = value;
            this.g_reason = reason;
        }

        /// <summary>
        /// Unique descriptive name of the Context Item.
        /// </summary>
        public string Name
        {
            get { return g_name; }
        }

        /// <summary>
        /// The value of the context item.
        /// </summary>
        public object Value
        {
            get { return g_objValue; }
        }

        /// <summary>
        /// The reason why the item was removed.
        /// </summary>
        public IWEnumRemoveContextItemReason Reason
        {
            get { return g_reason; }
        }
    }

    /// <summary>
    /// Represents the method that will handle the ContextItemRemovedCallback event
    /// </summary>
    [ComVisible(true)]
    public delegate void ContextItemRemovedCallbackHandler(object sender, ContextItemRemovedCallback e);

    /// <summary>
    /// Event arguments for synchronizing an offline document.
    /// </summary>
    public class SyncOfflineEventArgs : EventArgs
    {
        /// <summary>
        /// The offline copy of the document.
        /// </summary>
        public IWDocument OfflineDocument { get; set; }

        /// <summary>
        /// The original document the offline copy belongs to.
        /// </summary>
        public IWDocument OriginalDocument { get; set; }

        /// <summary>
        /// Whether the event has been handled.
        /// </summary>
        public bool Handled { get; set; }
    }

    /// <summary>
    /// Provides data for the ContextItemNames. OBSOLETED but kept for backwards compatibility reason.
    /// </summary>
    [ComVisible(true)]
    [Guid("18BDEC5B-F05F-4BFC-B279-0F027579F583")]
    public static class ContextItemNames
    {
        /// <summary>
        /// Context item for Unit Test
        /// </summary>
        public const String g_No_UI_TEST = "weldaVo.UnitTest";

        /// <summary>
        /// Get available servers.  Context item's value is an IWWeldaVoServers interface to the server list.
        /// </summary>
        public const String g_Connect_AvailableServers = "weldaVo.AvailableServers";

        /// <summary>
        /// Get preferred server from the server manager. Context item's value is an IWWeldaVoServer interface to the preferred server.
        /// </summary>
        public const String g_Connect_Selected_PreferredServer = "weldaVo.Selected.PreferredServer";
        
        /// <summary>
        /// Gets the selected server. Context item's value is an IWWeldaVoServer interface to the selected server.
        /// </summary>
        public const String g_Connect_DocServer = "weldaVo.DocServer";

        /// <summary>
        /// Whether to auto logon. Context item's value is a boolean value indicating auto logon.
        /// </summary>
        public const String g_Connect_AutoLogin = "weldaVo.AutoLogin";

        /// <summary>
        /// IWWeldaVoServer. The selected server is the weldaVo Server that the user has selected to use.
        /// </summary>
        public const String g_Connect_Selected_Server = "weldaVo.Selected.Server";

        /// <summary>
        /// Get the selected server name. Context item's value is a String specifying the selected server name.
        /// </summary>
        public const String g_Connect_Selected_ServerName = "weldaVo.Selected.ServerName";

        /// <summary>
        /// Get the user ID on the selected server. Context item's value is a String specifying the user ID on the selected server.
        /// </summary>	
        public const String g_Connect_Selected_ID = "weldaVo.Selected.ID";
        /// <summary>
        /// whether the client is checking for whether server is reachable or not
        /// Context item's value is Bool specifying whether the client instructs the callback
        /// (Document Server, Add-in) to check whether the server is reachble or not.
        /// </summary>
        public const String g_Connect_Check_IsServerReachable = "weldaVo.Check.IsServerReachable";
        /// <summary>
        /// Server reachable indicates Document Server knows the server is reachable or not
        /// Context item's value is Bool specifying whether the Document Server or add-in knows that the 
        /// server is reachable or not.
        /// </summary>
        public const String g_Connect_IsServerReachable = "weldaVo.IsServerReachable";
        /// <summary>
        /// Instruction for the callback (Context Item callback or Add-in callback) to retry the login operation because
        /// the client does not know whether the server is reachable or not and they client thinks it's worth trying.
        ///  Context item's value is Bool specifying whether the client wants the call back(Document Server or Add-in) to 
        ///  retry the operation.
        /// </summary>
        public const String g_Connect_RetryLogin = "weldaVo.RetryLogin";

        /// <summary>
        /// Context item's value is an IWWeldaVoServer interface representing the failed server.
        /// When logging on, if an WeldaVo Work addin found the resurrect server is not really up and running, 
        /// it will mark the information in this context item so that if the user chooses not to override 
        /// and choose to resurrect, this information can be used to logoff.
        /// </summary>
        public const String g_Connect_Failed_Server = "weldaVo.Failed.Server";

        /// <summary>
        /// Context item's value is a Boolean indicating whether the UI can be refreshed.
        /// </summary>
        public const String g_Connect_Can_Refresh_UI = "weldaVo.CanRefreshUI";

        /// <summary>
        /// Context item's value is an IWWeldaVoServerMgr interface to the WeldaVo Work server manager.
        /// </summary>
        public const String g_Connect_ServerMgr = "weldaVo.ServerMgr";

        /// <summary>
        /// Set by FC after LogOn is called, whether FC found whether the database tied to this
        /// extension is found or not (based on whether the ini file is there, or based on whether
        /// the DB is set in the registry. 
        /// value is a boolean indicating whether the database is found
        /// </summary>
        public const String g_Connect_Missing_DB = "weldaVo.DB.NotFound";

        /// <summary>
        /// Provided by FC to the add-in when it's asked to log on.
        /// identifies what type of extension is being logged on the FC/add-in, such as drive, web, explorer, desktop search, list in com
        /// Value is a string that's not localized
        /// </summary>
        public const String g_Connect_Extension_ID = "weldaVo.ExtensionID";

        /// <summary>
        /// Context Item for Single Selection.
        /// </summary>
        public const String g_SingleSelection = "weldaVo.SingleSelection";

        /// <summary>
        /// List of Selected IWObjects in Browse Dialog.
        /// </summary>
        public const String g_SelectedIWObjects = "weldaVo.SelectedWObjects";

        /// <summary>
        /// List of paths for selected objects that are associated with a database
        /// </summary>
        public const String g_SelectedPaths = "weldaVo.SelectedPaths";

        /// <summary>
        /// Additional data for Custom browse commands.
        /// </summary>
        public const String g_ExtendedData = "weldaVo.ExtendedData";

        /// <summary>
        /// Selected IWObject in Browse Dialog. It's the parent  of the 'selected' objects ( When callback is called on an object command OnSelectionChanged)
        /// </summary>
        public const String g_SelectedIWObject = "weldaVo.SelectedWObject";
        
        /// <summary>
        /// Browse Dialog Form Caption
        /// </summary>
        public const String g_BrowseFormCaption = "weldaVo.Browse.Caption";
        
        /// <summary>
        /// Get/Set ObjectType (iwEnumObjectType) to be used by Browse Dialog.
        /// </summary>
        public const String g_BrowseObjectType = "weldaVo.Browse.ObjectType";
        
        /// <summary>
        /// Gets the maximum number of items (int) to be returned for GetRecent method
        /// </summary>
        public const String g_BrowseNumberofItems = "weldaVo.Browse.NumberofItems";
        
        /// <summary>
        /// Gets the number of days to be covered for GetRecent method
        /// </summary>
        public const String g_BrowseNumberofDays = "weldaVo.Browse.NumberofDays";
        
        /// <summary>
        /// Get/Set Browse Dialog Offset.
        /// </summary>
        public const String g_BrowseOffset = "weldaVo.Browse.Offset";
        
        /// <summary>
        /// Whether to restrict items to belong to the current server only.
        /// </summary>
        public const String g_BrowseCurrentServerOnly = "weldaVo.Browse.CurrentServerOnly";
        
        /// <summary>
        /// Whether to get document 'IsLatest' information
        /// </summary>
        public const String g_BrowseGetDocIsLatestInfo = "weldaVo.Browse.GetDocIsLatest";
        
        /// <summary>
        /// Get/Set the filter types to be used in Browse.
        /// </summary>
        public const String g_BrowseFilterTypes = "weldaVo.Browse.FilterTypes";

        /// <summary>
        /// Persist the last selection when the filter changes.
        /// </summary>
        public const String g_BrowseSaveFilterTypes = "weldaVo.Browse.SaveFilterTypes";

        /// <summary>
        /// Get/Set filter type extensions for Browse dialog (please refer to the documentation on the format).
        /// </summary>
        public const String g_BrowseFilterTypeExtensions = "weldaVo.Browse.FilterType.Extensions";
        
        /// <summary>
        /// Get/Set selected types index (int) for Browse dialog.
        /// </summary>
        public const String g_BrowseSelectedTypesIndex = "weldaVo.Browse.TypesIndex";
        
        /// <summary>
        /// Gets or Sets the whole custom property object.
        /// </summary>
        public const String g_CustomProperties = "weldaVo.Command.CustomProperties";

        /// <summary>
        /// Get/Set whether we can pick a folder, doc, or both (&lt;IWEnumSelectionType&gt;).
        /// </summary>
        public const String g_BrowseSelectionType = "weldaVo.Browse.SelectionType";

        /// <summary>
        /// Get from context a list of commands (IWCommandArray) that the UI client can perform on the AddIn.
        /// </summary>
        public const String g_CommandList = "weldaVo.CommandList";

        /// <summary>
        /// Set/Gets the current command (IWCommand) being performed on the AddIn.
        /// </summary>
        public const String g_SelectedCommand = "weldaVo.SelectedCommand";

        /// <summary>
        /// The Button action for to be executed.
        /// </summary>
        public const String g_ButtonAction = "weldaVo.CommandButton";

        /// <summary>
        /// ID of the selected parent object.
        /// </summary>
        public const String g_SelectedParentID = "weldaVo.SelectedParentID";

        /// <summary>
        /// Full names of the downloaded files.
        /// </summary>
        public const String g_DownloadedFileFullNames = "weldaVo.Open.DownloadedFileFullNames";

        /// <summary>
        /// Documents selected for opening.
        /// </summary>
        public const String g_OpenSelectedFiles = "weldaVo.Open.SelectedDocuments";

        /// <summary>
        /// Whether download is allowed on open.
        /// </summary>
        public const String g_AllowDownload = "weldaVo.Open.AllowDownload";

        /// <summary>
        /// Selection types allowed on open.
        /// </summary>
        public const String g_AllowSelectionTypes = "weldaVo.Open.AllowSelectionTypes";

        /// <summary>
        /// Whether older versions are opened read-only.
        /// </summary>
        public const String g_OpenOlderVersionReadOnly = "weldaVo.Open.OlderVersion.ReadOnly";

        /// <summary>
        /// Whether the latest version is always used.
        /// </summary>
        public const String g_AlwaysLatest = "weldaVo.AlwaysLatestVersion";

        /// <summary>
        /// Whether version prompts are suppressed.
        /// </summary>
        public const String g_NoVersionPrompts = "weldaVo.NoVersionPrompts";

        /// <summary>
        /// The selected parent object.
        /// </summary>
        public const String g_SelectedParent = "weldaVo.SelectedParent";

        /// <summary>
        /// Whether the file is an opened file.
        /// </summary>
        public const String g_IsOpenedFile = "weldaVo.IsOpenedFile";

        /// <summary>
        /// Drive files to open.
        /// </summary>
        public const String g_DriveFiles2Open = "weldaVo.Open.DriveFiles";

        /// <summary>
        /// The last opened integrated file.
        /// </summary>
        public const String g_LastOpenedIntegratedFile = "weldaVo.LastOpenedIntegratedFile";

        /// <summary>
        /// Files to close and reopen.
        /// </summary>
        public const String g_Files2CloseAndReopen = "weldaVo.Open.Files2CloseAndReopen";

        /// <summary>
        /// Properties of the mailed document.
        /// </summary>
        public const String g_MailedDocoumentProperties = "weldaVo.MailedDcoumentProperties";

        /// <summary>
        /// XML properties of the mailed document.
        /// </summary>
        public const String g_MailedDocoumentXmlProperties = "weldaVo.MailedDcoumentXmlProperties";


         /// <summary>
         /// Calling a command from the Task Panel.
         /// </summary>
        public const String g_CallFromTaskPanel = "weldaVo.CallFromTaskPanel";

        /// <summary>
        /// Call save action from office's inserting attachment.
        /// </summary>
        public const String g_CallFromInsertAttchment = "weldaVo.CallFromInsertAttachment";

        /// <summary>
        /// Set/Get a local file to operate on.
        /// </summary>
        public const String g_LocalFileFullName = "weldaVo.Local.FileFullName";

        /// <summary>
        /// Set/Gets the path to the previous version of the document (if any).
        /// </summary>
        public const String g_DestinationObject = "DestinationObject";
        
        /// <summary>
        /// Set/Gets the path to the original document.
        /// </summary>
        public const String g_OriginalDocument = "weldaVo.OriginalDocument";

        /// <summary>
        /// Set to NoRequired for Get As type command for the Lock Status Handler.
        /// </summary>
        public const String g_LocalFileInUse = "weldaVo.Local.FileInUse";
        
        /// <summary>
        /// Set/Gets an IWObject to pass to the Open operation as a starting place.
        /// </summary>
        public const String g_StartObject = "weldaVo.StartObject";

        /// <summary>
        /// Set/Get a path local file the document was opened from 
        /// </summary>
        public const String g_DocOpenLocation = "weldaVo.DocOpenLocation";

        /// <summary>
        /// Set/Get a path local path to the folder representing the context folder for imports
        /// </summary>
        public const String g_FolderLocalPath = "weldaVo.FolderLocalPath";

        /// <summary>
        /// Get/Set a local file to operate on.
        /// </summary>
        public const String g_ImportFileName = "weldaVo.Import.FileName";
        
        /// <summary>
        /// Pass as Context Item by external app the path to the new document to be imported, on the callback side, if it can't be fetched from ActiveOffice (the active document), if none there, it can fetch this and uploads.
        /// </summary>
        public const String g_ImportNewDocument = "weldaVo.NewDocument";

        /// <summary>
        /// Where list of docs being imported is passed in from external invoker.
        /// </summary>
        public const String g_ImportNewDocuments = "weldaVo.NewDocuments";

        /// <summary>
        /// Set/Gets the description to use in the imported document.
        /// </summary>
        public const String g_ImportDocDescription = "weldaVo.Import.DocDescription";
        
        /// <summary>
        /// Set/Gets the extension to use in the imported document. (optional)
        /// </summary>
        public const String g_ImportDocExt = "weldaVo.Import.DocExtion";
        
        /// <summary>
        /// Set/Gets the document class to use in the imported document.
        /// </summary>
        public const String g_ImportDocClass = "weldaVo.Import.DocClass";
        
        /// <summary>
        /// Set/Gets the document type to use in the imported document.
        /// </summary>
        public const String g_ImportDocType = "weldaVo.Import.DocType";
        
        /// <summary>
        /// Set/Gets the document author to use in the imported document.
        /// </summary>
        public const String g_ImportDocAuthor = "weldaVo.Import.DocAuthor";
        
        /// <summary>
        /// Set/Gets the document subclass to use in the imported document.
        /// </summary>
        public const String g_ImportDocSubClass = "weldaVo.Import.DocSubclass";
        
        /// <summary>
        /// Set/Gets whether to delete the local files after import.
        /// </summary>
        public const String g_ImportDeleteLocalFiles = "weldaVo.Import.DeleteLocalFiles";
        
        /// <summary>
        /// Set/Gets the Field "Custom13" used in the imported document.
        /// </summary>
        public const String g_ImportCustom13 = "weldaVo.Import.Custom13";
        
        /// <summary>
        /// Set/Gets the Field "Custom14" used in the imported document.
        /// </summary>
        public const String g_ImportCustom14 = "weldaVo.Import.Custom14";
        
        /// <summary>
        /// Set/Gets the Field "Custom15" used in the imported document.
        /// </summary>
        public const String g_ImportCustom15 = "weldaVo.Import.Custom15";
        
        /// <summary>
        /// Set/Gets the Field "Custom16" used in the imported document.
        /// </summary>
        public const String g_ImportCustom16 = "weldaVo.Import.Custom16";
        
        /// <summary>
        /// Set/Gets the Field "Custom21" used in the imported document.
        /// </summary>
        public const String g_ImportCustom21 = "weldaVo.Import.Custom21";
        
        /// <summary>
        /// Set/Gets the Field "Custom22" used in the imported document.
        /// </summary>
        public const String g_ImportCustom22 = "weldaVo.Import.Custom22";
        
        /// <summary>
        /// Set/Gets the email referred to by custom property "Message ID" to use in the imported document.
        /// </summary>
        public const String g_ImportMessageID = "weldaVo.Import.MessageID";
        
        /// <summary>
        /// Set/Gets whether the email has attachments or not.
        /// </summary>
        public const String g_ImportHasAttachment = "weldaVo.Import.HasAttachment";
        
        /// <summary>
        /// Set/Gets whether the item should be filed as private
        /// </summary>
        public const String g_FileAsPrivate = "weldaVo.FileAsPrivate";

        /// <summary>
        /// Imported document as an IWDocument.
        /// </summary>
        public const String g_ImportedDocument = "ImportedDocument";

        /// <summary>
        /// The predefined document profile for Outlook.
        /// </summary>
        public const String g_ImportCustom25 = "weldaVo.Import.Custom25";

        /// <summary>
        /// Document profile prepared before import.
        /// </summary>
        public const String g_PreImportDocProf = "weldaVo.PreImport.DocProf";

        /// <summary>
        /// Get/Set the IWDocProfile from Doc Dialogs, and pass to IWAddin
        /// when user clicks SAVE before import, or if the import was called
        /// with mandatory custom fileds that must be set before import
        /// comes here for the addin to put them in the profile.  
        /// </summary>
        public const String g_CustomProfile = "weldaVo.Import.CustomProfile";


        /// <summary>
        /// Set the context item to import email message dates as the document dates.
        /// </summary>
        public const String g_SetEmailDatesOnUpload = "weldaVo.ImportEmail.SetEmailDatesOnUpload";

        /// <summary>
        /// The host application object.
        /// </summary>
        public const String g_ApplicationObject = "ApplicationObject";

        /// <summary>
        /// The integrated application.
        /// </summary>
        public const String g_IntegratedApplication = "IntegratedApplication";

        /// <summary>
        /// The name of the host application.
        /// </summary>
        public const String g_ApplicationName = "ApplicationName";

        /// <summary>
        /// Client's windows handle where the weldaVo Work browser should be displayed on top of.
        /// Both add-ins perform a check to ensure the browser is not elevated.
        /// </summary>
        public const String g_ActiveWindowHWnd = "ActiveWindowHWnd";    

        /// <summary>
        /// Set acrobat named dialogs with default description for active document.
        /// </summary>
        public const String g_AcrobatActiveDocumentDefaultDescription = "weldaVo.AcrobatActiveDocumentDefaultDescription";

        /// <summary>
        /// Where OfficeDocument is located.
        /// </summary>
        public const String g_OfficeDocument = "Office.Document";

        /// <summary>
        /// The current window location.
        /// </summary>
        public const String g_WindowLocation = "weldaVo.Window.Location";

        /// <summary>
        /// Whether it's save for a new virtual document.
        /// </summary>
        public const String g_SaveVirtualDocument = "weldaVo.Save.VirtualDocument";

        /// <summary>
        /// Array of file extensions (based on the server's idea of supported file formats i.e. 
        /// as returned from GetDocumentProperties()'s IWDocProperties::get_SupportedFileFormats() 
        /// method for selection in the Select FileType  used in the Save As dialog.
        /// </summary>
        public const String g_SaveCmdSelectionTypesArray = "weldaVo.Select.TypesArray";

        /// <summary>
        /// Default file name for SaveAs.
        /// </summary>
        public const String g_SaveCmdSaveAsDefaultFileName = "weldaVo.Save.FileName";

        /// <summary>
        /// File extension for new version.
        /// </summary>
        public const String g_SaveCmdNewVersionFileExtension = "iMaange.Save.NewVersionFileExtension";

        /// <summary>
        /// Document profile for SaveAs perform save action.
        /// </summary>
        public const String g_SaveCmdProfile = "weldaVo.Save.NewProfile";

        /// <summary>
        /// Whether it's Save or Save as.
        /// </summary>
        public const String g_SaveCmdSaveAsOption = "weldaVo.Save.SaveAsOption";

        /// <summary>
        /// Save disposition - how close/delete handled.
        /// </summary>
        public const String g_SaveCmdSaveDisposition = "weldaVo.Save.SaveDisposition";


        /// <summary>
        /// Get the updated IWDocument after save action is performed.
        /// </summary>
        public const String g_UpdatedDocument = "weldaVo.UpdatedDocument";

        /// <summary>
        /// Set a new version's IWDocument.
        /// </summary>
        public const String g_NewVersionDocument = "weldaVo.NewVersion.Document";

        /// <summary>
        /// Set the new version's comment.
        /// </summary>
        public const String g_NewVersionComment = "weldaVo.NewVersion.Comment";

        /// <summary>
        /// Set the path of the new document.
        /// </summary>
        public const String g_GetNewFilePath = "weldaVo.GetNewDocumentPath";

        /// <summary>
        /// Whether default link text will be used when inserting document link.
        /// </summary>
        public const String g_ShowDefaultLinkText = "weldaVo.ShowDefaultLinkText";

        /// <summary>
        /// Specify default link text when inserting document link.
        /// </summary>
        public const String g_DefaultLinkText = "weldaVo.DefaultLinkText";

        /// <summary>
        /// Rendition file paths. (ConstItemName_RenderedFileFullNames)
        /// </summary>
        public const String g_RenderedFileFullNames = "weldaVo.Render.FileFullNames";

        /// <summary>
        /// Array of Rendition file tokens.
        /// </summary>
        public const String g_RenderedFileTokens = "weldaVo.Render.FileTokens";

        /// <summary>
        /// Main image page number to go to. 
        /// </summary>
        public const String g_RenderFilePageNumber = "weldaVo.Render.Page";

        /// <summary>
        /// Main image width
        /// </summary>
        public const String g_RenderImageWidth = "weldaVo.Render.ImageWidth";

        /// <summary>
        /// Main image height.
        /// </summary>
        public const String g_RenderImageHeight = "weldaVo.Render.ImageHeight";

        /// <summary>
        /// Set the context item to do latest version ONLY when send.
        /// </summary>
        public const String g_SendLatestVersion = "weldaVo.SendLatestVersion";

        /// <summary>
        /// Set/Gets the command to send with MAPI 
        /// </summary>
        public const String g_Send_with_MAPI = "weldaVo.SendMailUsingMAPI";

        /// <summary>
        /// String value for the audit trail type. Derived from IWAuditTrailType.
        /// </summary>
        public const String g_AuditTrailType = "weldaVo.AuditTrailType";

        /// <summary>
        /// The printed pages value for the audit trail.
        /// </summary>
        public const String g_AuditPrintedPages = "weldaVo.AuditPrintedPages";

        /// <summary>
        /// Edit record comment value for the audit trail.
        /// </summary>
        public const String g_AuditComments = "weldaVo.AuditComments";

        /// <summary>
        /// Edit duration value for the audit trail.
        /// </summary>
        public const String g_AuditEditDuration = "weldaVo.AuditEditDuration";

        /// <summary>
        /// Set/Get if inuse file will be ignored in the process of opening a URL.
        /// </summary>
        public const String g_IgnoreInUseFile = "weldaVo.IgnoreInUseFile";
        
        /// <summary>
        /// Set/Get if DOC_CONFLICT will be ignored in the process of opening a URL.
        /// </summary>
        public const String g_IgnoreConflictDetection = "weldaVo.IgnoreConflictDetection";

        /// <summary>
        /// Set/Get if offline action will be performed
        /// </summary>
        public const String g_Offline = "weldaVo.Offline";

        /// <summary>
        /// In the case of a form this is the parent window hwnd for the form.
        /// If not set, you can set it to IWEnumParentWindowHWND.IWE_ParentWindow_FC_ShellExtension.
        /// If not set, the OS is ignored in determining which window is parent when the "focus" checkbox 
        /// is check and the parent's window is suppose to take focus (like OfflineAdmin).
        /// If set to a window handle, take focus when the "focus" checkbox is checked.
        /// </summary>
        public const String g_ParentControl = "ParentControl";

        /// <summary>
        /// Gets the count of the number of offline documents.
        /// </summary>
        public const String g_OfflineDocumentCount = "weldaVo.OfflineDocumentCount";

        /// <summary>
        /// Internet shortcut url context item used for weldaVoURL, please do not use it.
        /// </summary>
        public const String g_InternetShortcutUrl = "InternetShortcut.URL";

        /// <summary>
        /// Specific to iwl in weldaVoURL, please do not use it
        /// </summary>
        public const String g_IwlParam = "param";

        /// <summary>
        /// Gets/Sets the compare documents original document id and revised document id
        /// </summary>
        public const String g_CompareOriginalDocumentID = "weldaVo.Compare.OriginalDocumentID";
        /// <summary>
        /// Key for the revised document id, paired with the original document id key above.
        /// </summary>
        public const String g_CompareRevisedDocumentID = "weldaVo.Compare.RevisedDocumentID";

        /// <summary>
        /// Gets the original document file path and revised document file path
        /// </summary>
        public const String g_CompareOriginalDocument = "weldaVo.Compare.OriginalDocument";
        /// <summary>
        /// Key for the revised document path, paired with the original document path key above.
        /// </summary>
        public const String g_CompareRevisedDocument = "weldaVo.Compare.RevisedDocument";


        /// <summary>
        /// Gets the help file name in Iw_Interfaces context item
        /// </summary>
        public const String g_HelpFileName = "weldaVo.HelpFileName";

        /// <summary>
        /// Gets whether to update footer before upload
        /// </summary>
        public const String g_UpdateFooterBeforeUpload = "weldaVo.Footer.UpdateBeforeUpload";

        /// <summary>
        /// Gets email sender's name
        /// </summary>
        public const String g_EmailSenderName = "weldaVo.Email.SenderName";

        /// <summary>
        /// Gets email sender's email address
        /// </summary>
        public const String g_EmailSenderEmailAddress= "weldaVo.Email.SenderEmailAddress";

        /// <summary>
        /// Gets email sent date
        /// </summary>
        public const String g_EmailSentDate = "weldaVo.Email.SentDate";

        /// <summary>
        /// Gets email attachment name
        /// </summary>
        public const String g_EmailAttachmentName = "weldaVo.Email.AttachmentName";

        /// <summary>
        /// Gets/Sets Use Copy to Main Document Comment
        /// </summary>
        public const String g_EmailAttachmentCopyPreviousComment = "weldaVo.Email.AttachmentCopyPreviousComment";


        /// <summary>
        /// Set Conflict Resolution for Save
        /// </summary>
        public const String g_ConflictResolution = "weldaVo.ConflictResolution";

        /// <summary>
        /// Key for the reason reported with a save conflict.
        /// </summary>
        public const String g_ConflictReason = "weldaVo.ConflictReason";

        /// <summary>
        /// Key for whether a document conflict is ignored.
        /// </summary>
        public const String g_IgnoreDocumentConflict = "weldaVo.IgnoreDocumentConflict";

        /// <summary>
        /// Get whether open url is called from the iwlnrl
        /// </summary>
        public const String g_CalledFromIwlnrl = "weldaVo.CalledFromIwlnrl";

        /// <summary>
        /// Get whether open url is called from iZipHttpServer
        /// </summary>
        public const String g_CalledFromZipHttpServer = "weldaVo.CalledFromZipHttpServer";

        /// <summary>
        /// Get whether multiple shortcut with same name is not to resolve, or resolve by the first one
        /// </summary>
        public const String g_ResolveDocumentLinkMethod = "weldaVo.ResolveDocumentLinkMethod";

        /// <summary>
        /// Specify the document to search for
        /// </summary>
        public const String g_DocumentProfileSearch = "weldaVo.DocumentProfileSearch";

        /// <summary>
        /// Specify the database name to search within
        /// </summary>
        public const String g_DocumentProfileSearchDatabase = "weldaVo.DocumentProfileSearchDatabase";

        /// <summary>
        /// weldaVo.ShellFileOpenCommandOrigin
        /// </summary>
        public const String g_ShellFileOpenCommandOrigin = "weldaVo.ShellFileOpenCommandOrigin";

        /// <summary>
        /// Specify web download path for zip http server
        /// </summary>
        public const string g_strWebDownloadPath = "weldaVo.WebDownloadPath";

        /// <summary>
        /// Key for whether a co-authored synchronized document is reopened.
        /// </summary>
        public const string g_ReOpenCoAuthoringSynchronizedDocument = "weldaVo.ReOpenCoAuthoringSynchronizedDocument";

        #region ADS
        /// <summary>
        /// Gets the auto-differential version information.
        /// </summary>
        public const String g_ADS_Operation = "weldaVo.ADS.Operation";
        
        /// <summary>
        /// Prf file name given by user.
        /// </summary>
        public const String g_ADS_Prf = "weldaVo.ADS.Prf";

        /// <summary>
        /// Mhc data stream.
        /// </summary>
        public const String g_ADS_Mhc = "weldaVo.ADS.Mhc";
        #endregion

        /// <summary>
        /// Set to true if the plugin must insert link as attachment only.
        /// </summary>
        public const String g_Emm_Config_InsertLinkAsAttachmentOnly = "weldaVo.Emm_Config.InsertLinkAsAttachmentOnly";

        /// <summary>
        /// Set to true if the plugin must insert link as text only.
        /// </summary>
        public const String g_InsertHyperlinkAsTextOnly = "InsertHyperlinkAsTextOnly ";

        /// <summary>
        /// Set to true to enable iwl logging for audit trail.
        /// </summary>
        public const String g_LogAuditTrail = "weldaVo.LogAuditTrail";

        /// <summary>
        /// iwl string context item.
        /// </summary>
        public const String g_Iwl = "weldaVo.iwl";

        /// <summary>
        /// iwl_body string context item.
        /// </summary>
        public const String g_Iwl_Body = "weldaVo.iwl.Body";

        /// <summary>
        /// Context item used as a cookie getting from Task Commands Return Status callback event.
        /// <remarks>
        /// This is used internally only for mapping the Task class data.
        /// </remarks>
        /// </summary>
        public const String g_Task_Cookie = "weldaVo.TaskCookie";

        /// <summary>
        /// Context item (class System.Threading.Tasks.TaskStatus) used for Task Status callback.
        /// </summary>
        public const String g_Task_Status = "weldaVo.TaskStatus";

        /// <summary>
        /// Context item used for getting request time when making request to weldaVo Work Web. 
        /// </summary>
        public const string g_RequestTime = "weldaVo.RequestTime";

        /// <summary>
        /// Context item of type Boolean. Controls default behavior of
        /// SA nouns as defined by page descriptor configuration of typed manifest file.
        /// </summary>
        public const String g_SelectAllFilterByDefault = "weldaVo.SaveAttachmentAsNewVersion.SelectAllFilterByDefault";

        /// <summary>
        /// Context item used to pass filepicker request url from connecter side.
        /// </summary>
        public const String g_FilePickerUrl = "weldaVo.FilePicker.InputUrl";

        /// <summary>
        /// Context item used to pass parent window hwnd from connecter side.
        /// </summary>
        public const String g_ParentWindow = "weldaVo.ParentWindow";

        /// <summary>
        /// Context item used to get the current FilePicker state info.
        /// </summary>
        public const String g_FormReturnResults = "weldaVo.FilePicker.FormReturnResults";

        /// <summary>
        /// Context item used to indicate the action performed by user when closing the FilePicker UI.
        /// </summary>
        public const String g_OnFilePickerClosingAction = "weldaVo.FilePicker.OnClosingAction";

        /// <summary>
        /// Context item used to pass the selected server in the FilePicker UI.
        /// </summary>
        public const String g_FilePicker_Selected_ServerName = "weldaVo.FilePicker.Selected.ServerName";

        /// <summary>
        /// The X-DocumentBulkImportSupport http header passed by iMC add-in to DMS. 
        /// </summary>
        public const String g_DocumentBulkImportSupport = "weldaVo.DocumentBulkImportSupport";

        /// <summary>
        /// Whether property changes are ignored.
        /// </summary>
        public const String g_IgnorePropertiesChange = "weldaVo.IgnorePropertiesChange";

        /// <summary>Use by iMC as an input to control whether to show wait cursor or not</summary>
        public const String g_ShowWaitCursor = "ShowWaitCursor";

        /// <summary>Use by iMC to obtain whether the flag is enabled to show large attachments and files in native Outlook</summary> 
        public const String g_AttachLargeFiles = "AttachLargeFiles";

        /// <summary>Use by iMC to obtain whether the flag is enabled to show secure send button on an outlook native toolbar</summary> 
        public const String g_IsSecureSendEnabled = "IsSecureSendEnabled";

        /// <summary>Whether smart attachment is enabled.</summary>
        public const String g_EnableSmartAttachment = "EnableSmartAttachment";

        /// <summary>
        /// Use by iMC.
        /// Advanced Feature - When context Item is not provided, the default mechanism to obtain email.
        /// This context item can be set to optimize.
        /// </summary>
        public const string g_CurrentItem = "CurrentItem";

        /// <summary>
        /// Context Item that contains an active inline response draft Microsoft Word editor
        /// </summary>
        public const string g_ActiveInlineResponseWordEditor = "ActiveInlineResponseWordEditor";

        /// <summary>
        /// Key for whether error messages are shown without prompting.
        /// </summary>
        public const string g_No_Prompt_Error_Message = "weldaVo.NoPromptErrorMessage";

        /// <summary>
        /// Use to indicate the filing type , it can have any of enumerations from IWFileDocTypes.
        /// </summary>
        public const string g_FilingType = "weldaVo.FilingType";
        
        /// <summary>
        /// Use to set flag in "File to Work" screen to enable/ disable work offline feature 
        /// </summary>
        public const string g_Enable_Work_Offline = "weldaVo.EnableWorkOffline";

        /// <summary>
        /// Context Item "FOLDER_CONTENTS_CHANGED" uses MailboxID as Input
        /// </summary>
        public const string g_MailboxID = "weldaVo.MailboxID";

        /// <summary>
        /// Contenxt Item "FOLDER_CONTENTS_CHANGED" uses toFolderEntryID as Input
        /// </summary>
        public const string g_MAPIEntryID = "weldaVo.MAPIEntryID";

        /// <summary>
        /// string containing the graph id of the item being saved
        /// </summary>
        public const string g_MailGraphID = "weldaVo.MailGraphID"; 

        /// <summary>
        /// string containing the graph auth token for access to user's mailbox via MSGraph API
        /// </summary>
        public const string g_GraphAuthToken = "weldaVo.GraphAuthToken"; 

        /// <summary>
        /// Context Item used to indicate that Edit Weblink Needed in Ngc
        /// </summary>
        public const string g_str_Ngc_Edit_Weblink = "weldaVo.Ngc.EditWeblink";
    }
}
