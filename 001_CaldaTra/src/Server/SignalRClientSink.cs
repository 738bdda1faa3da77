using Microsoft.AspNetCore.SignalR;
using CaldaTra.Engine;

/// <summary>
/// Sends events to a specific SignalR client by UUID only.
/// No connection lookups – the UUID is the SignalR ConnectionId.
/// </summary>
namespace CaldaTra.Server;

/// <summary>
/// Routes engine events to one client; the session id passed in is used directly as the SignalR
/// connection id, so a mismatched id reaches no one.
/// </summary>
public sealed class SignalRClientSink : IEngineClientSink
{
    private readonly IHubContext<XfaHub> _hub;

    public SignalRClientSink(IHubContext<XfaHub> hub)
    {
        _hub = hub;
    }

    public void Send(string sessionId, string eventName, object? payload)
    {
        var client = _hub.Clients.Client(sessionId);

        // SendAsync is not awaited, so delivery failures never reach the caller and events to one
        // client may still be in flight when the next is sent.
        if (payload is not null)
            client.SendAsync(eventName, payload);
        else
            client.SendAsync(eventName);
    }
}
