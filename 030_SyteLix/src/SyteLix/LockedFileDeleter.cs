/*
 * Deletes a file for an installer session: if a plain delete throws, the file is renamed to a
 * unique name in the temp folder, which frees its original path, and is then registered with
 * Windows for deletion at next reboot, logging each step.
 */
using System.Runtime.InteropServices;
using Microsoft.Deployment.WindowsInstaller;
using System.IO;
using System.ComponentModel;

namespace SyteLix
{
    class LockedFileDeleter
    {

		/// <summary>
		/// SetLastError = true lets Marshal.GetLastWin32Error return this call's error code for the
		/// failure messages.
		/// </summary>
		[DllImport("kernel32.dll", SetLastError = true)]
		internal static extern bool MoveFileEx(
			string lpExistingFileName,
			string lpNewFileName,
			MoveFileFlags dwFlags
		);

		internal enum MoveFileFlags
		{
			MOVEFILE_REPLACE_EXISTING = 1,
			MOVEFILE_COPY_ALLOWED = 2,
			MOVEFILE_DELAY_UNTIL_REBOOT = 4,
			MOVEFILE_WRITE_THROUGH = 8
		};

		Session installerSession;

		public LockedFileDeleter(Session installerSession)
        {
			this.installerSession = installerSession;
        }

		private string getTempFileLocation(string fileToMove)
        {
			var tempFolderLocation = System.IO.Path.GetTempPath();
			// GetTempPath ends with a separator, so appending a GUID yields a new extensionless
			// file name directly in the temp folder.
			tempFolderLocation += System.Guid.NewGuid().ToString();
			return tempFolderLocation;
        }

		private void moveFileToTempFolderAndDelete(string fileToMove)
        {
			var tempFileLocation = getTempFileLocation(fileToMove);
			installerSession.Log("Moving " + fileToMove + " to " + tempFileLocation);
			// Without REPLACE_EXISTING or COPY_ALLOWED the move fails if the destination exists or
			// is on another volume; WRITE_THROUGH holds the call until the move is flushed.
			var moveSucceeded = LockedFileDeleter.MoveFileEx(fileToMove, tempFileLocation, LockedFileDeleter.MoveFileFlags.MOVEFILE_WRITE_THROUGH);
			if (moveSucceeded)
			{
				installerSession.Log("Moved file sucessfully.");
				markForDeletionOnReboot(tempFileLocation);

			}
			else
			{
				var errMsg = "Move file failed with error: " + new Win32Exception(Marshal.GetLastWin32Error()).Message;
				throw new System.Exception(errMsg);
			}
        }

		private void markForDeletionOnReboot(string tempDestination)
        {
			// A null new name with DELAY_UNTIL_REBOOT schedules deletion at restart; failure is
			// only logged, leaving the file in temp.
			var deleteScheduled = LockedFileDeleter.MoveFileEx(tempDestination, null, LockedFileDeleter.MoveFileFlags.MOVEFILE_DELAY_UNTIL_REBOOT);
			if (deleteScheduled)
			{
				installerSession.Log("Sucessfully marked " + tempDestination + " for delete on reboot");
			}
			else
			{
				installerSession.Log("Failed to mark " + tempDestination + " for delete on reboot with error: " + new Win32Exception(Marshal.GetLastWin32Error()).Message);
			}
		}

		/// <summary>
		/// Deletes the file by first trying a normal delete and if that fails with an exception, 
		/// moves the file to the temp folder and marks it for delete on reboot.
		/// </summary>
		/// <param name="fileToDelete">The file to delete</param>
		public void DeleteFile(string fileToDelete)
        {
			// A missing path is skipped silently.
			if (System.IO.File.Exists(fileToDelete))
			{
				try
				{
					installerSession.Log("Trying to delete file: " + fileToDelete);
					System.IO.File.Delete(fileToDelete);
				}
				catch
				{
					// Any exception triggers the fallback, whose move failure reaches the caller
					// as System.Exception.
					installerSession.Log("Delete failed. Try move to temp folder and mark for deletion on reboot");
					moveFileToTempFolderAndDelete(fileToDelete);
				}
			}
        }
    }
}
