using weldaVo.IWInterfaces;
using weldaVo.Utilities;

namespace weldaVo.iwObjects
{
	/// <summary>
	/// Downloads email templates for a single server, and only once TIME_TO_DOWNLOAD has passed
	/// since the last retrieval unless IgnoreTimeThreshold is set.
	/// </summary>
	public class WEmailTemplateDownload : WConfigDownload
	{
		/// <summary>
		/// Name of the mutex that serialises access to the template folders. Changing it lets
		/// concurrent downloads overlap.
		/// </summary>
		private const string EMAIL_TEMPLATE_ACCESS_MUTEX_OBJECT = "8016F1DB-957D-4D6A-B912-533F9D27441E";
		private const int TIME_TO_DOWNLOAD = 12;

		private WConfigRepo configRepo;

		protected override string MutexName
		{
			get
			{
				return EMAIL_TEMPLATE_ACCESS_MUTEX_OBJECT;
			}
		}
		protected override System.DateTime TimeLastDownloaded
		{
			get
			{
				// The last download time is stored under the repo's field name, "EmailTemplate".
				return GetRetrievalDateTime(ConfigRepo.ConfigFieldName);
			}
		}
		internal override WConfigRepo ConfigRepo
		{
			get
			{
				return configRepo;
			}
		}
		public WEmailTemplateDownload(IiClientV2 webAPIService, string serverName)
			: base(webAPIService, TIME_TO_DOWNLOAD)
		{
			configRepo = new WEmailTemplateConfigRepo(serverName);
		}
		/// <summary>
		/// Returns a new WConfigDownloadInstance
		/// </summary>
		/// <param name="webAPIService">An instance of the webconnector.</param>
		/// <param name="serverName">servername is only needed for WC, do NOT pass for weldaVo Server.</param>
		/// <param name="bIgnoreTimeThreshold">Force the call to download even if the time threshold is not passed.</param>
		public static IWConfigDownload GetInstance(IiClientV2 webAPIService, string serverName, bool bIgnoreTimeThreshold)
		{
			return new WEmailTemplateDownload(webAPIService, serverName) { IgnoreTimeThreshold = bIgnoreTimeThreshold };
		}
		/// <summary>
		/// Always reports the current server as home, so the home-server check never blocks a
		/// template download.
		/// </summary>
		protected override HomeServerStatus ServerIsHomeServer()
		{
			return HomeServerStatus.IsCurrentHome;
		}
	}
}
