using System;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
	//============================================================================
	/// <summary>
	/// The root interface for all workspace objects. This interface will be extended
	/// to a few interfaces by way of provide specific functionalities that related
	/// to a worksapce object that is a container or not, or is a document or not.
	/// IM8 Status: AD
	/// </summary>
	//============================================================================
	[Guid("09CF0814-34BD-4DAE-ADEB-D6573FD0C96A"),ComVisible(true),InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IWObjectBase
    {
		//server name - IM8 Status: AD
		string  ServerName
		{
			// Server name of the base object.
			get;
			set;
		}

		//database name - IM8 Status: AD
		string	Database
		{
			get;
			// Database of the base object.
			set;
		}

		//number - IM8 Status: AD
		long	BaseNumber
		{
			get;
			// Document number; with BaseVersion it names one version.
			set;
		}

		//version - IM8 Status: AD
		long	BaseVersion
		{
			get;
			// Version number paired with BaseNumber.
			set;
		}

	}
}
