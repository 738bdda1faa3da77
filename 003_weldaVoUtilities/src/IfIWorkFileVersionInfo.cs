/*
 * Exposes only the file version text from a file's version information.
 */
namespace weldaVo.Utilities
{
    public interface IfIWorkFileVersionInfo
    {
        string FileVersion
        {
            get;
        }
    }
}
