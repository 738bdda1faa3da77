using System;
using System.IO;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    //============================================================================
    /// <summary>
    /// Maintain the profile data of email document attached document in the user's file mail
    /// </summary>
    //============================================================================
	[ComVisible(true),Guid("DC2501D9-CB69-4F22-B39F-8F20D3D71288")]
	public interface IWMailFileProperties
	{
		/// <summary>
		///IM8 Status: AD
		/// </summary>
		string DocumentId
		{
			// DMS id of the document whose properties these are.
			get;
			set;
		}

		/// <summary>
		///IM8 Status: AD
		/// </summary>
		string SenderId
		{
			// Id of the sender.
			get;
			set;
		}

		/// <summary>
		///IM8 Status: AD
		/// </summary>
		string SenderEmail
		{
			// Sender address, checked against by IsEmailDomainMatched.
			get;
			set;
		}

		/// <summary>
		///IM8 Status: AD
		/// </summary>
		DateTime LastModified
		{
			// Last change time of these properties.
			get;
			set;
		}

		/// <summary>
		///IM8 Status: AD
		/// </summary>
		string Database
		{
			// Database the document lives in.
			get;
			set;
		}

		/// <summary>
		///IM8 Status: AD
		/// </summary>
		string ToXml();
		/// <summary>
		/// Writes the same data as ToXml into the stream; the stream must take UTF-8.
		/// </summary>
		void WriteXml(Stream utf8Stream);

		/// <summary>
		///Verify matching email address in WMailFileProperties against email passed from
		///document habd 
		///IM8 Status: AD
		/// </summary>
		bool IsEmailDomainMatched(string matchingEmail);
	}
}
