namespace Com.weldaVo.Common
{
    /// <summary>
    /// Each constant is an exact lowercase literal naming one kind of advanced search result, so
    /// editing a string changes the value while the name stays the same.
    /// </summary>
    static class AdvancedSearchCriteriaTypes
    {
        public const string WORKSPACES = "workspaces";
        public const string DOCUMENTS = "documents";
        public const string EMAILS = "emails";
        public const string FOLDERS = "folders";

        /*
        //This is a "hack" to get docs and emails to return in a search type of "all"
        //While this is being finished on the server.   Once finished the client will always
        //get both document and emails back
        */
        public const string DOCS_AND_EMAILS = "docsandemails";
        public const string CUSTOM_TAB_METADATA = "customtabmetadata";
    }
}
