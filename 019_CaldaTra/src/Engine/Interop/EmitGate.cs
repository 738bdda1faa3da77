namespace CaldaTra.Engine.Interop;

/// <summary>Guards the host emit callback: once closed, further emits are discarded, and
/// closing waits for in-flight emits to drain so the host can release the callback.</summary>
internal sealed class EmitGate
{
    private Action<string, string>? _emit;
    private int _inFlight;

    public EmitGate(Action<string, string> emit) => _emit = emit;

    public void Emit(string sessionId, string envelopeJson)
    {
        // Counted before reading the callback, so Close never sees zero while an emit that already
        // read a non-null callback is running.
        Interlocked.Increment(ref _inFlight);
        try
        {
            var emit = Volatile.Read(ref _emit);
            if (emit is null) return;
            emit(sessionId, envelopeJson);
        }
        finally { Interlocked.Decrement(ref _inFlight); }
    }

    /// <summary>Stops further emits and waits for in-flight ones to drain.</summary>
    public bool Close(TimeSpan timeout)
    {
        // Cleared atomically; emits starting afterwards read null and return without calling the
        // host.
        Interlocked.Exchange(ref _emit, null);
        // Returns false if in-flight emits outlast the timeout.
        return SpinWait.SpinUntil(() => Volatile.Read(ref _inFlight) == 0, timeout);
    }
}
