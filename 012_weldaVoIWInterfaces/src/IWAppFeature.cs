/*
 * A read-only set of feature switches, one bool per feature. Callers test individual properties
 * rather than a flags value, so adding a feature means adding a property to this interface.
 */
namespace weldaVo.IWInterfaces
{
	public interface IWAppFeature
	{
		// base features to enable WorkWeb
		bool AppStore { get; }
		bool EmailConversations { get; }
		bool EmailReply { get; }
		bool Forms { get; }
		bool GlobalUsers { get; }
		bool LinkSite { get; }
		bool Spm { get; }
		bool SubclassNormalization { get; }
		bool AppAuthInfo { get; }
        bool AppAuthInfoV2 { get; }
		bool MailboxSync { get; }
        bool DocumentBulkImportSupport { get; }
        bool CustomDomains { get; }
        bool IpAddressAuthorization { get; }
        bool CloudWeldaVo { get; }
        bool MultipleLanguageDocumentSearch { get; }
    }
}
