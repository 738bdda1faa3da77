using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
	/// <summary>
	/// COM-visible command used by ribbons and menus; also handles its own errors.
	/// </summary>
	[ComVisible(true)]
	[Guid("EE3E5F1E-4847-46BB-B55F-F59B6D0D6431")]
    public interface IWCommand : IWCmdException
	{
		// Properties
		string Name {get;set;}
		/// <summary>
		/// Text shown to the user about what the command does.
		/// </summary>
		string Description {get;set;}
		IWCommandType CommandType {get;set;}

        // the current status of this command, used by custom frontend to update button on ribbon bar.
        ulong Status {get;set;}
        /// <summary>
        /// Visibility and enablement are derived from Status, which Update refreshes.
        /// </summary>
        bool Visible { get; }
        bool Enabled { get; }

        // label to be used as the command/button mene label
        string MenuText {get;set;}
		// the keytip will be the two-letters
		// combination that the users can use via the keboard
		// (when they are pressing ALT key) to activate the button
		string KeyTip {get;set;}
		// Label to be used on ribbon bar button.
		string Label {get;set;}
		
		// Screen tip is the short description of the command/button, shown when mouse hover over the button
		string Screentip {get;set;}
		
		// the long description of the command/button, shown when mouse "hesitates" over the button
		string Supertip {get;set;}
		
		// icon to be shown on the ribbon bar button. 
		// NOTE: Office 2003/2007 and command bar API 4,5,6 does not support icon larger than 16x16, and no
		// support of alpha transparent mask
		object Icon {get;set;}
		
		// picture to be shown on the ribbon bar button.
		// OFFICE 2010 supports up to 32x32 for regular picture size (and alpha transparent mask)
		object Picture {get;set;}
		/// <summary>
		/// Picks which image size the frontend shows.
		/// </summary>
		IWEnumImageSize iMageSize {get;set;}

		string HelpFile {get;set;}
		/// <summary>
		/// Help topic within HelpFile.
		/// </summary>
		string HelpID {get;set;}
		
		// Properties that relates to selections
		IWContextItems ContextItems {get;set;}
		// This collectioin indicating what kind of item this command supports
		System.Collections.ArrayList AcceptedContextItems { get; }
		// comma delimitedconcatenated strings of content item returned
		System.Collections.ArrayList ReturnedContextItems { get; }

		IWCommands SubCommands {get;set;}
		/// <summary>
		/// When false the command runs without showing forms.
		/// </summary>
		bool IsUIVisible {get;set;}
		/// <summary>
		/// Single or multiple selection the command accepts.
		/// </summary>
		IWEnumSelectionType SelectionType { get; set; }

        // Frontend can use this for any purpose, e.g. store reference to custom control on ribbon bar.
        object Tag { get; set; }

        /// <summary>
        /// Shared client options read while the command runs.
        /// </summary>
        IWOptions Options { get; set; }

        /// <summary>
        /// Result of the last Execute, for callers checking outcome.
        /// </summary>
        IWCommandExecuteStatus CommandExecuteStatus { get; set; }

        // Methods

		// call to get this object ready to execute
		long Initialize(IWContextItems context);
		// return command status
		ulong Update();
		/// <summary>
		/// Call after Initialize; a nonzero context is needed for commands with
		/// AcceptedContextItems.
		/// </summary>
		long Execute();
		/// <summary>
		/// Clears context and state so the command can be reused.
		/// </summary>
		void Clear();


		/// Events:
		event OnInitUICallbackHandler OnInitializeUI;
		/// <summary>
		/// Raised before execution; a handler can change the status to stop it.
		/// </summary>
		event PreExecuteCallbackHandler PreExecute;
		/// <summary>
		/// Raised on success; the out overloads return follow-up commands or data.
		/// </summary>
		event ExecuteSucceededCallbackHandler ExecuteSucceeded;
		event ExecuteFailedCallbackHandler ExecuteFailed;
		/// <summary>
		/// Raised when the user selects objects in the command's form.
		/// </summary>
		event OnObjectsSelectedHandler OnObjectsSelected;
		event EventHandler OnCancel;
		event EventHandler OnRefresh;

		// Command to fire events to allow parent object to take proper actions
		void Fire_OnInitilizeUI(ref object objUI, ref IWEnumCallbackStatusType callbackStatus);
		/// <summary>
		/// Each Fire method raises the matching event; handlers set callbackStatus to steer the
		/// command.
		/// </summary>
		void Fire_PreExecute(ref object objUI, ref IWEnumCallbackStatusType callbackStatus);
		void Fire_ExecuteSucceeded(ref IWEnumCallbackStatusType callbackStatus);
		void Fire_ExecuteSucceeded(ref object objUI, ref IWEnumCallbackStatusType callbackStatus);
		/// <summary>
		/// Returns a follow-up command chosen by the handler.
		/// </summary>
		void Fire_ExecuteSucceeded(ref object objUI, ref IWEnumCallbackStatusType callbackStatus, out IWCommand cmd);
		/// <summary>
		/// Returns a list of follow-up commands.
		/// </summary>
		void Fire_ExecuteSucceeded(ref object objUI, ref IWEnumCallbackStatusType callbackStatus, out ArrayList cmdList);
		// Used by Custom workflow command which produce a task config file.
		void Fire_ExecuteSucceeded(ref object objUI, ref IWEnumCallbackStatusType callbackStatus, out string taskConfigFile);
		/// <summary>
		/// The exception is passed to ExecuteFailed handlers.
		/// </summary>
		void Fire_ExecuteFailed(Exception e, ref object objUI, ref IWEnumCallbackStatusType callbackStatus);
		/// <summary>
		/// Selections as an ArrayList; Fire_OnObjectsSelected2 passes an IWObjects collection
		/// instead.
		/// </summary>
		void Fire_OnObjectsSelected(ref object objUI, ref ArrayList objSelections, ref IWEnumCallbackStatusType callbackStatus);
		void Fire_OnObjectsSelected2(ref object objUI, ref IWObjects objSelections, ref IWEnumCallbackStatusType callbackStatus);
		/// <summary>
		/// Raised when the user cancels.
		/// </summary>
		void Fire_OnCancel();
		/// <summary>
		/// Raised when the view should reload.
		/// </summary>
		void Fire_OnRefresh();

	}
}
