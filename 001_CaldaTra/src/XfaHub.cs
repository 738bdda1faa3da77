/*
 * A SignalR hub that passes each client call to the injected IDocumentService, keyed by the
 * connection id, so every connection works on its own document. On connect it registers a new
 * XfaDocument and starts a stopwatch in a static dictionary shared by all hub instances. SendOpen
 * later takes that stopwatch out and hands it to OpenDocument, so the measured time runs from
 * connection to the first document data. Every method pushes ConnectionId and ProcessId into the
 * Serilog log context for the length of its work. The methods return void, so the client gets no
 * return value from them.
 */
using System.Collections.Concurrent;
using System.Diagnostics;

using Microsoft.AspNetCore.SignalR;

using Serilog;
using Serilog.Context;

using CaldaTra.Messages;

using Newtonsoft.Json;
using System.Text;

namespace CaldaTra;

/// <summary>
/// The client hub for communication with the server.
/// </summary>
public class XfaHub(IDocumentService XfaDocumentService) : Hub
{
    /// <summary>
    /// Static because SignalR creates a new hub instance for each invocation, so an instance field
    /// would not survive from OnConnectedAsync to SendOpen. Concurrent because many connections
    /// call in at the same time.
    /// </summary>
    private static readonly ConcurrentDictionary<string, Stopwatch> _perfTimers = new();

    public override async Task OnConnectedAsync()
    {
        // The using blocks dispose the pushed properties when the block ends, so the ids tag only
        // log events written inside it.
        using (LogContext.PushProperty("ConnectionId", Context.ConnectionId))
        using (LogContext.PushProperty("ProcessId", Environment.ProcessId))
        {
            Log.Information("Client connected. Starting perf timer.");
            var sw = new Stopwatch();
            sw.Start();
            // The indexer overwrites any existing entry for this connection id rather than
            // throwing.
            _perfTimers[Context.ConnectionId] = sw;
            // The document is registered under the connection id before any client message can
            // arrive, and every later call finds it by that same id.
            XfaDocumentService.NewDocument(Context.ConnectionId, new XfaDocument());
        }
        await base.OnConnectedAsync();
    }

    public override async Task OnDisconnectedAsync(Exception? exception)
    {
        using (LogContext.PushProperty("ConnectionId", Context.ConnectionId))
        using (LogContext.PushProperty("ProcessId", Environment.ProcessId))
        {
            Log.Information("Client disconnected");
            // Runs whether the client closed cleanly or the exception is non-null.
            XfaDocumentService.Disconnect(Context.ConnectionId);
        }
        await base.OnDisconnectedAsync(exception);
    }

    public void SendOpen(SendOpenMessage message)
    {
        using (LogContext.PushProperty("ConnectionId", Context.ConnectionId))
        using (LogContext.PushProperty("ProcessId", Environment.ProcessId))
        {
            // Log elapsed time from connection to receiving document data
            Stopwatch? sw = null;
            // TryRemove hands the timer to the first SendOpen only. A second SendOpen on the same
            // connection finds nothing, logs no timing and passes a null stopwatch.
            if (_perfTimers.TryRemove(Context.ConnectionId, out var timer))
            {
                Log.Information("Time to receive document data from client: {ElapsedMilliseconds} ms", timer.ElapsedMilliseconds);
                sw = timer;
            }

            // The check comes after the timer has been removed, so a retry after this failure
            // opens the document with a null stopwatch. The exception propagates out of the hub
            // method to SignalR.
            if (message.Data == null)
            {
                Log.Error("OpenMessage Data is null");
                throw new Exception("OpenMessage Data is null");
            }
            Log.Information("Opening document on server");
            // sw is null when no timer was found, so OpenDocument must accept a missing stopwatch.
            XfaDocumentService.OpenDocument(Context.ConnectionId, message.Data, sw);

        }
    }

    public void SendClose()
    {
        using (LogContext.PushProperty("ConnectionId", Context.ConnectionId))
        using (LogContext.PushProperty("ProcessId", Environment.ProcessId))
        {
            Log.Information("Closing document");
            XfaDocumentService.CloseDocument(Context.ConnectionId);
        }
    }

    public void SendSaveAs(SaveAsMessage message)
    {
        using (LogContext.PushProperty("ConnectionId", Context.ConnectionId))
        using (LogContext.PushProperty("ProcessId", Environment.ProcessId))
        {
            Log.Information("Saving document as {Flatten}", message.Flatten);
            XfaDocumentService.SaveAsDocument(Context.ConnectionId, message.Flatten);
        }
    }

    public void SendUpdate(UpdateMessage message)
    {
        using (LogContext.PushProperty("ConnectionId", Context.ConnectionId))
        using (LogContext.PushProperty("ProcessId", Environment.ProcessId))
        {
            // Writes the field name and its value to the log at Information level on every update.
            Log.Information("Updating document: {Name} = {Value}", message.Name, message.Value);
            XfaDocumentService.UpdateDocument(Context.ConnectionId, message);
        }
    }

    public void SendGetPages(GetPagesMessage message)
    {
        using (LogContext.PushProperty("ConnectionId", Context.ConnectionId))
        using (LogContext.PushProperty("ProcessId", Environment.ProcessId))
        {
            Log.Information("Getting pages: FirstPage = {FirstPage}, NumPages = {NumPages}", message.FirstPage, message.NumPages);
            // FirstPage and NumPages are passed through without range checks here, so the service
            // decides how out-of-range pages are handled.
            XfaDocumentService.GetDocumentPages(Context.ConnectionId, message.FirstPage, message.NumPages);
        }
    }

