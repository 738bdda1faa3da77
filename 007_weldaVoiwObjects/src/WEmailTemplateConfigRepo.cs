/*
 * Supplies the settings for email template configuration to the shared configuration repository
 * base: the field name, the setting category, and folders under the system work root named after
 * the server. It defines no per-file configuration paths.
 */
using System.Collections.Generic;
using weldaVo.IWInterfaces;
using weldaVo.Utilities;
using System.IO;

namespace weldaVo.iwObjects
{
	internal class WEmailTemplateConfigRepo : WConfigRepo
	{
		private const string EMAIL_TEMPLATE_CONFIG_FIELD_NAME = "EmailTemplate";
		private const string EMAIL_TEMPLATE_SETTING_CATEGORY = "email.template";
		private const string EMAIL_TEMPLATE_CONFIG_FOLDER = "Templates\\{0}";
		/// <summary>
		/// For example, with server name "srv1", downloads are staged in
		/// Root\Downloads\Templates\srv1, while the default folder is Root\Templates\srv1.
		/// </summary>
		private const string EMAIL_TEMPLATE_CONFIG_STAGING_FOLDER_TEMPLATE = @"Downloads\Templates\{0}";
		private readonly string serverName;

		public WEmailTemplateConfigRepo(string serverName)
		{
			this.serverName = serverName;
		}

		public override string GetDownloadRootFolder()
		{
			return Path.Combine(SysWorkFolder.Root,
				string.Format(EMAIL_TEMPLATE_CONFIG_STAGING_FOLDER_TEMPLATE, serverName));
		}
		protected override string GetDefaultConfigFolder()
		{
			return Path.Combine(SysWorkFolder.Root,
				string.Format(EMAIL_TEMPLATE_CONFIG_FOLDER, serverName));
		}
		/// <summary>
		/// Returns null because email templates have no file-specific configuration path.
		/// </summary>
		protected override string GetSpecificConfigurationPath(string fileName)
		{
			return null;
		}
		/// <summary>
		/// Returns null rather than an empty dictionary, so callers get no specific paths from this
		/// repository.
		/// </summary>
		public override Dictionary<string, string> GetSpecificConfigurationPaths()
		{
			return null;
		}
		public override string ConfigFieldName
		{
			get
			{
				return EMAIL_TEMPLATE_CONFIG_FIELD_NAME;
			}
		}
		public override string SettingCategory
		{
			get
			{
				return EMAIL_TEMPLATE_SETTING_CATEGORY;
			}
		}
	}
}
