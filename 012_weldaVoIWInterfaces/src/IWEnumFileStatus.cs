using System.Runtime.InteropServices;
using System.Windows.Forms;


namespace weldaVo.IWInterfaces

{
	//============================================================================
	/// <summary>
	/// Enumerate file already exists status
	/// </summary>
	//============================================================================

	[ComVisible(true)]
	public enum IWEnumFileStatus
	{
		/// <summary>
		/// If the repeat ios checked and the operation fails the status is left as  ClatenedUp
		/// </summary>
		iwFileCleanedUp						= 0,
		/// <summary>
		/// file is checked out
		/// </summary>
		iwFileIsCheckedOut					= 1,
		/// <summary>
		/// file is opened by someone or some process
		/// </summary>
		iwFileIsInUse						= 2,
		/// <summary>
		/// file is declared as a record
		/// </summary>
		iwFileDeclaredRecord				= 3,
		/// <summary>
		/// file is not checked out
		/// </summary>
		iwFileIsNotCheckedOut				= 4,
		/// <summary>
		/// file is not collated
		/// </summary>
		iwFileIsNotCheckedOutButModified	= 5,
		/// <summary>
		/// file is checked out by someone else
		/// </summary>
		iwFileIsNotCheckedOutByMe			= 6,
		/// <summary>
		/// file is a FAR file
		/// </summary>
		iwFileIsNotInWorkSite				= 7,
		/// <summary>
		/// file does not exist
		/// </summary>
		iwFileDoesNotExist					= 8,
		///<summary>
		///Echo 
		///</summary>
		iwEcho								= 9,
		///<summary>
		///Filing into Workspace of same type
		///</summary>
		iwFileWSSameType					= 10,
		///<summary>
		///Filing into Workspace of different type
		///</summary>
		iwFileWSDiffType					= 11,
		///<summary>
		///File Status remains Unknown since we have not made attempts to find it
		///</summary>
		iwFileStatusUnknown					= 12
    }
}
