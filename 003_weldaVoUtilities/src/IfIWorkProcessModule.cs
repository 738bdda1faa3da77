/*
 * Exposes a module's file path and its version information, the latter as IfIWorkFileVersionInfo.
 */
namespace weldaVo.Utilities
{
    public interface IfIWorkProcessModule
    {
        string FileName
        {
            get;
        }

        IfIWorkFileVersionInfo FileVersionInfo
        {
            get;
        }
    }
}
