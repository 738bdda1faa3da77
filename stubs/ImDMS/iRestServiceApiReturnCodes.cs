// Stand-in for the document-management server's COM interop enum of REST client return codes; only the
// members that the weldaVo REST client reads. They mark failures that have no HTTP status.
namespace ImDMS
{
    public enum iRestServiceApiReturnCodes
    {
        INTERNAL_ERROR = 1,
        INVALID_AUTH_TOKEN = 401
    }
}
