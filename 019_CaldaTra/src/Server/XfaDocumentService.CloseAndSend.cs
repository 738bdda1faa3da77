using CaldaTra.Messages;
using Serilog;
using Serilog.Context;
using System.Diagnostics;

namespace CaldaTra.Server
{
	public partial class XfaDocumentService
	{
		public void CloseDocument(string connectionId)
		{
			using var connectionPushed = LogContext.PushProperty("ConnectionId", connectionId);
			using var processPushed = LogContext.PushProperty("ProcessId", Process.GetCurrentProcess().Id);
			var state = _connectionStates[connectionId];
			// The document raises DocumentClosed, whose handler tells the client.
			state.Worker.Enqueue(() => state.Document.Close());
		}

		/// <summary>
		/// Sends a message under the client method name that its type declares.
		/// </summary>
		public void SendMessage<T>(string connectionId, T message) where T : MessageBase<T>
		{
			_sink.Send(connectionId, T.SignalRFunction, message);
		}
	}
}