    public void DeleteAnnotation(DeleteAnnotationMessage message)
    {
        using (LogContext.PushProperty("ConnectionId", Context.ConnectionId))
        using (LogContext.PushProperty("ProcessId", Environment.ProcessId))
        {
            Log.Information("Deleting annotation: PageIndex = {PageIndex}, UID = {UID}", message.PageIndex, message.Uid);
            XfaDocumentService.DeleteAnnotation(Context.ConnectionId, message.PageIndex, message.Uid);
        }
    }

    public void UpdateAnnotation(UpdateAnnotationMessage message)
    {
        using (LogContext.PushProperty("ConnectionId", Context.ConnectionId))
        using (LogContext.PushProperty("ProcessId", Environment.ProcessId))
        {
            // Annotation may be null and is forwarded as received.
            XfaDocumentService.UpdateAnnotation(Context.ConnectionId, message.PageIndex, message.Annotation);
        }
    }

    public void AddMarkup(AddMarkupMessage message)
    {
        using (LogContext.PushProperty("ConnectionId", Context.ConnectionId))
        using (LogContext.PushProperty("ProcessId", Environment.ProcessId))
        {
            Log.Information("Adding markup: PageIndex = {PageIndex}", message.PageIndex);
            // Markup and Popup may each be null and are forwarded unchecked.
            XfaDocumentService.AddMarkup(Context.ConnectionId, message.PageIndex, message.Markup, message.Popup);
        }
    }

    public void SendReset()
    {
        using (LogContext.PushProperty("ConnectionId", Context.ConnectionId))
        using (LogContext.PushProperty("ProcessId", Environment.ProcessId))
        {
            Log.Information("Resetting document");
            XfaDocumentService.ResetDocument(Context.ConnectionId);
        }
    }

    public void SendUndo()
    {
        using (LogContext.PushProperty("ConnectionId", Context.ConnectionId))
        using (LogContext.PushProperty("ProcessId", Environment.ProcessId))
        {
            Log.Information("Undoing last action");
            XfaDocumentService.UndoDocument(Context.ConnectionId);
        }
    }

    public void SendRedo()
    {
        using (LogContext.PushProperty("ConnectionId", Context.ConnectionId))
        using (LogContext.PushProperty("ProcessId", Environment.ProcessId))
        {
            Log.Information("Redoing last action");
            XfaDocumentService.RedoDocument(Context.ConnectionId);
        }
    }

    public void SendSave()
    {
        using (LogContext.PushProperty("ConnectionId", Context.ConnectionId))
        using (LogContext.PushProperty("ProcessId", Environment.ProcessId))
        {
            Log.Information("Saving document");
            XfaDocumentService.SaveDocument(Context.ConnectionId);
        }
    }

    public void SendSaveOnExit()
    {
        using (LogContext.PushProperty("ConnectionId", Context.ConnectionId))
        using (LogContext.PushProperty("ProcessId", Environment.ProcessId))
        {
            Log.Information("Saving document on exit");
            XfaDocumentService.SaveOnExitDocument(Context.ConnectionId);
        }
    }

    public void SendEmail()
    {
        using (LogContext.PushProperty("ConnectionId", Context.ConnectionId))
        using (LogContext.PushProperty("ProcessId", Environment.ProcessId))
        {
            Log.Information("Emailing document");
            XfaDocumentService.EmailDocument(Context.ConnectionId);
        }
    }

    public void NotifyFieldEdit(UserInputMessage message)
    {
        using (LogContext.PushProperty("ConnectionId", Context.ConnectionId))
        using (LogContext.PushProperty("ProcessId", Environment.ProcessId))
        {
            Log.Information("Editing field");
            // Unpacks the message into separate arguments, so a change to UserInputMessage's
            // fields means changing this call too.
            XfaDocumentService.NotifyFieldEdit(Context.ConnectionId, message.Name, message.Change, message.Value, message.StartSelection, message.EndSelection);
        }
    }

    public void SendMessageBoxResult(MessageBoxResultMessage message)
    {
        using (LogContext.PushProperty("ConnectionId", Context.ConnectionId))
        using (LogContext.PushProperty("ProcessId", Environment.ProcessId))
        {
            Log.Information("MessageBox result received: {Result}", message.Result);
            // Result may be null if the client omitted it.
            XfaDocumentService.MessageBoxResult(Context.ConnectionId, message.Result);
        }
    }

    public void SendFilePickerResult(FilePickerResultMessage message)
    {
        using (LogContext.PushProperty("ConnectionId", Context.ConnectionId))
        using (LogContext.PushProperty("ProcessId", Environment.ProcessId))
        {
            // Joins the paths only for logging. For paths "a" and "b" the logged text is "a; b; ",
            // with a trailing separator.
            var b = new StringBuilder();
            foreach(var path in message.Paths)
            {
                b.Append(path).Append("; ");
            }
            Log.Information("File picker result received. Paths: {Paths}", b.ToString());
            // The original Paths collection is forwarded, not the joined log string.
            XfaDocumentService.FilePickerResult(Context.ConnectionId, message.Paths);
        }
    }
}
