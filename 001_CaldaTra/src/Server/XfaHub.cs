/*
 * Exposes per-connection document operations to SignalR clients, and every call into the document
 * service is keyed by the caller's ConnectionId. Connecting registers a new empty document for the
 * connection and starts a stopwatch in a static map shared by all hub instances. SendOpen later
 * hands that stopwatch to the open handler, and disconnecting tells the service to release the
 * connection. Every public method pushes ConnectionId and ProcessId onto the Serilog log context
 * for the length of its body, so the SignalR log sink can route lines written there to that client
 * alone. Calls that accept file paths require a local caller unless configuration disables the
 * check.
 */
using Microsoft.AspNetCore.SignalR;
using CaldaTra.Messages;
using System.Collections.Concurrent;
using System.Text;
using System.Net;

namespace CaldaTra.Server;

public class XfaHub : Hub
{
    private readonly IDocumentService _XfaDocumentService;
    /// <summary>
    /// Static because SignalR builds a hub instance per invocation, so a timer started in
    /// OnConnectedAsync must still be found by a later SendOpen running on another instance.
    /// </summary>
    private static readonly ConcurrentDictionary<string, System.Diagnostics.Stopwatch> _perfTimers = new();

    /// <summary>
    /// Comes from dependency injection. Because hub instances are short-lived, state kept across
    /// calls lives only in the static timer map or in the service.
    /// </summary>
    public XfaHub(IDocumentService XfaDocumentService)
    {
        _XfaDocumentService = XfaDocumentService;
    }

    /// <summary>
    /// A missing HTTP context or remote address counts as remote. IPv4 or IPv6 loopback, or a
    /// remote address equal to the server's local address, counts as local.
    /// </summary>
    private bool IsLocalConnection()
    {
        var httpContext = Context.GetHttpContext();

        if (httpContext is null)
            return false;

        var remoteIp = httpContext.Connection.RemoteIpAddress;
        if (remoteIp is null)
            return false;

        // The string comparison catches the usual loopback forms. IsLoopback below also accepts
        // any other 127.x.x.x address.
        if (remoteIp.ToString() == "127.0.0.1" || remoteIp.ToString() == "::1")
            return true;

        if (IPAddress.IsLoopback(remoteIp))
            return true;

        var localIp = httpContext.Connection.LocalIpAddress;
        // A client reaching the server through the machine's own non-loopback address, with both
        // ends on the same address, is treated as local.
        if (localIp is not null && remoteIp.Equals(localIp))
            return true;

        return false;
    }

    public override async Task OnConnectedAsync()
    {
        // The properties apply only inside the using blocks. The log sink uses ConnectionId to
        // send the lines written here to this client only.
        using (Serilog.Context.LogContext.PushProperty("ConnectionId", Context.ConnectionId))
        using (Serilog.Context.LogContext.PushProperty("ProcessId", System.Diagnostics.Process.GetCurrentProcess().Id))
        {
            Serilog.Log.Information("Client connected. Starting perf timer.");
            // Still running when SendOpen passes it to the open handler, so its reading there
            // includes the time between connecting and opening.
            var sw = new System.Diagnostics.Stopwatch();
            sw.Start();
            _perfTimers[Context.ConnectionId] = sw;
            // Registers a fresh empty document under this ConnectionId; OnDisconnectedAsync asks
            // the service to release it.
            _XfaDocumentService.NewDocument(Context.ConnectionId, new CaldaTra.XfaDocument());
        }
        await base.OnConnectedAsync();
    }

    public override async Task OnDisconnectedAsync(Exception? exception)
    {
        using (Serilog.Context.LogContext.PushProperty("ConnectionId", Context.ConnectionId))
        using (Serilog.Context.LogContext.PushProperty("ProcessId", System.Diagnostics.Process.GetCurrentProcess().Id))
        {
            Serilog.Log.Information("Client disconnected");
            // Runs for both clean and faulted disconnects. The exception is only passed on to the
            // base class.
            _XfaDocumentService.Disconnect(Context.ConnectionId);
        }
        await base.OnDisconnectedAsync(exception);
    }

