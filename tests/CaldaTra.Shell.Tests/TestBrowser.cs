/*
 * Records each message the shell sends as a parsed JSON element and raises MessageReceived with a
 * serialized object of response, name and data, so tests can push front-end messages into the
 * shell's handlers. Sent is locked on every add and lookup. SentOf filters it by the string in
 * each message's "response" property.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Threading.Tasks;
using CaldaTra;

namespace CaldaTra.Shell.Tests
{
    /// <summary>
    /// Stands in for the WebView2 front end: keeps what the shell sends and hands in the front end's messages.
    /// </summary>
    public class TestBrowser : IBrowserService
    {
        public event EventHandler<MessageReceivedEventArgs> MessageReceived;

        public List<JsonElement> Sent { get; } = new List<JsonElement>();

        public bool IsInitialized { get; private set; }

        public Task Initialize(int portNumber)
        {
            IsInitialized = true;
            return Task.CompletedTask;
        }

        public void SendMessage(Func<string> messageGenerator)
        {
            // Clone detaches the root element from its JsonDocument, so the stored element stays
            // readable on its own after the document is gone.
            lock (Sent)
                Sent.Add(JsonDocument.Parse(messageGenerator()).RootElement.Clone());
        }

        public void Receive(string response, string name = "", string data = "")
        {
            MessageReceived?.Invoke(this, new MessageReceivedEventArgs(JsonSerializer.Serialize(new { response, name, data })));
        }

        public List<JsonElement> SentOf(string response)
        {
            lock (Sent)
                return Sent.FindAll(m => m.GetProperty("response").GetString() == response);
        }
    }
}
