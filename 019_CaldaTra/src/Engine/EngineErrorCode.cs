namespace CaldaTra.Engine;

/// <summary>
/// Result codes of the engine's entry points: zero is success, failures are negative (the same
/// numbers as <see cref="Interop.EngineResult"/> where both name one).
/// </summary>
public static class EngineErrorCode
{
    public const int Success = 0;
    public const int NotInitialized = -1;
    public const int UnknownSession = -2;
    public const int InitFailed = -3;
    public const int InternalError = -5;
    public const int AlreadyInitialized = -6;
    public const int MalformedMessage = -7;
    public const int InvalidOptions = -8;
}