    public async Task SendOpen(SendOpenMessage message)
    {
        using (Serilog.Context.LogContext.PushProperty("ConnectionId", Context.ConnectionId))
        using (Serilog.Context.LogContext.PushProperty("ProcessId", System.Diagnostics.Process.GetCurrentProcess().Id))
        {
            // Because of the short-circuit, configuration is read only for remote callers. The
            // handler receives true for a local caller or when the file path check is disabled.
            bool localConnection = IsLocalConnection() || ConfigurationService.GetConfiguration().DisableFilePathAccessSecurityCheck;

            System.Diagnostics.Stopwatch? _swOpen = null;
            // Leaves the stopwatch null when no entry exists, so the handler can be given null.
            _perfTimers.TryGetValue(Context.ConnectionId, out _swOpen);

            // Awaited inside the using blocks, so the pushed properties flow with the async
            // context through the whole handler.
            await CaldaTra.Engine.OpenRequestHandler.HandleAsync(
                _XfaDocumentService,
                Context.ConnectionId,
                message,
                localConnection,
                _swOpen);
        }
    }

    public void SendClose()
    {
        using (Serilog.Context.LogContext.PushProperty("ConnectionId", Context.ConnectionId))
        using (Serilog.Context.LogContext.PushProperty("ProcessId", System.Diagnostics.Process.GetCurrentProcess().Id))
        {
            Serilog.Log.Information("Closing document");
            _XfaDocumentService.CloseDocument(Context.ConnectionId);
        }
    }


    public void SendSaveAs(SaveAsMessage message)
    {
        using (Serilog.Context.LogContext.PushProperty("ConnectionId", Context.ConnectionId))
        using (Serilog.Context.LogContext.PushProperty("ProcessId", System.Diagnostics.Process.GetCurrentProcess().Id))
        {
            // Both flags are logged as structured properties and passed to the service unchanged.
            Serilog.Log.Information("Saving document as {Flatten} {ForPrint}", message.Flatten, message.ForPrint);
            _XfaDocumentService.SaveAsDocument(Context.ConnectionId, message.Flatten, message.ForPrint);
        }
    }

    public void SendUpdate(UpdateMessage message)
    {
        using (Serilog.Context.LogContext.PushProperty("ConnectionId", Context.ConnectionId))
        using (Serilog.Context.LogContext.PushProperty("ProcessId", System.Diagnostics.Process.GetCurrentProcess().Id))
        {
            // Name, value and uid are logged before the service receives the whole message.
            Serilog.Log.Information("Updating document: {Name} = {Value} (uid {Uid})", message.Name, message.Value, message.Uid);
            _XfaDocumentService.UpdateDocument(Context.ConnectionId, message);
        }
    }

    public void SendSign(SignMessage message)
    {
        using (Serilog.Context.LogContext.PushProperty("ConnectionId", Context.ConnectionId))
        using (Serilog.Context.LogContext.PushProperty("ProcessId", System.Diagnostics.Process.GetCurrentProcess().Id))
        {
            // Runs before logging and before the service call, so a remote caller naming a logo
            // path gets an exception and nothing is signed.
            EnsureFilePathAccessAllowed(message.Appearance?.LogoPath);
            Serilog.Log.Information("Signing document: {Name} with a {CertType} certificate", message.Name, message.CertType);
            _XfaDocumentService.SignDocument(Context.ConnectionId, message);
        }
    }

    public void SendGetPages(GetPagesMessage message)
    {
        using (Serilog.Context.LogContext.PushProperty("ConnectionId", Context.ConnectionId))
        using (Serilog.Context.LogContext.PushProperty("ProcessId", System.Diagnostics.Process.GetCurrentProcess().Id))
        {
            // Page numbers reach the service unchanged; the hub checks no range.
            Serilog.Log.Information("Getting pages: FirstPage = {FirstPage}, NumPages = {NumPages}", message.FirstPage, message.NumPages);
            _XfaDocumentService.GetDocumentPages(Context.ConnectionId, message.FirstPage, message.NumPages);
        }
    }

