/*
 * Wraps each event in an Envelope, with a null payload sent as JSON null, serialises it with the
 * shared engine settings and hands the text and session id to the callback.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CaldaTra.Engine;

public sealed class JsonClientSink : IEngineClientSink
{
    private readonly Action<string, string> _emit;
    public JsonClientSink(Action<string, string> emit) => _emit = emit;
    public void Send(string sessionId, string eventName, object? payload)
    {
        var envelope = new Envelope { Type = eventName, Payload = payload is null ? JValue.CreateNull() : JToken.FromObject(payload, EngineJson.Serializer) };
        _emit(sessionId, EngineJson.Serialize(envelope));
    }
}
