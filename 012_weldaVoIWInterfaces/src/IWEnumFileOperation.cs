using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace weldaVo.IWInterfaces
{
	/// <summary>
	///this interface enumerates the file operations available in Profile API
	///used most commonly while calling SetFileStatus
	/// </summary>


	[ComVisible(true)]
	public enum IWEnumFileOperation
	{
		///<summary>
		///Archive
		///</summary>
		imArchive = 0,
		///<summary>
		///Copy
		///</summary>
		imCopy = 1,
		///<summary>
		///Create new version
		///</summary>
		imCreate_new_version = 2,
		///<summary>
		///Declare
		///</summary>
		imDeclare = 3,
		///<summary>
		///Delete
		///</summary>
		imDelete = 4,
		///<summary>
		///Freeze
		///</summary>
		imFreeze = 5,
		///<summary>
		///Lock
		///</summary>
		imLock = 6,
		///<summary>
		///Move
		///</summary>
		imMove = 7,
		///<summary>
		///Relate
		///</summary>
		imRelate = 8,
		///<summary>
		///Replace
		///</summary>
		imReplace = 9,
		///<summary>
		///Restore
		///</summary>
		imRestore = 10,
		///<summary>
		///Set Security
		///</summary>
		imSet_Security = 11,
		///<summary>
		///Undeclare
		///</summary>
		imUndeclare = 12,
		///<summary>
		///UnFreeze
		///</summary>
		imUnFreeze = 13,
		///<summary>
		///Unlock
		///</summary>
		imUnlock = 14,
		///<summary>
		///Update
		///</summary>
		imUpdate = 15,

	}

}