    public void SendSearch(SearchMessage message)
    {
        using (Serilog.Context.LogContext.PushProperty("ConnectionId", Context.ConnectionId))
        using (Serilog.Context.LogContext.PushProperty("ProcessId", System.Diagnostics.Process.GetCurrentProcess().Id))
        {
            // Only the three option flags are logged, but the whole message goes to the service.
            Serilog.Log.Information("Searching document: WholeWords = {WholeWords}, CaseSensitive = {CaseSensitive}, IncludeComments = {IncludeComments}", message.WholeWords, message.CaseSensitive, message.IncludeComments);
            _XfaDocumentService.Search(Context.ConnectionId, message);
        }
    }

    public void SendCancelSearch()
    {
        using (Serilog.Context.LogContext.PushProperty("ConnectionId", Context.ConnectionId))
        using (Serilog.Context.LogContext.PushProperty("ProcessId", System.Diagnostics.Process.GetCurrentProcess().Id))
        {
            Serilog.Log.Information("Cancelling search");
            // Cancels by ConnectionId alone, so it refers to whatever search the service runs for
            // this connection.
            _XfaDocumentService.CancelSearch(Context.ConnectionId);
        }
    }

    public void DeleteAnnotation(DeleteAnnotationMessage message)
    {
        using (Serilog.Context.LogContext.PushProperty("ConnectionId", Context.ConnectionId))
        using (Serilog.Context.LogContext.PushProperty("ProcessId", System.Diagnostics.Process.GetCurrentProcess().Id))
        {
            Serilog.Log.Information("Deleting annotation: PageIndex = {PageIndex}, UID = {UID}", message.PageIndex, message.Uid);
            _XfaDocumentService.DeleteAnnotation(Context.ConnectionId, message.PageIndex, message.Uid);
        }
    }

    public void OpenFileAttachmentAnnotation(OpenFileAttachmentAnnotationMessage message)
    {
        using (Serilog.Context.LogContext.PushProperty("ConnectionId", Context.ConnectionId))
        using (Serilog.Context.LogContext.PushProperty("ProcessId", System.Diagnostics.Process.GetCurrentProcess().Id))
        {
            // No log line is written here. The pushed context still tags any lines the service
            // writes.
            _XfaDocumentService.OpenFileAttachmentAnnotation(Context.ConnectionId, message.PageIndex, message.Uid, message.LaunchType, message.Serialize);
        }
    }

    /// <summary>
    /// Only file attachment annotations carry a path to check. Any other annotation type, or null,
    /// passes without a check.
    /// </summary>
    private void EnsureFilePathAccessAllowed(CaldaTra.BaseAnnotation? annotation)
    {
        if (annotation is CaldaTra.FileAttachmentAnnotation fileAttachment)
            EnsureFilePathAccessAllowed(fileAttachment.FilePath);
    }

    private void EnsureFilePathAccessAllowed(string? filePath)
    {
        // A null or empty path needs no check, so even a remote caller passes here.
        if (string.IsNullOrEmpty(filePath))
            return;

        Configuration config = ConfigurationService.GetConfiguration();
        // Throws only for a remote caller with the check enabled. The exception ends the hub call
        // before the service is reached and comes back to the caller as a failed invocation.
        if (!IsLocalConnection() && !config.DisableFilePathAccessSecurityCheck)
        {
            // The address falls back to "unknown" when there is no HTTP context or address.
            Serilog.Log.Error("File path access denied for remote connection: {RemoteIp}, FilePath: {FilePath}", Context.GetHttpContext()?.Connection?.RemoteIpAddress?.ToString() ?? "unknown", filePath);
            throw new UnauthorizedAccessException("File path access is only allowed from local connections");
        }
    }

