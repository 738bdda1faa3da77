/*
 * Connects one SignalR client per connection id to its own native XFA document instance and relays
 * traffic both ways. NewDocument stores a ConnectionState under the connection id and subscribes
 * handlers to the document's native events. Each handler pushes log context, turns the event into
 * a message and sends it to that single client through the hub context. Client commands look up
 * the same state, then call the native API on the thread pool while holding the document's lock.
 * LastContent and RequestedPages are kept between calls so that update diffs are limited to pages
 * the client already holds, and so that shapes it drew earlier can be replaced.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.SignalR;
using CaldaTra.Messages;
using Serilog.Context;
using UpdateParamaters = CaldaTra.Native.UpdateParamaters;
using UpdateEventType = CaldaTra.Native.UpdateEventType;
using MenuItem = CaldaTra.Native.MenuItem;
using MessageBoxEventArgs = CaldaTra.Native.MessageBoxEventArgs;
using FilePickerRequestedEventArgs = CaldaTra.Native.FilePickerRequestedEventArgs;
using FilePickerType = CaldaTra.Native.FilePickerType;
using DocumentUpdatedEventArgs = CaldaTra.Native.DocumentUpdatedEventArgs;
using DocumentPagesRequestedEventArgs = CaldaTra.Native.DocumentPagesRequestedEventArgs;
using DocumentNavigationEventArgs = CaldaTra.Native.DocumentNavigationEventArgs;
using OpenAttachmentEventArgs = CaldaTra.Native.OpenAttachmentEventArgs;
using INativeXfaAPI = TallComponents.PDF.Kit.NativeWrapper.INativeXfaAPI;
using SignaturesListArgs = TallComponents.PDF.Kit.NativeWrapper.SignaturesListArgs;
using SubmissionByEmailEventArgs = TallComponents.PDF.Kit.NativeWrapper.SubmissionByEmailEventArgs;
using Action = System.Action;

namespace CaldaTra.Server;

using System.Collections.Generic;
using TallComponents.PDF.Kit.NativeWrapper;

public partial class XfaDocumentService : IDocumentService
{
    /// <summary>
    /// Mutable per-connection record that is shared by the event lambdas set up in NewDocument and
    /// by the Task.Run bodies. Its fields have no synchronization of their own; callers rely on the
    /// document lock and on the order of events.
    /// </summary>
    public class ConnectionState
    {
        /// <summary>
        /// Native document whose events are wired in NewDocument. Every command method in this
        /// class reaches the native API through this field.
        /// </summary>
        public required INativeXfaAPI Document;
        /// <summary>
        /// Content snapshot taken at open and after each update. It is passed by ref so the
        /// handlers overwrite this field, and it stays null until OnDocumentOpened runs.
        /// </summary>
        public DocumentContent? LastContent;
        /// <summary>
        /// Zero-based page indexes whose content has been sent to the client. OnPagesRequested adds
        /// to it, and nothing in this class ever removes an entry.
        /// </summary>
        public required HashSet<int> RequestedPages;
        /// <summary>
        /// Optional timer assigned by OpenDocument. Wherever it is null, the timing logs report 0
        /// instead of an elapsed time.
        /// </summary>
        public Stopwatch? PerfTimer;
        /// <summary>
        /// Holds the page count last reported to the client (TotalPages), despite the field's name.
        /// OnDocumentUpdated compares against it to detect when the page count changes.
        /// </summary>
        public int LastNumberOfDocuments;
    }
    
    /// <summary>
    /// Keyed by SignalR connection id. Command methods read it with the indexer, which throws
    /// KeyNotFoundException when the id is missing, for example after Disconnect.
    /// </summary>
    private readonly ConcurrentDictionary<string, ConnectionState> _connectionStates = new();
    
    /// <summary>
    /// Hub context lets the service push to one client from outside a hub method, including from
    /// thread-pool tasks.
    /// </summary>
    private readonly IHubContext<XfaHub> _xfaHubContext;
    public XfaDocumentService(IHubContext<XfaHub> xfaHubContext)
    {
        _xfaHubContext = xfaHubContext;
    }

    /// <summary>
    /// Must run once per connection before any other method that uses the id. The Add through
    /// IDictionary throws ArgumentException for a duplicate id, so a second call for the same
    /// connection fails before any events are subscribed again.
    /// </summary>
    public void NewDocument(string connectionId, INativeXfaAPI document)
    {
        using (LogContext.PushProperty("ConnectionId", connectionId))
        using (LogContext.PushProperty("ProcessId", Environment.ProcessId))
        {
            Serilog.Log.Information("Creating a new document for connection");
            // The lambdas below capture both this state object and connectionId. Native events
            // therefore always route to the connection that created the document.
            var state = new ConnectionState
            {
                Document = document,
                LastContent = null,
                RequestedPages = new HashSet<int>(),
                LastNumberOfDocuments = 0
            };
            ((IDictionary<string, ConnectionState>)_connectionStates).Add(connectionId, state);
            // The `ref state.LastContent` argument refers to the field of the shared state object,
            // so the snapshot that OnDocumentOpened writes is the one that later updates read.
            state.Document.DocumentOpened += (_, _) =>
                OnDocumentOpened(connectionId, state.Document, ref state.LastContent);
            state.Document.DocumentFailedToOpen += (_, _) => OnDocumentFailedToOpen(connectionId, state.Document);
            // Native page requests go through OnPagesRequested, which both sends the content and
            // records the pages in RequestedPages.
            state.Document.DocumentPagesRequested += (_, eventArgs) =>
                OnPagesRequested(connectionId, state.Document, state.RequestedPages, eventArgs);
            state.Document.DocumentClosed += (_, _) => OnDocumentClosed(connectionId);
            // Passes RequestedPages so that the diff sent to the client is limited to pages it has
            // loaded.
            state.Document.DocumentStateChanged += (_, eventArgs) =>
                OnDocumentUpdated(connectionId, state.Document, ref state.LastContent, state.RequestedPages, eventArgs);
            state.Document.MessageBoxRequested += (_, eventArgs) =>
                OnMessageBoxShow(connectionId, state.Document, eventArgs);
            state.Document.PrintRequested += (_, e) => OnPrintRequested(connectionId, state.Document, e);
            state.Document.SignaturesListed += (_, eventArgs) =>
                OnSignaturesListed(connectionId, state.Document, eventArgs);
            state.Document.SubmittedByEmail += (_, eventArgs) =>
                OnEmailSubmissionRequested(connectionId, state.Document, eventArgs);
            // Fills any gap before the client navigates past what it holds. Example: with pages
            // {0..4} recorded, the max is 4, and navigating to 9 requests FirstPage 5 and NumPages
            // 9-4=5, which covers pages 5..9. When the set is empty, nothing extra is requested.
            state.Document.NavigationRequested += (_, eventArgs) =>
            {
                // Request the missing pages when navigating beyond the last requested page.
                if (state.RequestedPages.Count > 0 &&
                    eventArgs.NavigationParameters.PageNumber > state.RequestedPages.Max())
                {
                    var pagesRequestedEventArgs =
                        new DocumentPagesRequestedEventArgs(state.RequestedPages.Max() + 1,
                            eventArgs.NavigationParameters.PageNumber - state.RequestedPages.Max());
                    OnPagesRequested(connectionId, state.Document, state.RequestedPages, pagesRequestedEventArgs);
                }

                // Runs whether or not pages were requested, and after the page message has been
                // dispatched.
                OnNavigationRequested(connectionId, state.Document, eventArgs);
            };
            state.Document.AttachmentOpenedRequested += (_, eventArgs) =>
                OnOpenAttachmentRequested(connectionId, state.Document, eventArgs);
            state.Document.FilePickerRequested += (_, eventArgs) =>
                OnFilePickerRequested(connectionId, state.Document, eventArgs);
            state.Document.ExecuteMenuItemRequested += (_, eventArgs) =>
                OnExecuteMenuItemRequested(connectionId, state.Document, eventArgs);
        }
    }

    /// <summary>
    /// Turns a native menu request into a client message. Only MenuItem.None has a mapping; any
    /// other value logs a warning and returns without sending anything.
    /// </summary>
    public void OnExecuteMenuItemRequested(string connectionId, INativeXfaAPI api, ExecuteMenuItemEventArgs eventArgs)
    {
        using (LogContext.PushProperty("ConnectionId", connectionId))
        using (LogContext.PushProperty("ProcessId", Environment.ProcessId))
        {
            Serilog.Log.Information("Menu item to be executed: " + eventArgs.MenuItem);
            // The cast to a nullable enum gives the switch a nullable result type, so the default
            // arm can yield null.
            var menuItem = eventArgs.MenuItem switch
            {
                MenuItem.None => (Messages.MenuItem?)Messages.MenuItem.None,
                _ => null
            };
            if (menuItem == null)
            {
                Serilog.Log.Warning("Unknown menu item requested: {MenuItem}", eventArgs.MenuItem);
                return;
            }

            var messageToSend = new ExecuteMenuItemMessage
            {
                MenuItem = menuItem.Value
            };
            SendMessage(connectionId, messageToSend);
        }
    }
    
    /// <summary>
    /// Maps the native picker type to the message enum. Open and Save are the only mapped values;
    /// anything else is logged and dropped. Filter and multi-select options are passed through
    /// unchanged.
    /// </summary>
    public void OnFilePickerRequested(string connectionId, INativeXfaAPI api, FilePickerRequestedEventArgs eventArgs)
    {
        using (LogContext.PushProperty("ConnectionId", connectionId))
        using (LogContext.PushProperty("ProcessId", Environment.ProcessId))
        {
            Serilog.Log.Information("File picker requested");
            var pickerType = eventArgs.Type switch
            {
                FilePickerType.Open => (Messages.FilePickerType?)Messages.FilePickerType.Open,
                FilePickerType.Save => Messages.FilePickerType.Save,
                _ => null
            };
            if(pickerType == null)
            {
                Serilog.Log.Warning("Unknown file picker type requested: {PickerType}", eventArgs.Type);
                return;
            }

            var messageToSend = new OpenFilePickerMessage
            {
                Filter = eventArgs.Filter,
                AllowMultipleFiles = eventArgs.AllowMultipleFiles,
                AllowAllFilesFilter = eventArgs.AllowAllFilesFilter,
                FilePickerType = pickerType.Value
            };
            SendMessage(connectionId, messageToSend);
        }
    }

    /// <summary>
    /// Runs when the native document finishes opening. It stores the first content snapshot into
    /// the caller's LastContent and sends title, page and field counts, state id and document type
    /// to the client as ReceiveInfo.
    /// </summary>
    public void OnDocumentOpened(string connectionId, INativeXfaAPI api, ref DocumentContent lastContent)
    {
        using (LogContext.PushProperty("ConnectionId", connectionId))
        using (LogContext.PushProperty("ProcessId", Environment.ProcessId))
        {
            Serilog.Log.Information("Document opened");
            
            // Elapsed milliseconds since the timer started, captured before GetContent. It is 0
            // when no timer was supplied. The `?.` gives a long? even though null has already been
            // ruled out.
            var beforeGetContent = _connectionStates[connectionId].PerfTimer != null
                ? _connectionStates[connectionId].PerfTimer?.ElapsedMilliseconds
                : 0;
            
            Serilog.Log.Information("api.GetContent: {ElapsedMilliseconds} ms", beforeGetContent);

            // The baseline that OnDocumentUpdated later uses to find the shapes the client
            // previously drew on each page.
            lastContent = api.GetContent();
            // Duration of GetContent alone, computed as the current elapsed time minus
            // beforeGetContent.
            var getContent = _connectionStates[connectionId].PerfTimer != null
                ? _connectionStates[connectionId].PerfTimer?.ElapsedMilliseconds - beforeGetContent
                : 0;

            Serilog.Log.Information("api.GetContent: {ElapsedMilliseconds} ms", getContent);

            var messageToSend = new DocumentInfoMessage()
            {
                Title = api.GetFileName(),
                TotalPages = api.GetNumPages(),
                TotalFields = api.GetNumFields(),
                StateId = api.GetHistory().GetStateId(),
                docType = api.GetDocumentType()
            };


            // Seeds the page-count baseline that OnDocumentUpdated compares against.
            _connectionStates[connectionId].LastNumberOfDocuments = messageToSend.TotalPages;

        
            // Despatch messageToSend to specific connectionId only
            _xfaHubContext.Clients.Client(connectionId).SendAsync("ReceiveInfo", messageToSend, CancellationToken.None);

            // The total elapsed time since the timer started, measured after the send was
            // dispatched rather than delivered, because SendAsync is not awaited.
            Serilog.Log.Information("Sent document to client: {ElapsedMilliseconds} ms", _connectionStates[connectionId].PerfTimer != null
                ? _connectionStates[connectionId].PerfTimer?.ElapsedMilliseconds
                : 0);
        }
    }

    /// <summary>
    /// Asks the native API to show an error message, then notifies the client with a payload-less
    /// ReceiveFailedToOpen. The connection's state is left in place.
    /// </summary>
    public void OnDocumentFailedToOpen(string connectionId, INativeXfaAPI api)
    {
        using (LogContext.PushProperty("ConnectionId", connectionId))
        using (LogContext.PushProperty("ProcessId", Environment.ProcessId))
        {
            Serilog.Log.Error("Document failed to open");

            api.ShowMessage("The file cannot be opened.", "Error", MessageType.Ok);
            _xfaHubContext.Clients.Client(connectionId).SendAsync("ReceiveFailedToOpen", CancellationToken.None);
        }
    }

    /// <summary>
    /// Only notifies the client. The entry in _connectionStates stays until Disconnect removes it.
    /// </summary>
    public void OnDocumentClosed(string connectionId)
    {
        using (LogContext.PushProperty("ConnectionId", connectionId))
        using (LogContext.PushProperty("ProcessId", Environment.ProcessId))
        {
            Serilog.Log.Information("Document closed");

            _xfaHubContext.Clients.Client(connectionId).SendAsync("ReceiveClosed", CancellationToken.None);
        }
    }

    /// <summary>
    /// Sends history flags, page count and the changed pages the client holds. It also replaces the
    /// caller's LastContent with fresh content, so each call diffs against the previous call's
    /// snapshot.
    /// </summary>
    public void OnDocumentUpdated(string connectionId, INativeXfaAPI api, ref DocumentContent lastContent, HashSet<int> requestedPages, DocumentUpdatedEventArgs args)
    {
        using (LogContext.PushProperty("ConnectionId", connectionId))
        using (LogContext.PushProperty("ProcessId", Environment.ProcessId))
        {
            Serilog.Log.Information("Document updated");

            
            
            // Without a content change, an empty difference is used, so the message carries only
            // undo/redo state, the state id and the page count.
            var diff = args.ContentChanged ? api.LastChange() : new ChangeCollections.DocumentDifference();
            IList<ChangeCollections.DifferencePage> pagesToSend = new List<ChangeCollections.DifferencePage>();

            // Fetched once and used for two things: the added shapes of the current pages, and the
            // new snapshot assigned at the end.
            var documentContent = api.GetContent();
            foreach (var differencePage in diff.Pages)
            {
                // Pages the client never received are skipped, because it has nothing to patch for
                // them.
                if (requestedPages.Contains(differencePage.PageIndex))
                {
                    pagesToSend.Add(differencePage);
                    // Send the pervious added shapes, so the client can 
                    // removed them from the canvas. (Shape overlay issue)
                    if (0 < differencePage.Shapes.Added.Count &&
                        lastContent.Pages.Count > differencePage.PageIndex)
                    {
                        // The whole previous set of added shapes is listed as removed. Example:
                        // the page earlier showed added shapes A and B and the diff adds C; the
                        // client is told to remove A and B and draw the page's current added list.
                        differencePage.Shapes.Removed = lastContent.Pages[differencePage.PageIndex].Shapes.Added;
                        // Indexes the current content by PageIndex directly. This assumes
                        // documentContent.Pages holds the page at that position.
                        differencePage.Shapes.Added = documentContent.Pages[differencePage.PageIndex].Shapes.Added;
                    }
                }
            }

            // The history flags are read after the diff. They reflect the state after the change
            // that raised this event.
            var messageToSend = new DifferenceMessage()
            {
                Pages = pagesToSend,
                HasUndo = api.GetHistory().CanUndo(),
                HasRedo = api.GetHistory().CanRedo(),
                HasPendingUpdate = api.GetHistory().HasPendingUpdate(),
                StateID = api.GetHistory().GetStateId(),
                TotalPages = api.GetNumPages()
            };

            // A change in page count is only logged and remembered here. The client learns the new
            // count from TotalPages in this message.
            if (messageToSend.TotalPages != _connectionStates[connectionId].LastNumberOfDocuments)
            {
                Serilog.Log.Information(
                    "Number of documents changed from {LastNumberOfDocuments} to {NumberOfDocuments}",
                    _connectionStates[connectionId].LastNumberOfDocuments, messageToSend.TotalPages);
                _connectionStates[connectionId].LastNumberOfDocuments = messageToSend.TotalPages;
            }

            // Assigned after building the message, so the next update compares against this
            // content.
            lastContent = documentContent;
            
            _xfaHubContext.Clients.Client(connectionId).SendAsync("ReceiveUpdated", messageToSend, CancellationToken.None);
        }
    }

    /// <summary>
    /// Sends the fetched bytes as a base64 data URL that is always labelled application/pdf.
    /// eventName tells the client which action produced it; the callers here pass "save", "saveas",
    /// "flatten", "email" and "saveonexit".
    /// </summary>
    public void SendFetchMessage(string connectionId, byte[] data, string eventName)
    {
        using (LogContext.PushProperty("ConnectionId", connectionId))
        using (LogContext.PushProperty("ProcessId", Environment.ProcessId))
        {
            Serilog.Log.Information("Document fetched");
            
            var dataString = Convert.ToBase64String(data);
            var messageToSend = new FetchMessage()
            {
                Event = eventName,
                Data = $"data:application/pdf;base64,{dataString}"
            };

            _xfaHubContext.Clients.Client(connectionId).SendAsync("ReceiveFetched", messageToSend, CancellationToken.None);
        }
    }

    /// <summary>
    /// Fetches the document with true, the same argument SaveAsDocument uses for flattening. It
    /// then sends the bytes as a PDF data URL together with the native print settings copied one to
    /// one.
    /// </summary>
    public void OnPrintRequested(string connectionId, INativeXfaAPI api, PrintParameters printParameters)
    {
        using (LogContext.PushProperty("ConnectionId", connectionId))
        using (LogContext.PushProperty("ProcessId", Environment.ProcessId))
        {
            Serilog.Log.Information("Print requested");
            
            byte[] fetchedData = api.Fetch(true);
            var fetchedDataBase64 = Convert.ToBase64String(fetchedData);
            var fetchedDataUrl = $"data:application/pdf;base64,{fetchedDataBase64}";
            var messageToSend = new PrintDocumentMessage()
            {
                DisplayPrintDialog = printParameters.DisplayPrintDialog,
                StartPage = printParameters.StartPage,
                EndPage = printParameters.EndPage,
                DisplayCancelDialog = printParameters.DisplayCancelDialog,
                ShrinkPage = printParameters.ShrinkPage,
                PrintAsImage = printParameters.PrintAsImage,
                PrintInReverseOrder = printParameters.PrintInReverseOrder,
                PrintAnnotations = printParameters.PrintAnnotations,
                Data = fetchedDataUrl
            };

            SendMessage(connectionId, messageToSend);
        }
    }

    /// <summary>
    /// Shows a native message box on the client. The user's choice comes back through
    /// MessageBoxResult.
    /// </summary>
    public void OnMessageBoxShow(string connectionId, INativeXfaAPI api, MessageBoxEventArgs args)
    {
        using (LogContext.PushProperty("ConnectionId", connectionId))
        using (LogContext.PushProperty("ProcessId", Environment.ProcessId))
        {
            Serilog.Log.Information("Message box shown");
            var messageToSend = new MessageBoxMessage
            {
                Type = args.Type,
                Title = args.Title,
                Description = args.Description,
                Buttons = args.ButtonLabels
            };
            
            _xfaHubContext.Clients.Client(connectionId).SendAsync("ReceiveMessageBoxShow", messageToSend, CancellationToken.None);
        }
    }

    /// <summary>
    /// Called both by the native page-request event and by the navigation handler's gap fill. It
    /// sends the content of the range and records each page in requestedPages.
    /// </summary>
    public void OnPagesRequested(string connectionId, INativeXfaAPI api, HashSet<int> requestedPages, DocumentPagesRequestedEventArgs args)
    {
        using (LogContext.PushProperty("ConnectionId", connectionId))
        using (LogContext.PushProperty("ProcessId", Environment.ProcessId))
        {
            // Inclusive end of the range. Example: FirstPage 3 with NumPages 2 gives 4, and pages
            // 3 and 4 are added.
            var lastRequestedPage = args.FirstPage + args.NumPages - 1;
            var pagesMessage = GenerateContentMessage(api, args.FirstPage, args.NumPages);

            for (var i = args.FirstPage; i <= lastRequestedPage; ++i)
                requestedPages.Add(i);

            _xfaHubContext.Clients.Client(connectionId).SendAsync("ReceivePagesRequested", pagesMessage, CancellationToken.None);
            Serilog.Log.Information("Pages {FirstPage}-{LastPage} requested. {ElapsedMilliseconds} ms", args.FirstPage, lastRequestedPage,
                _connectionStates[connectionId].PerfTimer != null ? _connectionStates[connectionId].PerfTimer?.ElapsedMilliseconds : 0);
        }
    }

    /// <summary>
    /// Forwards the native signature list unchanged to the client.
    /// </summary>
    public void OnSignaturesListed(string connectionId, INativeXfaAPI api, SignaturesListArgs args)
    {
        using (LogContext.PushProperty("ConnectionId", connectionId))
        using (LogContext.PushProperty("ProcessId", Environment.ProcessId))
        {
            Serilog.Log.Information("{Count} signatures listed", args.Signatures.Count);
            var messageToSend = new SignatureListMessage
            {
                Signatures = args.Signatures
            };
            
            _xfaHubContext.Clients.Client(connectionId).SendAsync("ReceiveSignaturesListed", messageToSend, CancellationToken.None);
        }
    }

    /// <summary>
    /// Picks the data URL MIME prefix from the submission format, with text/plain for formats not
    /// listed. Example: Xml data is sent as "data:application/xml;base64," followed by the encoded
    /// bytes.
    /// </summary>
    public void OnEmailSubmissionRequested(string connectionId, INativeXfaAPI api, SubmissionByEmailEventArgs args)
    {
        using (LogContext.PushProperty("ConnectionId", connectionId))
        using (LogContext.PushProperty("ProcessId", Environment.ProcessId))
        {
            Serilog.Log.Information("Email submission requested");
            var data = Convert.ToBase64String(args.Data);
            var base64Str = args.Format switch
            {
                DocumentSubmission.DataFormat.Xml => "data:application/xml;base64,",
                DocumentSubmission.DataFormat.Xdp => "data:application/vnd.adobe.xdp+xml;base64,",
                DocumentSubmission.DataFormat.Pdf => "data:application/pdf;base64,",
                DocumentSubmission.DataFormat.FormUrlEncoded => "data:application/x-www-form-urlencoded;base64,",
                _ => "data:text/plain;base64,"
            };
            var messageToSend = new EmailSubmissionMessage
            {
                Address = args.Address,
                Format = args.Format,
                Data = $"{base64Str}{data}"
            };
            
            _xfaHubContext.Clients.Client(connectionId).SendAsync("ReceiveEmailSubmission", messageToSend, CancellationToken.None);
        }
    }

    /// <summary>
    /// Forwards navigation parameters as given. Any missing pages are already requested in the
    /// NewDocument handler before this runs.
    /// </summary>
    public void OnNavigationRequested(string connectionId, INativeXfaAPI api, DocumentNavigationEventArgs args)
    {
        using (LogContext.PushProperty("ConnectionId", connectionId))
        using (LogContext.PushProperty("ProcessId", Environment.ProcessId))
        {
            Serilog.Log.Information("Navigation requested");
            var messageToSend = new NavigationMessage
            {
                NavigationParameters = args.NavigationParameters
            };
            
            _xfaHubContext.Clients.Client(connectionId).SendAsync("ReceiveNavigation", messageToSend, CancellationToken.None);
        }
    }

    /// <summary>
    /// Copies the native attachment request fields into a client message.
    /// </summary>
    public void OnOpenAttachmentRequested(string connectionId, INativeXfaAPI api, OpenAttachmentEventArgs args)
    {
        using (LogContext.PushProperty("ConnectionId", connectionId))
        using (LogContext.PushProperty("ProcessId", Environment.ProcessId))
        {
            Serilog.Log.Information("Open Attachment requested");
            var messageToSend = new OpenAttachmentMessage
            {
                Filename = args.filename,
                AllowAuthorization = args.allowAuthorization,
                LaunchType = args.launchType
            };
            
            _xfaHubContext.Clients.Client(connectionId).SendAsync("ReceiveOpenAttachment", messageToSend, CancellationToken.None);
        }
    }

    /// <summary>
    /// Closes the native document on the thread pool under its lock. The connection's state is not
    /// removed here.
    /// </summary>
    public void CloseDocument(string connectionId)
    {
        using (LogContext.PushProperty("ConnectionId", connectionId))
        using (LogContext.PushProperty("ProcessId", Environment.ProcessId))
        {
            // Looked up on the caller's thread, so an unknown id throws before any task is queued.
            // The same pattern is used by every command below.
            var state = _connectionStates[connectionId];
            Task.Run(() =>
            {
                // The disposable lock is held until the lambda ends, which serializes Close with
                // other tasks that take the same lock.
                using var _ = state.Document.GetLock();
                state.Document.Close();
            });
        }
    }

    /// <summary>
    /// Removes the state without throwing if it is absent. Afterwards, every command method and
    /// each handler that uses the indexer throws for this id.
    /// </summary>
    public void Disconnect(string connectionId)
    {
        using (LogContext.PushProperty("ConnectionId", connectionId))
        using (LogContext.PushProperty("ProcessId", Environment.ProcessId))
        {
            _connectionStates.TryRemove(connectionId, out _);
        }
    }

    /// <summary>
    /// fileStream carries base64 text, optionally with a PDF data URL prefix, not a stream. The
    /// timer is assigned before the task starts, so the open-event handlers can read it.
    /// </summary>
    public void OpenDocument(string connectionId, string fileStream, Stopwatch perfTimer = null)
    {
        using (LogContext.PushProperty("ConnectionId", connectionId))
        using (LogContext.PushProperty("ProcessId", Environment.ProcessId))
        {
            var state = _connectionStates[connectionId];

            state.PerfTimer = perfTimer;
            
            Task.Run(() =>
            {
                using var _ = state.Document.GetLock();
                
                // Strips the PDF data URL prefix if the client sent one. Anything left that is not
                // valid base64 is reported to the client as a failed open, before Open is
                // reached.
                var sanitizedBase64String = fileStream.Replace("data:application/pdf;base64,", "");
                byte[] fileBytes;
                try
                {
                    // Any FormatException from decoding ends the task before the native Open call.
                    fileBytes = Convert.FromBase64String(sanitizedBase64String);
                }
                catch (FormatException)
                {
                    Serilog.Log.Error("Document data is not valid base64");
                    // Uses the same event name as OnDocumentFailedToOpen, but no native message
                    // box is shown on this path.
                    _xfaHubContext.Clients.Client(connectionId).SendAsync("ReceiveFailedToOpen", CancellationToken.None);
                    return;
                }
                // Used to time Open alone; it is 0 when there is no timer.
                var beforeOpen = state.PerfTimer != null ? state.PerfTimer.ElapsedMilliseconds : 0;

                state.Document.Open(fileBytes, "");
                var documentOpen = (state.PerfTimer != null ? state.PerfTimer.ElapsedMilliseconds : 0) - beforeOpen;
                Serilog.Log.Information("Document.Open: {ElapsedMilliseconds} ms", documentOpen);
                // Elapsed time since the timer started, so this includes the time spent before
                // OpenDocument was called.
                Serilog.Log.Information("Document.Open total time: {ElapsedMilliseconds} ms", state.PerfTimer?.ElapsedMilliseconds);
            });
        }
    }

    /// <summary>
    /// Fetches the document, flattened or not, and sends it with the event name "flatten" or
    /// "saveas". It then schedules a history clear that runs in its own task and takes the lock for
    /// itself.
    /// </summary>
    public void SaveAsDocument(string connectionId, bool flatten)
    {
        using (LogContext.PushProperty("ConnectionId", connectionId))
        using (LogContext.PushProperty("ProcessId", Environment.ProcessId))
        {
            var state = _connectionStates[connectionId];
            Task.Run(() =>
            {
                using var _ = state.Document.GetLock();
                byte[] file = state.Document.Fetch(flatten);
                SendFetchMessage(connectionId, file, flatten ? "flatten" : "saveas");
                ClearUndoRedoDocument(connectionId);
            });
        }
    }

    /// <summary>
    /// Translates the client event into a native update event before taking the lock. Example: Tab
    /// maps to UEVT_TAB. An unmapped type is logged and the task returns without locking.
    /// </summary>
    public void UpdateDocument(string connectionId, UpdateMessage updateMessage)
    {
        using (LogContext.PushProperty("ConnectionId", connectionId))
        using (LogContext.PushProperty("ProcessId", Environment.ProcessId))
        {
            var state = _connectionStates[connectionId];
            Task.Run(() =>
            {
                var eventType = updateMessage.EventType switch
                {
                    Messages.EventType.Clear => UpdateEventType.UEVT_INPUT_CLEAR,
                    Messages.EventType.Input => UpdateEventType.UEVT_INPUT,
                    Messages.EventType.Click => UpdateEventType.UEVT_CLICK,
                    Messages.EventType.Select => UpdateEventType.UEVT_SELECT,
                    Messages.EventType.Tab => UpdateEventType.UEVT_TAB,
                    Messages.EventType.Enter => UpdateEventType.UEVT_ENTER,
                    _ => UpdateEventType.UEVT_NONE
                };

                if (eventType == UpdateEventType.UEVT_NONE)
                {
                    Serilog.Log.Warning("Unknown event type received: {EventType}", updateMessage.EventType);
                    return;
                }
                
                var parameters = new UpdateParamaters
                {
                    Name = updateMessage.Name,
                    Value = updateMessage.Value,
                    IsPending = updateMessage.IsPending,
                    EventType = eventType
                };
                // The lock covers only the native widget update, not the mapping above it.
                using var _ = state.Document.GetLock();
                state.Document.UpdateWidgets(parameters);
            });
        }
    }

    /// <summary>
    /// Lets the native layer adjust a field edit and tells the client the outcome. The local copies
    /// keep the original arguments available for comparison after the ref call.
    /// </summary>
    public void NotifyFieldEdit(string connectionId, string name, string change, string previousValue, int startSelection,
        int endSelection)
    {
        using (LogContext.PushProperty("ConnectionId", connectionId))
        using (LogContext.PushProperty("ProcessId", Environment.ProcessId))
        {
            var state = _connectionStates[connectionId];
            Task.Run(() =>
            {
                var ch = change;
                var start = startSelection;
                var end = endSelection;

                using var _ = state.Document.GetLock();
                // OnFieldEdit may rewrite the change text and the selection through the ref
                // arguments.
                var value = state.Document.OnFieldEdit(name, ref ch, previousValue, ref start, ref end);
                // ChangeModified is true when any of the three values differs. Example: change "a"
                // at 3..3 returned as "A" gives true.
                SendMessage(connectionId, new UserInputMessage
                {
                    Name = name,
                    Change = ch,
                    StartSelection = start,
                    EndSelection = end,
                    Value = value,
                    ChangeModified = ch != change || start != startSelection || end != endSelection
                });
            });
        }
    }

    /// <summary>
    /// Sends the unflattened document with the event name "email" and leaves the undo history as it
    /// is.
    /// </summary>
    public void EmailDocument(string connectionId)
    {
        using (LogContext.PushProperty("ConnectionId", connectionId))
        using (LogContext.PushProperty("ProcessId", Environment.ProcessId))
        {
            var state = _connectionStates[connectionId];
            Task.Run(() =>
            {
                using var _ = state.Document.GetLock();
                byte[] file = state.Document.Fetch(false);
                SendFetchMessage(connectionId, file, "email");
            });
        }
    }

    /// <summary>
    /// Sends the unflattened document with the event name "saveonexit"; history is not cleared.
    /// </summary>
    public void SaveOnExitDocument(string connectionId)
    {
        using (LogContext.PushProperty("ConnectionId", connectionId))
        using (LogContext.PushProperty("ProcessId", Environment.ProcessId))
        {
            var state = _connectionStates[connectionId];
            Task.Run(() =>
            {
                using var _ = state.Document.GetLock();
                byte[] file = state.Document.Fetch(false);
                SendFetchMessage(connectionId, file, "saveonexit");
            });
        }
    }

    /// <summary>
    /// Sends the unflattened document as "save", then clears history through a separate task, which
    /// also pushes fresh undo/redo flags.
    /// </summary>
    public void SaveDocument(string connectionId)
    {
        using (LogContext.PushProperty("ConnectionId", connectionId))
        using (LogContext.PushProperty("ProcessId", Environment.ProcessId))
        {
            var state = _connectionStates[connectionId];
            Task.Run(() =>
            {
                using var _ = state.Document.GetLock();
                byte[] file = state.Document.Fetch(false);
                SendFetchMessage(connectionId, file, "save");
                    
                ClearUndoRedoDocument(connectionId);
            });
        }
    }

    /// <summary>
    /// The lock is released before the completion message is sent. Any content change is reported
    /// through the document's own update events.
    /// </summary>
    public void UndoDocument(string connectionId)
    {
        using (LogContext.PushProperty("ConnectionId", connectionId))
        using (LogContext.PushProperty("ProcessId", Environment.ProcessId))
        {
            var state = _connectionStates[connectionId];
            Task.Run(() =>
            {
                using (var _ = state.Document.GetLock())
                {
                    state.Document.GetHistory().Undo();
                }
                SendMessage(connectionId, new ActionCompletedMessage
                {
                    Action = Messages.Action.Undo
                });
            });
        }
    }

    /// <summary>
    /// Same flow as UndoDocument: the history step runs under the lock and the notification follows
    /// after it is released.
    /// </summary>
    public void RedoDocument(string connectionId)
    {
        using (LogContext.PushProperty("ConnectionId", connectionId))
        using (LogContext.PushProperty("ProcessId", Environment.ProcessId))
        {
            var state = _connectionStates[connectionId];
            Task.Run(() =>
            {
                using (var _ = state.Document.GetLock())
                {
                    state.Document.GetHistory().Redo();
                }
                SendMessage(connectionId, new ActionCompletedMessage
                {
                    Action = Messages.Action.Redo
                });
            });
        }
    }

    /// <summary>
    /// Clears native history, then reuses OnDocumentUpdated as a status refresh. With
    /// ContentChanged false and an empty page set no pages are sent, but HasUndo and HasRedo reach
    /// the client and LastContent is refreshed.
    /// </summary>
    public void ClearUndoRedoDocument(string connectionId)
    {
        using (LogContext.PushProperty("ConnectionId", connectionId))
        using (LogContext.PushProperty("ProcessId", Environment.ProcessId))
        {
            var state = _connectionStates[connectionId];
            Task.Run(() =>
            {
                using var _ = state.Document.GetLock();
                state.Document.GetHistory().Clear();
                // `[]` is a new empty set, not state.RequestedPages. The stored set is therefore
                // left untouched.
                OnDocumentUpdated(connectionId, state.Document, ref state.LastContent, [], new DocumentUpdatedEventArgs (false));
            });
        }
    }

    /// <summary>
    /// Resets the document under the lock, then reports Reset as completed.
    /// </summary>
    public void ResetDocument(string connectionId)
    {
        using (LogContext.PushProperty("ConnectionId", connectionId))
        using (LogContext.PushProperty("ProcessId", Environment.ProcessId))
        {
            var state = _connectionStates[connectionId];
            Task.Run(() =>
            {
                using (var _ = state.Document.GetLock())
                {
                    state.Document.Reset();
                }
                SendMessage(connectionId, new ActionCompletedMessage
                {
                    Action = Messages.Action.Reset
                });
            });
        }
    }

    /// <summary>
    /// Forwards the user's message box answer to the native API without taking the document lock.
    /// </summary>
    public void MessageBoxResult(string connectionId, string result)
    {
        using (LogContext.PushProperty("ConnectionId", connectionId))
        using (LogContext.PushProperty("ProcessId", Environment.ProcessId))
        {
            var state = _connectionStates[connectionId];
            Task.Run(() =>
            {
                state.Document.OnMessageBoxResultReceived(result);
            });
        }
    }

    /// <summary>
    /// The paths are copied into a new list before being handed to the native API.
    /// </summary>
    public void FilePickerResult(string connectionId, ICollection<string> paths)
    {
        using (LogContext.PushProperty("ConnectionId", connectionId))
        using (LogContext.PushProperty("ProcessId", Environment.ProcessId))
        {
            var state = _connectionStates[connectionId];
            Task.Run(() =>
            {
                state.Document.OnFilePickerResultReceived(paths.ToList());
            });
        }
    }

    /// <summary>
    /// Asks the native API for a page range under the lock. Nothing is sent to the client from this
    /// method.
    /// </summary>
    public void GetDocumentPages(string connectionId, int firstPage, int numPages)
    {
        using (LogContext.PushProperty("ConnectionId", connectionId))
        using (LogContext.PushProperty("ProcessId", Environment.ProcessId))
        {
            var state = _connectionStates[connectionId];
            Task.Run(() =>
            {
                using (var _ = state.Document.GetLock())
                {
                    state.Document.RequestPages(firstPage, numPages);
                }
            });
        }
    }

    /// <summary>
    /// True while any connection is registered, whether or not its document is currently open.
    /// </summary>
    public bool HasOpenDocs()
    {
        return _connectionStates.Count > 0;
    }

    // Utils methods

    private static ContentMessage? GenerateContentMessage(INativeXfaAPI api, int firstPage, int numPages)
    {
        // Builds the content for a range with an exclusive end clamped to the page count. Example:
        // firstPage 8, numPages 5 and 10 pages give indexes 8 and 9. It returns null when
        // content.Pages lacks index i or the entry there reports a different PageIndex.
        var contentMessage = new ContentMessage
        {
            Pages = new List<ContentPage>(numPages)
        };
        var content = api.GetContent();
        
        int lastPageIndex = Math.Min(firstPage + numPages, api.GetNumPages());
        for (int i = firstPage; i < lastPageIndex; ++i)
        {
            if (content.Pages.Count <= i || content.Pages[i].PageIndex != i)
            {
                Serilog.Log.Error("Page {PageIndex} not found in content.", i);
                return null;
            }
            
            contentMessage.Pages.Add(content.Pages[i]);
        }

        return contentMessage;
    }

    /// <summary>
    /// Deletes an annotation by page and id under the document lock.
    /// </summary>
    public void DeleteAnnotation(string connectionId, int page, string id)
    {
        using (LogContext.PushProperty("ConnectionId", connectionId))
        using (LogContext.PushProperty("ProcessId", Environment.ProcessId))
        {
            var state = _connectionStates[connectionId];
            Task.Run(() =>
            {
                using (var _ = state.Document.GetLock())
                {
                    state.Document.DeleteAnnotation(page, id);
                }
            });
        }
    }

    /// <summary>
    /// Unlike the other commands, this one pushes no log context. The update runs under the
    /// document lock.
    /// </summary>
    public void UpdateAnnotation(string connectionId, int page, BaseAnnotation annotation)
    {
        var state = _connectionStates[connectionId];
        Task.Run(() =>
        {
            using (var _ = state.Document.GetLock())
            {
                state.Document.UpdateAnnotation(page, annotation);
            }
        });
    }

    /// <summary>
    /// Validates the types on the caller's thread, before scheduling any work. The markup must be a
    /// MarkupAnnotation; the popup may be null, but if present it must be a PopupAnnotation. Either
    /// failure logs an error and returns.
    /// </summary>
    public void AddMarkup(string connectionId, int page, BaseAnnotation markup, BaseAnnotation? popup)
    {
        using (LogContext.PushProperty("ConnectionId", connectionId))
        using (LogContext.PushProperty("ProcessId", Environment.ProcessId))
        {
            var asMarkup = markup as MarkupAnnotation;
            if (asMarkup == null)
            {
                Serilog.Log.Error("The provided annotation is not a markup.");
                return;
            }

            var asPopup = popup as PopupAnnotation;
            // A null popup passes this check and reaches AddMarkup as null.
            if (popup != null && asPopup == null)
            {
                Serilog.Log.Error("The provided annotation is not a popup.");
                return;
            }

            var state = _connectionStates[connectionId];
            Task.Run(() =>
            {
                using (var _ = state.Document.GetLock())
                {
                    state.Document.AddMarkup(page, asMarkup, asPopup);
                }
            });
        }
    }
}
