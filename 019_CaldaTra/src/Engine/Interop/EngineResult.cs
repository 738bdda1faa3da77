/*
 * Named integer result codes from the native engine: zero means success and each negative value
 * names a distinct failure.
 */
namespace CaldaTra.Engine.Interop;

/// <summary>
/// Native engine result codes.
/// </summary>
internal static class EngineResult
{
    public const int Ok = 0;
    public const int NotInitialized = -1;
    public const int UnknownSession = -2;
    public const int EngineCreationFailed = -3;
    public const int BufferTooSmall = -4;
    public const int InternalError = -5;
    public const int AlreadyInitialized = -6;
    public const int MessageRejected = -7;
}