    public void UpdateAnnotation(UpdateAnnotationMessage message)
    {
        using (Serilog.Context.LogContext.PushProperty("ConnectionId", Context.ConnectionId))
        using (Serilog.Context.LogContext.PushProperty("ProcessId", System.Diagnostics.Process.GetCurrentProcess().Id))
        {
            // Runs before the service call, so a disallowed path stops the whole update.
            EnsureFilePathAccessAllowed(message.Annotation);
            _XfaDocumentService.UpdateAnnotation(Context.ConnectionId, message.PageIndex, message.Annotation);
        }
    }

    public void AddMarkup(AddMarkupMessage message)
    {
        using (Serilog.Context.LogContext.PushProperty("ConnectionId", Context.ConnectionId))
        using (Serilog.Context.LogContext.PushProperty("ProcessId", System.Diagnostics.Process.GetCurrentProcess().Id))
        {
            // The popup and appearance source are not checked; only the markup's path is.
            EnsureFilePathAccessAllowed(message.Markup);
            Serilog.Log.Information("Adding markup: PageIndex = {PageIndex}", message.PageIndex);
            _XfaDocumentService.AddMarkup(Context.ConnectionId, message.PageIndex, message.Markup, message.Popup, message.AppearanceSource);
        }
    }

    public void FlattenAnnotation(FlattenAnnotationMessage message)
    {
        using (Serilog.Context.LogContext.PushProperty("ConnectionId", Context.ConnectionId))
        using (Serilog.Context.LogContext.PushProperty("ProcessId", System.Diagnostics.Process.GetCurrentProcess().Id))
        {
            // Uses an interpolated string, so page and id become part of the message text rather
            // than structured properties.
            Serilog.Log.Information(message.FlattenAll ? "Flattening all annotations." : $"Flattening annotation: page {message.PageIndex} id {message.Uid}");
            _XfaDocumentService.FlattenAnnotation(Context.ConnectionId, message.FlattenAll, message.PageIndex, message.Uid);
        }
    }

    /// <summary>
    /// Reset and the parameterless calls after it (undo, redo, print, save, save on exit, email,
    /// fetch for verification) each log one fixed line and forward only the ConnectionId.
    /// </summary>
    public void SendReset()
    {
        using (Serilog.Context.LogContext.PushProperty("ConnectionId", Context.ConnectionId))
        using (Serilog.Context.LogContext.PushProperty("ProcessId", System.Diagnostics.Process.GetCurrentProcess().Id))
        {
            Serilog.Log.Information("Resetting document");
            _XfaDocumentService.ResetDocument(Context.ConnectionId);
        }
    }

    public void SendUndo()
    {
        using (Serilog.Context.LogContext.PushProperty("ConnectionId", Context.ConnectionId))
        using (Serilog.Context.LogContext.PushProperty("ProcessId", System.Diagnostics.Process.GetCurrentProcess().Id))
        {
            Serilog.Log.Information("Undoing last action");
            _XfaDocumentService.UndoDocument(Context.ConnectionId);
        }
    }

    public void SendRedo()
    {
        using (Serilog.Context.LogContext.PushProperty("ConnectionId", Context.ConnectionId))
        using (Serilog.Context.LogContext.PushProperty("ProcessId", System.Diagnostics.Process.GetCurrentProcess().Id))
        {
            Serilog.Log.Information("Redoing last action");
            _XfaDocumentService.RedoDocument(Context.ConnectionId);
        }
    }

    public void SendPrint()
    {
        using (Serilog.Context.LogContext.PushProperty("ConnectionId", Context.ConnectionId))
        using (Serilog.Context.LogContext.PushProperty("ProcessId", System.Diagnostics.Process.GetCurrentProcess().Id))
        {
            Serilog.Log.Information("Printing document");
            _XfaDocumentService.PrintDocument(Context.ConnectionId);
        }
    }

    public void SendSave()
    {
        using (Serilog.Context.LogContext.PushProperty("ConnectionId", Context.ConnectionId))
        using (Serilog.Context.LogContext.PushProperty("ProcessId", System.Diagnostics.Process.GetCurrentProcess().Id))
        {
            Serilog.Log.Information("Saving document");
            _XfaDocumentService.SaveDocument(Context.ConnectionId);
        }
    }

