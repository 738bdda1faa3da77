// Stand-in for the iDRS SDK's image source kinds.
namespace IDRSNET
{
    public enum ImageSource
    {
        isUnknown = 0,
        isScannedPage = 1,
    }
}
