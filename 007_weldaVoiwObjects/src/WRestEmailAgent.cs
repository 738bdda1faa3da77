using System;
using System.Collections.Generic;
using System.Linq;
using weldaVo.IWInterfaces;
using weldaVo.Utilities;
using weldaVo.Work.RestServices;

namespace weldaVo.iwObjects
{
	public class WRestEmailAgent : WRestOnlineAgentBase, IWRestEmailAgent
	{
		/// <summary>
		/// A replaceable factory. Assigning another delegate changes what every caller using it
		/// receives.
		/// </summary>
		public static Func< IWRestConnector, IWRestEmailAgent > CreateInstance { get; set; } = delegate( IWRestConnector c )
		{
			return new WRestEmailAgent( c );
		};

		public WRestEmailAgent( IWRestConnector c ) : base( c )
		{
		}

		public IWDocument UploadEmail( IWObject wDestinationFolder, IWDocument wProfileDoc, string uploadFilePath, string auditComments, bool bSetEmailDatesOnUpload )
		{
			Log.TraceEnter();

			IWDocument retDoc = null;

			// Both Database and ID form the endpoint, so a folder missing either is rejected like
			// a null folder.
			if ( wDestinationFolder == null || string.IsNullOrEmpty( wDestinationFolder.Database ) || string.IsNullOrEmpty( wDestinationFolder.ID ) )
			{
				throw new ArgumentNullException( nameof( wDestinationFolder ) );
			}

			if ( wProfileDoc == null || string.IsNullOrEmpty( wProfileDoc.Class ) || string.IsNullOrEmpty( wProfileDoc.Type ) )
			{
				throw new ArgumentNullException( nameof( wProfileDoc ) );
			}

			if ( string.IsNullOrEmpty( uploadFilePath ) )
			{
				throw new ArgumentNullException( nameof ( uploadFilePath ) );
			}

			// Validation finishes before the plug-in host hears of the upload, so a rejected call
			// raises no before-upload notification. A missing file throws
			// ArgumentOutOfRangeException, not a file-not-found exception.
			IfIWorkFileInfo iwFileInfo = IWorkFileInfo.CreateInstance( uploadFilePath );
			if ( false == iwFileInfo.Exists )
			{
				throw new ArgumentOutOfRangeException( nameof( uploadFilePath ) );
			}

			( WGlobals.PlugInHost as IWPlugInHostCallback )?.OnBeforeDocumentUpload( wProfileDoc, wProfileDoc.Server?.Display_name, uploadFilePath );

			var docApi = new WRestFolderDocuments( wDestinationFolder.Database, wDestinationFolder.ID )
			{ Connector = RestConnector };
			// The return value is discarded; only the converted profile in emailProfile is used.
			WRestConvert.From( wProfileDoc, auditComments, out var emailProfile );

			// Sets default operator if not provided through the profile
			if ( string.IsNullOrEmpty( emailProfile.DocProfile.Operator ) )
			{
				// An empty operator falls back to the logged-in user's id.
				emailProfile.DocProfile.Operator = RestConnector.LoginUser.user_id;
			}

			// RestConvert does not set the size as it is optional. It is set here from the file information
			emailProfile.DocProfile.Size = iwFileInfo.Length;

			// RestConvert does not set the filedate as it is optional. It is set here from the file information if the caller doesn't require enforce use of the emaildates
			if ( !bSetEmailDatesOnUpload )
			{
				emailProfile.DocProfile.FileEditDate = iwFileInfo.LastWriteTime;
			}

			var retData = docApi.Post( uploadFilePath, emailProfile );

			// Runs whether or not Post returned data.
			PostRequest( docApi );

            // Without a returned profile the method returns null and no after-upload notification
            // fires, although the before-upload one already has. Plug-ins can therefore see a
            // before without a matching after.
            if ( null != retData?.Profile )
            {
				retDoc = WRestConvert.ToWDocument( retData.Profile, RestConnector.ServerUrl );
				if ( retDoc != null )
				{
					retDoc.IsLatest = 1;

					/* write back the parent id, which is needed for behaviors */
					retDoc.Parent_ID = wDestinationFolder.ID;
					retDoc.UpdatePropertyByProfile( wProfileDoc );
					( WGlobals.PlugInHost as IWPlugInHostCallback )?.OnAfterDocumentUpload( retDoc, retDoc.Server?.Display_name, retDoc.IsCheckedOut ? retDoc.checkout_path : retDoc.FilePath );
				}
			}

			Log.TraceExit( retDoc?.ID ?? "" );
			return retDoc;
        }

