/*
 * COM-visible host operations: opening a document and removing a file from the recently-used list.
 */
using System;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
	[ComVisible(true)]
	[Guid("FC92D5B1-A749-4FFB-8062-FDA4D71A6750")]
	public interface IWApplication
	{
		/// <summary>
		/// Cancel is passed by ref, so the callee can report cancellation back to the caller.
		/// </summary>
		int OpenDocument(string fileName, IWEnumAttemptFileOperation fileType, ref bool Cancel);
		bool RemoveFromFileMRU(string fileName);
	}
}
