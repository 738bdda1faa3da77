/*
 * Runs a WebSocket server in which each connection gets its own ConnectionState holding a fresh
 * XfaDocument. The connection handler creates that state, registers it in a shared dictionary and
 * subscribes to the document's events. Each of those events serializes a reply and sends it back
 * on the same socket. The message handler looks up the sender's state and passes the text to
 * HandleMessage. HandleMessage builds a typed request through MessageFactory and runs it on the
 * thread pool, under the document's lock when the request asks for it. Malformed or unknown
 * requests surface as MessageParsingException and are counted in NumMessagesIgnored.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Net.WebSockets;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PHS.Networking.Enums;
using PHS.Networking.Events.Args;
using PHS.Networking.Server.Enums;
using PHS.Networking.Server.Events.Args;
using WebsocketsSimple.Core.Events.Args;
using WebsocketsSimple.Server;
using WebsocketsSimple.Server.Events.Args;
using WebsocketsSimple.Server.Models;

namespace CaldaTra
{
    public class XfaMessageServer
    {
        /// <summary>
        /// Holds per-connection data. Document is created on connect and lives as long as the
        /// connection's entry in connectionStates.
        /// </summary>
        public class ConnectionState
        {
            public XfaDocument Document;
            public IList<int> VisiblePages = new List<int>();
        }

        private readonly IWebsocketServer server;
        private readonly int Port;
        /// <summary>
        /// Counts only messages that ended in MessageParsingException. Messages from unregistered
        /// connections and other exceptions are not counted.
        /// </summary>
        private int numMessagesIgnored;
        public int NumMessagesIgnored => numMessagesIgnored;
        /// <summary>
        /// Interlocked keeps increments from concurrent callers from being lost.
        /// </summary>
        private void LogMessageIgnored() => System.Threading.Interlocked.Increment(ref numMessagesIgnored);

        /// <summary>
        /// Maps connection IDs to their state and is used from the server's event callbacks. Every
        /// read and write in this class locks on the dictionary itself.
        /// </summary>
        private readonly Dictionary<string, ConnectionState> connectionStates = new Dictionary<string, ConnectionState>();
        /// <summary>
        /// Holds the path opened by the next connection after startup. It is then cleared, so later
        /// connections start with an empty document.
        /// </summary>
        public string FileToOpen = "";

        public class MessageParsingException : Exception { }

        public XfaMessageServer(string filepath = "", int port = 8081)
        {
            Port = port;
            FileToOpen = filepath;

            Logger.Log(Logger.LogLevel.INFO, $"Listening for websockets on port: {port}");
            
            // Handlers are attached in the constructor so they are already in place when Start
            // begins accepting connections.
            server = new WebsocketServer(new ParamsWSServer(port));
            server.ConnectionEvent += Server_ConnectionEvent;
            server.MessageEvent += Server_MessageEvent;
            server.ErrorEvent += Server_ErrorEvent;
            server.ServerEvent += Server_ServerEvent;
        }

        private void Server_ServerEvent(object sender, ServerEventArgs args)
        {
            if (args.ServerEventType == ServerEventType.Started)
                Logger.Log(Logger.LogLevel.INFO, $"Listening for WebSockets on port: {Port}");
            else
                Logger.Log(Logger.LogLevel.INFO, $"Stopped listening for WebSockets on port: {Port}");
        }

        private void Server_ErrorEvent(object sender, WSErrorServerEventArgs args)
        {
            Logger.Log(Logger.LogLevel.ERROR, "Server error: " + args.Message);
        }

        private void Server_MessageEvent(object sender, WSMessageServerEventArgs args)
        {
            try {
                var connectionId = args.Connection.ConnectionId;
                ConnectionState connectionState;
                bool found;
                // Only the lookup is locked, and handling runs outside the lock. A message whose
                // connection has no entry is dropped without logging.
                lock (connectionStates)
                    found = connectionStates.TryGetValue(connectionId, out connectionState);
                if (found)
                    XfaMessageServer.HandleMessage(connectionState, args.Message);
            }
            catch (MessageParsingException) {
                Logger.Log(Logger.LogLevel.ERROR, "Couldn't parse message, likely malformed");
                LogMessageIgnored();
            }
            catch (Exception e) {
                // Handle runs inside Task.Run, so exceptions thrown while a request executes stay
                // in that task and never reach these catches. Only parsing and factory errors
                // arrive here.
                Logger.Log(Logger.LogLevel.ERROR, e.Message);
            }
        }

        private void Server_ConnectionEvent(object sender, WSConnectionServerEventArgs args)
        {
            var connectionID = args.Connection.ConnectionId;
            var eventType = args.ConnectionEventType;
            if (eventType == ConnectionEventType.Connected)
            {
                ConnectionState state = new ConnectionState
                {
                    Document = new XfaDocument()
                };
                // Dictionary.Add throws if this ID is already present.
                lock (connectionStates)
                    connectionStates.Add(connectionID, state);

                // Each subscription captures this connection's socket, so a document's events go
                // only to the client that owns it. They are attached before the Open call below,
                // so events raised while opening the startup file reach the client.
                state.Document.DocumentOpened += (object domain, DocumentOpenedEventArgs eventArgs) =>
                {
                    XfaMessageServer.OnDocumentOpened(args.Connection.Websocket, state.Document);
                };
                state.Document.DocumentFailedToOpen += (object domain, DocumentFailedToOpenEventArgs eventArgs) =>
                {
                    XfaMessageServer.OnDocumentFailedToOpen(args.Connection.Websocket, state.Document);
                };
                state.Document.DocumentPagesRequested += (object domain, DocumentPagesRequestedEventArgs eventArgs) =>
                {
                    XfaMessageServer.OnPagesRequested(args.Connection.Websocket, state.Document, eventArgs);
                };
                state.Document.DocumentClosed += (object domain, DocumentClosedEventArgs eventArgs) =>
                {
                    XfaMessageServer.OnDocumentClosed(args.Connection.Websocket);
                };
                state.Document.DocumentStateChanged += (object domain, DocumentUpdatedEventArgs eventArgs) =>
                {
                    XfaMessageServer.OnDocumentUpdated(args.Connection.Websocket, state.Document, eventArgs);
                };
                state.Document.DocumentFetched += (object domain, DocumentFetchedEventArgs eventArgs) =>
                {
                    XfaMessageServer.OnDocumentFetched(args.Connection.Websocket, state.Document, eventArgs);
                };
                state.Document.MessageBoxShown += (object domain, MessageBoxEventArgs eventArgs) =>
                {
                    XfaMessageServer.OnMessageBoxShown(args.Connection.Websocket, state.Document, eventArgs);
                };
                state.Document.SignaturesListed += (object domain, SignaturesListArgs eventArgs) =>
                {
                    XfaMessageServer.OnSignaturesListed(args.Connection.Websocket, state.Document, eventArgs);
                };

                // Handle a pdf being set by the FileArgumentCallback
                if (!String.IsNullOrEmpty(FileToOpen))
                {
                    // Loads the startup file from disk and passes its bytes with the bare file
                    // name. FileToOpen is then cleared so only this connection opens it.
                    state.Document.Open(System.IO.File.ReadAllBytes(FileToOpen), System.IO.Path.GetFileName(FileToOpen));
                    FileToOpen = "";
                }
            }
            else if(eventType == ConnectionEventType.Disconnect)
            {
                // Removing the entry makes later messages with this ID fall through the lookup in
                // Server_MessageEvent.
                lock (connectionStates)
                    connectionStates.Remove(connectionID);
            }

            Logger.Log(Logger.LogLevel.INFO, $"{connectionID} {args.ConnectionEventType}");
        }

        public void Start()
        {
            server.Start();
        }

        public void Stop()
        {
            foreach(var connection in server.Connections)
            {
                // Each disconnect is waited on before the next, so Stop blocks until every client
                // is closed. Only then is the server stopped and disposed.
                server.DisconnectConnectionAsync(connection, WebSocketCloseStatus.NormalClosure, "Disconnect").Wait();
            }

            server.Stop();
            server.Dispose();
        }

        public bool IsRunning()
        {
            try
            {
                // After Stop disposes the server, reading this property can throw
                // ObjectDisposedException, which is reported as not running.
                return server.IsServerRunning;
            }
            catch (ObjectDisposedException)
            {
                return false;
            }
        }

        /// <summary>
        /// Sends only the info message. The content message is built and returned to the caller,
        /// and the DocumentOpened subscription discards it.
        /// </summary>
        public static ContentMessage OnDocumentOpened(WebSocket socket, INativeXfaAPI api)
        {
            Logger.Log(Logger.LogLevel.INFO, "Document opened");

            var contents = MessageHelpers.GenerateContentMessage(api);

            {
                var message = MessageHelpers.GenerateInfoMessage(api);
                string messageStr = JsonConvert.SerializeObject(message);
                MessageHelpers.SendMessage(socket, messageStr);
            }

            return contents;
        }

        public static void OnDocumentFailedToOpen(WebSocket socket, INativeXfaAPI api)
        {
            // Shows an error box through the document API, then sends a fetch reply under the
            // "saveonexit" name with null data.
            api.ShowMessage("The file cannot be opened.", "Error", MessageType.Error);
            XfaMessageServer.OnDocumentFetched(
                socket,
                api,
                new DocumentFetchedEventArgs(SaveOnExitMessage.RequestName, null)
            );
        }

        public static void OnDocumentClosed(WebSocket socket)
        {
            Logger.Log(Logger.LogLevel.INFO,"Document closed");

            string message = MessageHelpers.GenerateClosedMessage();

            MessageHelpers.SendMessage(socket, message);
        }

        public static void OnDocumentUpdated(WebSocket socket, INativeXfaAPI api, DocumentUpdatedEventArgs args)
        {
            // When only state changed, the message is built from an empty DocumentDifference
            // instead of the document's last change.
            ChangeCollections.DocumentDifference diff =
                args.ContentChanged ? api.LastChange() : new ChangeCollections.DocumentDifference();
            var message = MessageHelpers.GetDifferenceMessage(api, diff);

            string messageStr = JsonConvert.SerializeObject(message);
            MessageHelpers.SendMessage(socket, messageStr);
        }

        public static void OnDocumentFetched(WebSocket socket, INativeXfaAPI api, DocumentFetchedEventArgs args)
        {
            Logger.Log(Logger.LogLevel.INFO, "Document fetched");

            var message = MessageHelpers.GenerateFetchMessage(args.EventName, args.Data);
            MessageHelpers.SendMessage(socket, message);
        }

        public static void OnMessageBoxShown(WebSocket socket, INativeXfaAPI api, MessageBoxEventArgs args)
        {
            Logger.Log(Logger.LogLevel.INFO, "Message box shown");

            var message = MessageHelpers.GenerateMessageBoxMessage(args.Type, args.Title, args.Description, args.ButtonLabels);
            MessageHelpers.SendMessage(socket, message);
        }

        public static void OnPagesRequested(WebSocket socket, INativeXfaAPI api, DocumentPagesRequestedEventArgs args)
        {
            // Logs an inclusive range: FirstPage 3 with NumPages 2 prints "Pages 3-4 requested".
            Logger.Log(Logger.LogLevel.INFO, "Pages " + args.FirstPage + '-' + (args.FirstPage + args.NumPages - 1) + " requested");

            {
                // Builds page contents for the requested range only, not the whole document.
                var message = MessageHelpers.GenerateContentMessage(api, args.FirstPage, args.NumPages);
                string messageStr = JsonConvert.SerializeObject(message);
                MessageHelpers.SendMessage(socket, messageStr);
            }
        }

        public static void OnSignaturesListed(WebSocket socket, INativeXfaAPI api, SignaturesListArgs args)
        {
            Logger.Log(Logger.LogLevel.INFO, $"{args.Signatures.Count} signatures listed");

            var message = MessageHelpers.GetSignatureListMessage(args.Signatures);

            string messageStr = JsonConvert.SerializeObject(message);
            MessageHelpers.SendMessage(socket, messageStr);
        }

        static void HandleMessage(ConnectionState state, string message)
        {
            try {
                // This parse only converts a JsonReaderException into MessageParsingException. Its
                // result is discarded, and CreateMessage parses the text again.
                JObject json = JObject.Parse(message);
            }
            catch(JsonReaderException ex) {
                Logger.Log(Logger.LogLevel.ERROR, ex.Message);
                throw new MessageParsingException();
            }

            var msgObject = MessageFactory.CreateMessage(message);

            // A null here means the request name matched no class, so the message counts as
            // ignored.
            if (msgObject == null)
                throw new MessageParsingException();

            Logger.Log(Logger.LogLevel.INFO, "Message received: " + msgObject.GetType().Name);

            // A false result from Handle is only logged, and nothing is sent back from this
            // method.
            Action<ConnectionState> handleExecution = (state) =>
            {
                if (!msgObject.Handle(state))
                    Logger.Log(Logger.LogLevel.ERROR, "Something went wrong trying to execute the message");
            };

            // Task.Run is not awaited, so HandleMessage returns before the request runs, and tasks
            // from one connection have no guaranteed order. The lock only keeps locked requests
            // from overlapping.
            if (msgObject.NeedsLock())
            {
                // Run async thread task
                Task.Run(() =>
                {
                    // The using block disposes the object from GetLock even when Handle throws.
                    using(state.Document.GetLock())
                    {
                        handleExecution(state);
                    }
                });
            }
            else
            {
                Task.Run(() =>
                {
                    handleExecution(state);
                });
            }
        }
    }
}