		/// <summary>
		/// Same steps as UploadEmail, but it posts to the import endpoint and can flag the import
		/// as interactive.
		/// </summary>
		public IWDocument WcsBulkUploadEmail( IWObject wDestinationFolder, IWDocument wProfileDoc, string uploadFilePath, string auditComments, bool interactive, bool bSetEmailDatesOnUpload ) 
		{ 
			Log.TraceEnter();

			IWDocument retDoc = null;

			if ( wDestinationFolder == null || string.IsNullOrEmpty( wDestinationFolder.Database ) || string.IsNullOrEmpty( wDestinationFolder.ID ) )
			{
				throw new ArgumentNullException( nameof( wDestinationFolder ) );
			}

			if ( wProfileDoc == null || string.IsNullOrEmpty( wProfileDoc.Class ) || string.IsNullOrEmpty( wProfileDoc.Type ) )
			{
				throw new ArgumentNullException( nameof( wProfileDoc ) );
			}

			if ( string.IsNullOrEmpty( uploadFilePath ) )
			{
				throw new ArgumentNullException( nameof( uploadFilePath ) );
			}

			IfIWorkFileInfo iwFileInfo = IWorkFileInfo.CreateInstance( uploadFilePath );
			if ( false == iwFileInfo.Exists )
			{
				throw new ArgumentOutOfRangeException( nameof( uploadFilePath ) );
			}

			( WGlobals.PlugInHost as IWPlugInHostCallback )?.OnBeforeDocumentUpload( wProfileDoc, wProfileDoc.Server?.Display_name, uploadFilePath );

			var docApi = new WRestFolderDocumentsImport( wDestinationFolder.Database, wDestinationFolder.ID )
			{ Connector = RestConnector };
			WRestConvert.From( wProfileDoc, auditComments, out var emailProfile );

			// Sets default operator if not provided through the profile
			if ( string.IsNullOrEmpty( emailProfile.DocProfile.Operator ) )
			{
				emailProfile.DocProfile.Operator = RestConnector.LoginUser.user_id;
			}

			// RestConvert does not set the size as it is optional. It is set here from the file information
			emailProfile.DocProfile.Size = iwFileInfo.Length;

// RestConvert does not set the filedate as it is optional. It is set here from the file information if the caller doesn't require enforce use of the emaildates
			if ( !bSetEmailDatesOnUpload )
			{
				emailProfile.DocProfile.FileEditDate = iwFileInfo.LastWriteTime;
			}

			// The header is added only when interactive and must be added before Post to be sent.
			if ( interactive )
			{
				docApi.Headers.Add("X-Interactive-Import", "1");
			}

			var retData = docApi.Post( uploadFilePath, emailProfile );

			PostRequest( docApi );

			if ( null != retData?.Profile )
			{
				retDoc = WRestConvert.ToWDocument( retData.Profile, RestConnector.ServerUrl );
				if ( retDoc != null )
				{
					retDoc.IsLatest = 1;

					/* write back the parent id, which is needed for behaviors */
					retDoc.Parent_ID = wDestinationFolder.ID;
					retDoc.UpdatePropertyByProfile( wProfileDoc );
					( WGlobals.PlugInHost as IWPlugInHostCallback )?.OnAfterDocumentUpload( retDoc, retDoc.Server?.Display_name, retDoc.IsCheckedOut ? retDoc.checkout_path : retDoc.FilePath );
				}
			}

			Log.TraceExit( retDoc?.ID ?? "" );
			return retDoc;
		}

		/// <summary>
		/// Returns null when the server gives no profile. Unlike the uploads, Database and ID are
		/// not checked here.
		/// </summary>
		public IWEmailProfile GetEmailProfile( IWObject wObj)
		{
			Log.TraceEnter();

			if ( wObj == null )
			{
				throw new ArgumentNullException( nameof( wObj ) );
			}

			var handler = new WRestEmail( wObj.Database, wObj.ID )
			{ Connector = RestConnector };

			var retData = handler.Get()?.Profile;

			PostRequest( handler );

			WEmailDocument wEmail = null;

			if ( retData != null )
			{
				wEmail = new WEmailDocument(retData, RestConnector.ServerUrl);
			}

			Log.TraceExit();
			return wEmail;

		}

