/*
 * Downloads a file from an absolute URL to a local path through the base agent's connector. It
 * readies the target directory or existing file first, then reports success from the base class's
 * Succeeded state.
 */
using System;
using System.IO;
using weldaVo.IWInterfaces;
using weldaVo.Utilities;
using weldaVo.Work.RestServices;


namespace weldaVo.iwObjects
{
	public class WRestFileAgent : WRestOnlineAgentBase, IWRestFileAgent
	{
		/// <summary>
		/// Settable factory, so callers can replace how agents are built.
		/// </summary>
		public static Func< IWRestConnector, IWRestFileAgent > CreateInstance { get; set; } = delegate( IWRestConnector c )
		{
			return new WRestFileAgent( c );
		};

		public WRestFileAgent( IWRestConnector c ) : base( c )
		{
		}

		public bool DownloadFile( string fileUrl, string localFilePath )
		{
			Log.TraceEnter();

			bool bRetValue = false;
			// Malformed or relative URLs are rejected before anything on disk changes.
			if ( false == Uri.IsWellFormedUriString( fileUrl, UriKind.Absolute ) )
			{
				throw new ArgumentOutOfRangeException( nameof( fileUrl ) );
			}

			string directory = Path.GetDirectoryName( localFilePath );
			if ( false == IWorkDirectory.Exists( directory ) )
			{
				IWorkDirectory.CreateDirectory( directory );
			}
			else if ( IWorkFile.Exists( localFilePath ) )
			{
				// Resetting attributes clears a read-only flag that could block overwriting the
				// file.
				IWorkFile.SetAttributes( localFilePath, FileAttributes.Normal );
			}

			var handler = new WRestFileDownload ( ) { Connector = RestConnector };

			handler.Get( fileUrl, localFilePath);

			PostRequest( handler );

			// Succeeded is read only after PostRequest handles the request.
			bRetValue = Succeeded;

			Log.TraceExit( $"{bRetValue}" );
			return bRetValue;
		}

		#region IDisposable Support
		private bool disposedValue = false;

		protected virtual void Dispose( bool disposing )
		{
			if ( !disposedValue )
			{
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
