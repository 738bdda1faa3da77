/*
 * Declares a COM-visible authentication contract, callable through either vtable or IDispatch
 * binding, and a login-type enumeration whose numbers cross the COM boundary. Write-only and
 * read-write properties take inputs, and read-only properties expose results such as user details,
 * REST endpoints and the last error.
 */
using System;
using System.Runtime.InteropServices;

namespace weldaVo.Work.RestServices
{
	/// <summary>
	/// FDual allows both vtable and IDispatch calls, and FNonExtensible means no members beyond
	/// those declared are available at run time.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible)]
	[Guid("37ADCE85-F0A2-438F-93A5-0AA515CC92E0")]
	public interface ICommonAuth2
	{
		/// <summary>
		/// Late-bound callers invoke members by these DispId numbers, so changing one breaks
		/// existing automation clients.
		/// </summary>
		[DispId(1)]
		string Execute(int callingProcId);
		[DispId(2)]
		string SilentExecute(int callingProcId);
		[DispId(3)]
		string HostUri { get; set; }
		[DispId(4)]
		string Reserved { set; }  // this parameter is no longer needed in our implementation

		[DispId(5)]
		string RegisteredExtensionID { set; }
		[DispId(6)]
		LOGINTYPE LOGINTYPE { get; set; }
		[DispId(7)]
		string AppCookie { set; }
		[DispId(8)]
		string RestApiBaseUri { get; }
		[DispId(9)]
		string CustomerRestEndPoint { get; }
		[DispId(10)]
		string UserId { get; }
		[DispId(11)]
		string UserEmail { get; }
		[DispId(12)]
		string PreferredLibrary { get; }
		[DispId(13)]
		int LastErrorCode { get; }
		[DispId(14)]
		string LastError { get; }
		[DispId(15)]
		bool LoginCancelled { get; }
		[DispId(16)]
		void LogoutApplicationAsync(int callingProcId, string appToken);
		[DispId(17)]
		string AppBaseUri { get; }

		[DispId(18)]
		string RestApiVersion { get; }

		[DispId(19)]
		string RestApiJsonData { get; }

		[DispId(20)]
		string RestUserMeJsonData { get; }

	}

	//DO NOT REORDER THIS LIST !!!!
	[Guid("B923447D-8D1F-4DE0-8664-7936F4767904")]
	public enum LOGINTYPE
	{
		/// <summary>
		/// Values are explicit so COM callers receive stable integers; zero is what an unset field
		/// holds.
		/// </summary>
		Undefined = 0,
		Virtual = 1,
		Network = 2,
		Kerberos = 3,
		Saml = 4,
		Trusted = 5,
		NonTrusted = 6,
		Auto = 7,
		OAuth2 = 8

	}
}
