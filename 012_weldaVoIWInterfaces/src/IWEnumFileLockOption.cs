using System;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
	/// <summary>
	///this interface enumerates the lock file options while moving or copying the file
	///if move is successful and the user was the one who locked the file, ask him if they want to 
	///  Unlock i.e. release the original file, or KeepLock so that you have a Checked Out copy
	/// </summary>
	[Guid("3437BB9F-6120-4E22-97D6-148C6073831D")]
	[ComVisible(true)]
	public enum IWEnumFileLockOption
	{
		///<summary>
		///Delete Lock
		///</summary>
		iwDeleteLock = 0,
		///<summary>
		///Keep Lock
		///</summary>
		iwKeepLock = 1
	} // IWEnumFileLockOption
}
