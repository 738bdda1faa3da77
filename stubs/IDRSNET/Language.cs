// Stand-in for the iDRS SDK's recognition languages; each maps to a tesseract language in COcrContext.
namespace IDRSNET
{
    public enum Language
    {
        English = 0,
        German = 1,
        French = 2,
        Italian = 3,
        Spanish = 4,
        Dutch = 5,
        Portuguese = 6,
    }
}
