using weldaVo.IWInterfaces;
using weldaVo.iwObjects;
using weldaVo.Work.RestServices;

namespace Com.weldaVo.iwCommandUtilities
{
	public static class WDocProfileManager
	{
		/// <summary>
		/// The profile of the server document that a local file is the copy of, as the Drive reports
		/// it; null when the file is no such copy or the Drive does not answer.
		/// </summary>
		public static IWDocument GetWDocumentFromPath(string path)
		{
			DriveDocProfile profile = new WDriveDocumentProfile().Post(path);
			return profile == null ? null : WDriveDocument.Parse(profile)?.DocumentProfile;
		}
	}
}