    public void SendSaveOnExit()
    {
        using (Serilog.Context.LogContext.PushProperty("ConnectionId", Context.ConnectionId))
        using (Serilog.Context.LogContext.PushProperty("ProcessId", System.Diagnostics.Process.GetCurrentProcess().Id))
        {
            Serilog.Log.Information("Saving document on exit");
            _XfaDocumentService.SaveOnExitDocument(Context.ConnectionId);
        }
    }

    public void SendEmail()
    {
        using (Serilog.Context.LogContext.PushProperty("ConnectionId", Context.ConnectionId))
        using (Serilog.Context.LogContext.PushProperty("ProcessId", System.Diagnostics.Process.GetCurrentProcess().Id))
        {
            Serilog.Log.Information("Emailing document");
            _XfaDocumentService.EmailDocument(Context.ConnectionId);
        }
    }

    public void SendFetchForVerification()
    {
        using (Serilog.Context.LogContext.PushProperty("ConnectionId", Context.ConnectionId))
        using (Serilog.Context.LogContext.PushProperty("ProcessId", System.Diagnostics.Process.GetCurrentProcess().Id))
        {
            Serilog.Log.Information("Fetching document for signature verification");
            _XfaDocumentService.FetchDocumentForVerification(Context.ConnectionId);
        }
    }

    public void NotifyFieldEdit(UserInputMessage message)
    {
        using (Serilog.Context.LogContext.PushProperty("ConnectionId", Context.ConnectionId))
        using (Serilog.Context.LogContext.PushProperty("ProcessId", System.Diagnostics.Process.GetCurrentProcess().Id))
        {
            // The fixed line leaves out the field name and typed text; name, change, value and
            // selection range go only to the service.
            Serilog.Log.Information("Editing field");
            _XfaDocumentService.NotifyFieldEdit(Context.ConnectionId, message.Name, message.Change, message.Value, message.StartSelection, message.EndSelection);
        }
    }

    public void SendMessageBoxResult(MessageBoxResultMessage message)
    {
        using (Serilog.Context.LogContext.PushProperty("ConnectionId", Context.ConnectionId))
        using (Serilog.Context.LogContext.PushProperty("ProcessId", System.Diagnostics.Process.GetCurrentProcess().Id))
        {
            // The result is forwarded as given; the hub does not check which prompt it answers.
            Serilog.Log.Information("MessageBox result received: {Result}", message.Result);
            _XfaDocumentService.MessageBoxResult(Context.ConnectionId, message.Result);
        }
    }

    public void SendFilePickerResult(FilePickerResultMessage message)
    {
        using (Serilog.Context.LogContext.PushProperty("ConnectionId", Context.ConnectionId))
        using (Serilog.Context.LogContext.PushProperty("ProcessId", System.Diagnostics.Process.GetCurrentProcess().Id))
        {
            StringBuilder s = new();

            foreach (string path in message.Paths)
                s.Append(path).Append("; ");

            // Files may be null; the count is then logged as 0.
            Serilog.Log.Information("File picker result received. Paths: {Paths}, files sent as data: {FileCount}", s.ToString(), message.Files?.Count ?? 0);

            var paths = message.Paths;
            // Remote callers without the configuration override keep their file data but lose
            // every path. The list is swapped for an empty one instead of throwing, so the result
            // still reaches the service. Example: a remote caller sending two paths and one file
            // passes an empty list and that one file.
            if (paths.Count > 0 && !IsLocalConnection() && !ConfigurationService.GetConfiguration().DisableFilePathAccessSecurityCheck)
            {
                Serilog.Log.Warning("Ignoring file picker paths from a remote connection: {RemoteIp}", Context.GetHttpContext()?.Connection?.RemoteIpAddress?.ToString() ?? "unknown");
                paths = new List<string>();
            }

            _XfaDocumentService.FilePickerResult(Context.ConnectionId, paths, message.Files);
        }
    }

