/*
 * Wraps a REST AppFeature record and exposes its flags as IWAppFeature properties, reading the
 * record again on each property call.
 */
using weldaVo.IWInterfaces;
using static weldaVo.Work.RestServices.WRestResponseContracts;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// The features the server offers; all off when the server sent none.
    /// </summary>
    public class WAppFeature : IWAppFeature
    {
        /// <summary>
        /// May be null; every property then falls back to false through its null-conditional and
        /// null-coalescing pair.
        /// </summary>
        private readonly AppFeature _feature;

        public WAppFeature(AppFeature feature)
        {
            _feature = feature;
        }

        /// <summary>
        /// For example, with a null record, ?. gives null for AppStore and ?? turns that into
        /// false.
        /// </summary>
        public bool AppStore => _feature?.AppStore ?? false;
        public bool EmailConversations => _feature?.EmailConversations ?? false;
        public bool EmailReply => _feature?.EmailReply ?? false;
        public bool Forms => _feature?.Forms ?? false;
        public bool GlobalUsers => _feature?.GlobalUsers ?? false;
        public bool LinkSite => _feature?.LinkSite ?? false;
        public bool Spm => _feature?.Spm ?? false;
        public bool SubclassNormalization => _feature?.SubclassNormalization ?? false;
        /// <summary>
        /// AppAuthInfo and AppAuthInfoV2 are separate flags, each read from the record on its own.
        /// </summary>
        public bool AppAuthInfo => _feature?.AppAuthInfo ?? false;
        public bool AppAuthInfoV2 => _feature?.AppAuthInfoV2 ?? false;
        public bool MailboxSync => _feature?.MailboxSync ?? false;
        public bool DocumentBulkImportSupport => _feature?.DocumentBulkImportSupport ?? false;
        public bool CustomDomains => _feature?.CustomDomains ?? false;
        public bool IpAddressAuthorization => _feature?.IpAddressAuthorization ?? false;
        public bool CloudWeldaVo => _feature?.CloudWeldaVo ?? false;
        public bool MultipleLanguageDocumentSearch => _feature?.MultipleLanguageDocumentSearch ?? false;
    }
}
