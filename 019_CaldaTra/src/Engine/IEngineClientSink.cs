namespace CaldaTra.Engine;

// The engine's outbound seam: delivers a named event with its payload to a
// client session. The engine's own code references only this abstraction;
// the concrete sink is supplied by the host.
public interface IEngineClientSink
{
    /// <summary>
    /// The engine's code calls this for outbound events and depends on no concrete transport; the
    /// host supplies the sink.
    /// </summary>
    void Send(string sessionId, string eventName, object payload);
}