		/// <summary>
		/// This function gets email profiles which need be synced for Mailbox Insights.
		/// </summary>
		/// <param name="database">IDM database of the mailbox to retrieve the list of profiles from</param>
		/// <param name="after">Only get emails received after the specified timestamp (optional)</param>
		/// <param name="before">Only get emails received before the specified timestamp (optional)</param>
		/// <param name="recipients">Comma separated email addresses of the mailbox, needed for determining sentOutgoing (for ActiveSend feature)</param>
		/// <param name="limit">Maximum number of profiles to fetch</param>
		/// <param name="overflow">Boolean indicating whether passed limit was exceeded while fetching the list of profiles</param>
		/// <returns>Returns a list of email profiles</returns>
		public IWEmailProfile[] GetMailboxSyncCandidates( string database, DateTime? after, DateTime? before, string recipients, int limit, out bool overflow )
		{
			Log.TraceEnter();

			if ( string.IsNullOrEmpty( database ) )
			{
				throw new ArgumentException( nameof( database ) );
			}

			// The mapping below reads only these fields. A property added to that mapping also
			// needs its field requested here, or it stays empty.
			var fields = new[] { "msg_id" ,"id", "database", "create_date", "subject", "from", "to", "cc", "sent_date", "received_date", "has_attachment" };


			var handler = new WRestMailboxCandidates( database )
			{ Connector = RestConnector };

			var request = new WRestRequestContracts.MailboxSyncCandidateRequest
			{
				Limit = limit,
				Filter = new WRestRequestContracts.MailboxSyncCandidateFilter
				{
					CreateDateFrom = after,
					CreateDateTo = before,
					EmailAddresses = recipients.Split( ',' )
				},
				Fields = new WRestRequestContracts.ProfileFields { Fields = fields }
			};

			var retData = handler.Post( request );

			PostRequest( handler );

			overflow = false;
			var wEmailDocuments = new List< IWEmailProfile >();
			// A failed request gives an empty array and overflow false rather than an exception.
			if ( Succeeded && retData != null )
			{
				foreach( var profile in retData.Candidates )
				{
					wEmailDocuments.Add( new WEmailDocument
					{
						MsgId = profile.MsgId,
						DocNum = profile.DocumentNumber,
						ID = profile.Id,
						Database = profile.Database,
						CreateDate = profile.CreateDate,
						SentDate = profile.SentDate,
						ReceivedDate = profile.ReceivedDate,
						Subject = profile.Subject,
						From = Convert(profile.From),
						To = Convert(profile.To),
						CC = Convert(profile.CC),
						HasAttachment = profile.HasAttachment ?? false
					});
				}
				overflow = retData.Overflow;
			}

			Log.TraceExit( string.Format( "count: {0}", wEmailDocuments.Count ));
			return wEmailDocuments.ToArray();
		}
		
		/// <summary>
		/// Null or empty input gives an empty array, never null, so To, From and CC are always
		/// arrays.
		/// </summary>
		IWEmailAddress[] Convert( WRestResponseContracts.WRestEmailAddress[] addresses )
		{
			var eaList = new List< IWEmailAddress >();

			if ( addresses != null && addresses.Length > 0 )
			{
				foreach ( var address in addresses )
				{
					eaList.Add(new WEmailAddress
					{
						Name = address.Name,
						Address = address.Address
					});
				}
			}

			return eaList.ToArray();
		}

		/// <summary>
		/// Gets the records of email profiles
		/// </summary>
		/// <param name="restQuery">Optional query string for filtering the response</param>
		/// <returns>an array of IWEmail object</returns>
		public IWEmail[] GetRecentEMails( IWRestQuery restQuery = null )
		{
			Log.TraceEnter();

			var api = new WRestRecentEMails { Connector = RestConnector };

			api.Query.Add( restQuery );

			// The local UTC offset is sent negated, in minutes. UTC+2 sends "-120" and UTC-5 sends
			// "300", the same sign as JavaScript's getTimezoneOffset.
			api.Query.Add("timezone_offset", string.Format("{0}", -(int)(TimeZoneInfo.Local.GetUtcOffset(DateTime.Now).TotalMinutes)));

			var retData = api.Get();

			PostRequest( api );

			// This overload returns null when there are no items, while the other overloads return
			// an empty array. Null items stay as null entries, so positions match the response.
			List<IWEmail> wReturnEmails = null;
			ResponseAsJson = api.ResponseAsJson;

			if ( retData?.Results != null && retData.Results.Items?.Length > 0 )
			{
				wReturnEmails = new List<IWEmail>();
				foreach ( var emailProfile in retData.Results.Items )
				{
					IWEmail email = null;

					if (emailProfile != null)
					{
						email = new WEmail( emailProfile.ToJsonString<WRestResponseContracts.EmailProfileEx>( ) );
					}
					wReturnEmails.Add(email);
				}
			}


			Log.TraceExit( $"{wReturnEmails?.Count}" );
			return wReturnEmails?.ToArray();
		}

