namespace Com.weldaVo.Common
{
	/// <summary>
	/// Document Custom property mapping API names to camel case variable names
	/// Note: Do not change the camel case to any other naming convention
	/// </summary>
	internal class CustomPropertyMapping
	{
		/// <summary>
		/// the following are custom properties
		/// </summary>
		public const string LAST_PRF_UPDATE_UTCTIME =	"LastUpdateUtcTime";
		/// <summary>
		/// These values are matched as property names elsewhere, so renaming them changes which
		/// property is read or written.
		/// </summary>
		public const string LAST_PROCESS_NAME =			"LastProcess";
	}
}
