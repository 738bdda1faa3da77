/*
 * Preprocessing outcomes returned as long: Success 0, Cancel 1, Error 2.
 */
namespace Welvitor.OfficeAddin.Net.AddinManager
{
    internal enum ProcessingState
    {
        Success = 0, Cancel, Error
    }
}