    public void SendSubmissionResult(SubmissionResultMessage message)
    {
        using (Serilog.Context.LogContext.PushProperty("ConnectionId", Context.ConnectionId))
        using (Serilog.Context.LogContext.PushProperty("ProcessId", System.Diagnostics.Process.GetCurrentProcess().Id))
        {
            // Logged as a structured property and passed on unchanged.
            Serilog.Log.Information("Submission result received: {Succeeded}", message.Succeeded);
            _XfaDocumentService.SubmissionResult(Context.ConnectionId, message.Succeeded);
        }
    }

    public void RenderMarkupAppearance(RenderMarkupAppearanceMessage message)
    {
        using (Serilog.Context.LogContext.PushProperty("ConnectionId", Context.ConnectionId))
        using (Serilog.Context.LogContext.PushProperty("ProcessId", System.Diagnostics.Process.GetCurrentProcess().Id))
        {
            _XfaDocumentService.RenderMarkupAppearance(Context.ConnectionId, message.AppearanceSource);
        }
    }

    public void SendGetEmbeddedFont(GetEmbeddedFontMessage message)
    {
        using (Serilog.Context.LogContext.PushProperty("ConnectionId", Context.ConnectionId))
        using (Serilog.Context.LogContext.PushProperty("ProcessId", System.Diagnostics.Process.GetCurrentProcess().Id))
        {
            // The call is not awaited, and the whole message goes to the service.
            _XfaDocumentService.GetEmbeddedFontAsync(Context.ConnectionId, message);
        }
    }

    public void GetAttachments()
    {
        using (Serilog.Context.LogContext.PushProperty("ConnectionId", Context.ConnectionId))
        using (Serilog.Context.LogContext.PushProperty("ProcessId", System.Diagnostics.Process.GetCurrentProcess().Id))
        {
            // There is no message parameter; the request is keyed by ConnectionId alone.
            _XfaDocumentService.GetAttachments(Context.ConnectionId);
        }
    }

    public void AddAttachment(AddAttachmentMessage message)
    {
        using (Serilog.Context.LogContext.PushProperty("ConnectionId", Context.ConnectionId))
        using (Serilog.Context.LogContext.PushProperty("ProcessId", System.Diagnostics.Process.GetCurrentProcess().Id))
        {
            Serilog.Log.Information("Adding attachment: FileName = {FileName}, Replace = {Replace}", message.FileName, message.Replace);
            // File data is forwarded but not logged; only the name and Replace flag appear in the
            // log.
            _XfaDocumentService.AddAttachment(Context.ConnectionId, message.FileName, message.FileData, message.Replace);
        }
    }

    public void DeleteAttachment(DeleteAttachmentMessage message)
    {
        using (Serilog.Context.LogContext.PushProperty("ConnectionId", Context.ConnectionId))
        using (Serilog.Context.LogContext.PushProperty("ProcessId", System.Diagnostics.Process.GetCurrentProcess().Id))
        {
            Serilog.Log.Information("Deleting attachment: Name = {Name}", message.Name);
            _XfaDocumentService.DeleteAttachment(Context.ConnectionId, message.Name);
        }
    }

    public void OpenAttachment(OpenAttachmentMessage message)
    {
        using (Serilog.Context.LogContext.PushProperty("ConnectionId", Context.ConnectionId))
        using (Serilog.Context.LogContext.PushProperty("ProcessId", System.Diagnostics.Process.GetCurrentProcess().Id))
        {
            // Launch type and serialize flag are forwarded unchanged, with no log line.
            _XfaDocumentService.OpenAttachment(Context.ConnectionId, message.Name, message.LaunchType, message.Serialize);
        }
    }

    public void ExtractImage(ExtractImageMessage message)
    {
        using (Serilog.Context.LogContext.PushProperty("ConnectionId", Context.ConnectionId))
        using (Serilog.Context.LogContext.PushProperty("ProcessId", System.Diagnostics.Process.GetCurrentProcess().Id))
        {
            // Name, format and serialize flag go straight to the service.
            _XfaDocumentService.ExtractImage(Context.ConnectionId, message.Name, message.Format, message.Serialize);
        }
    }

}
