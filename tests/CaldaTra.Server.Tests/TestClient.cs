/*
 * Wraps a SignalR hub connection so tests can await server messages one by one. Each subscribed
 * client method gets its own unbounded channel, its handler writes into that channel, and
 * NextAsync reads the next item with a timeout.
 */
using System.Collections.Concurrent;
using System.Threading.Channels;
using Microsoft.AspNetCore.SignalR.Client;
using Newtonsoft.Json.Linq;

namespace CaldaTra.Server.Tests;

/// <summary>
/// A hub connection that queues what the server sends, per client method.
/// </summary>
public sealed class TestClient : IAsyncDisposable
{
    /// <summary>
    /// Client methods the server sends without arguments; a JSON null is queued for each so
    /// NextAsync still returns.
    /// </summary>
    private static readonly string[] NoPayload = ["ReceiveClosed", "ReceiveFailedToOpen", "ReceiveRequestMarkupRendering"];
    private readonly ConcurrentDictionary<string, Channel<JToken>> _received = new();
    public HubConnection Connection { get; }

    private TestClient(HubConnection connection, IEnumerable<string> methods)
    {
        Connection = connection;
        foreach (var method in methods)
        {
            // Only the methods named here get a handler; messages for any other method are not
            // queued.
            var channel = Queue(method);
            if (NoPayload.Contains(method))
                connection.On(method, () => channel.Writer.TryWrite(JValue.CreateNull()));
            else
                connection.On<JToken>(method, payload => channel.Writer.TryWrite(payload));
        }
    }

    public static async Task<TestClient> ConnectAsync(ServerFixture server, params string[] methods)
    {
        var connection = await server.ConnectAsync();
        return new TestClient(connection, methods);
    }

    /// <summary>
    /// Through GetOrAdd, NextAsync on an unsubscribed method waits on a new, empty channel until it
    /// times out.
    /// </summary>
    private Channel<JToken> Queue(string method) => _received.GetOrAdd(method, _ => Channel.CreateUnbounded<JToken>());

    public async Task<JToken> NextAsync(string method, int seconds = 20)
    {
        // On timeout ReadAsync throws OperationCanceledException, which fails the test.
        using var timeout = new CancellationTokenSource(TimeSpan.FromSeconds(seconds));
        return await Queue(method).Reader.ReadAsync(timeout.Token);
    }

    /// <summary>
    /// Opens the PDF and waits for its document info.
    /// </summary>
    public async Task<JToken> OpenAsync(byte[] pdf)
    {
        await Connection.InvokeAsync("SendOpen", new { data = TestPdf.DataUrl(pdf) });
        return await NextAsync("ReceiveInfo");
    }

    public ValueTask DisposeAsync() => Connection.DisposeAsync();
}
