namespace weldaVo.Work.RestServices
{
    /// <summary>
    /// POST (bulk import) a document into a folder: libraries/{library}/folders/{id}/documents/import.
    /// </summary>
    public class WRestFolderDocumentsImport : WRestFolderDocuments
    {
        private const string OPERATION = "libraries/{0}/folders/{1}/documents/import";

        public WRestFolderDocumentsImport(string library, string folderId) : base(OPERATION, library, folderId)
        {
        }
    }
}
