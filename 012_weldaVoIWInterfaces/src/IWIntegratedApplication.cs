using System;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    //============================================================================
    /// <summary>
    /// Provide a root interface for all integrated office applications so that
    /// some very basic operation can be executed.
    /// IM8 Status: AD
    /// </summary>
    //============================================================================
    [ComVisible(true),Guid("6C118C70-3CC3-48D5-AD51-78D5105F9805")]
    public interface IWIntegratedApplication
    {
		//========================================================================
		/// <summary>
		/// Determine whether the target file is opened in this application
		/// </summary>
		/// <param name="fileName">target file path</param>
        /// <param name="integratedDoc"></param>
        /// <returns>true when opened, false otherwise</returns>
        //========================================================================
        bool IsFileOpened(string fileName, out IWIntegratedDocument integratedDoc);
		

		//========================================================================
		/// <summary>
		/// Determine whether the target file is already opened in this application.
		/// This method is used to determin whether the source reference document 
		/// is already opened in this application so that WD.office add-in
		/// can take proper action to the reference document. Because WD.File
		/// only records the source reference file path, we can not simply call
		/// IsFileOpened to determine whether the reference document is opened.
		/// For example, in the very beginning of the reference document saving,
		/// it will be saved in a temporary folder, and then copied to the real
		/// reference file source folder, this will cause the file not found problem.
		/// Whereas if we use RecordedID as a key to determine the file open status,
		/// we would get correct information.
		/// </summary>
		/// <param name="wSource">Source WD.File</param>
		/// <param name="validateSourceFileOpened">Need check source file has been opened</param>
        /// <param name="integratedDoc">out parameter to return document object.</param>
		/// <returns>true if file is opened, otherwise return false.</returns>
        //========================================================================
        bool IsFileOpenedBySource(IWDriveDocument wSource, bool validateSourceFileOpened, out IWIntegratedDocument integratedDoc);
		

		//========================================================================
		/// <summary>
		/// Determines whether the application call IRdm::ReleaseComObject method when it exit or
		/// an Office process is porcessing a DMS job.
		/// </summary>
		//========================================================================
		bool ReleaseComObject
		{
			// When true, the application releases its COM objects on exit or during a DMS job.
			set;
			// Read to decide whether COM objects must be released.
			get;
		}
    }
}
