namespace Com.weldaVo.Common
{
    /// <summary>
    /// Names of the criteria types used by the advanced search.
    /// </summary>
    internal static class AdvancedSearchCriteriaTypes
    {
        /// <summary>
        /// These strings are compared against criteria type names, so they must stay lower-case and
        /// unchanged.
        /// </summary>
        public const string WORKSPACES = "workspaces";
        public const string DOCUMENTS = "documents";
        public const string EMAILS = "emails";
        public const string FOLDERS = "folders";
        public const string DOCS_AND_EMAILS = "docsandemails";
        public const string CUSTOM_TAB_METADATA = "customtabmetadata";
    }
}