		/// <summary>
		/// Gets the email profiles having a date greater than provided days and matching with search conditions.
		/// </summary>
		/// <param name="combinedFilters">filter conditions to be passed in request body</param>
		/// <param name="limit">Maximum number of records to be returned in response</param>
		/// <param name="overflow">indicates whether the limit exceeds given limit or not</param>
		/// <param name="profileFields">List of fields to be returned in response</param>
		/// <returns>an array of IWEmail object</returns>
		public IWEmail[] GetRecentEMails( Dictionary<string, object> combinedFilters, int limit, out bool overflow, List<string> profileFields )
		{
			Log.TraceEnter();

			overflow = false;
			var api = new WRestRecentEMails { Connector = RestConnector };

			var responseData = api.Post( new WRestRecentEMails.PostData()
			{
				searchFilters = combinedFilters,
				emailProfileFields = new WRestRecentEMails.EmailProfileFields() { emailProfileFields = profileFields.ToArray() },
				Limit = limit,
				RecentDays = -(int)(TimeZoneInfo.Local.GetUtcOffset(DateTime.Now).TotalMinutes)
			}, out overflow);

			ResponseAsJson = api.ResponseAsJson;

			List<IWEmail> wReturnEmails = new List<IWEmail>();

			if (responseData != null && responseData.Length > 0)
			{
				foreach (var emailProfile in responseData)
				{
					IWEmail email = null;

					if (emailProfile != null)
					{
						email = new WEmail(emailProfile.ToJsonString<WRestResponseContracts.EmailProfileEx>());
					}
					wReturnEmails.Add(email);
				}
			}

			Log.TraceExit( $"{wReturnEmails.Count}" );
			return wReturnEmails.ToArray();
		}

		/// <summary>
		/// Searches emails based on specified filter conditions, limit, profile fields and calling database
		/// </summary>
		/// <param name="database">calling database from send-to-dms popup</param>
		/// <param name="filterParameters">search filters to be passed in request body</param>
		/// <param name="limit">maximum number of records to be returned in response</param>
		/// <param name="profileFields">List of fields to be returned in response</param>
		/// <param name="overflow">indicates whether the limit exceeds given limit or not</param>
		/// <returns>an array of IWEmail object</returns>
		public IWEmail[] SearchEmails( string database, Dictionary<string, object> filterParameters, int limit, List<string> profileFields, out bool overflow )
		{
			Log.TraceEnter();

			var restApi = new WRestSearchEmails(database) { Connector = RestConnector };

			var responseData = restApi.Post( new WRestSearchEmails.PostData()
			{

				SearchFilters = filterParameters,
				DocProfileFields = new WRestSearchEmails.DocProfileFields() { ProfileFields = profileFields.ToArray() },
				Limit = limit,
				RecentDays = -(int)(TimeZoneInfo.Local.GetUtcOffset(DateTime.Now).TotalMinutes)
			}, out overflow);

			PostRequest( restApi );

			List<IWEmail> wReturnEmails = new List<IWEmail>();
			ResponseAsJson = restApi.ResponseAsJson;

			if (responseData != null && responseData.Length > 0)
			{
				wReturnEmails = new List<IWEmail>();
				foreach (var emailProfile in responseData)
				{
					IWEmail email = null;

					if (emailProfile != null)
					{
						email = new WEmail(emailProfile.ToJsonString<WRestResponseContracts.EmailProfileEx>());
					}
					wReturnEmails.Add(email);
				}
			}

			Log.TraceExit( $"{wReturnEmails.Count}" );
			return wReturnEmails.ToArray();
		}

		#region IDisposable Support
		private bool disposedValue = false;

		protected virtual void Dispose( bool disposing )
		{
			if ( !disposedValue )
			{
				// Only records disposal, so repeated calls do nothing.
				disposedValue = true;
			}
		}

		public void Dispose( )
		{
			Dispose( true );
			GC.SuppressFinalize( this );
		}
		#endregion
	}
}
