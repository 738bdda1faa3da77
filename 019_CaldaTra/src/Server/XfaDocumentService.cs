/*
 * Bridges a browser client and a native XFA document engine, one registered connection per
 * document. Client commands arrive through the public methods, which look up the connection's
 * ConnectionState and enqueue the engine call on that connection's SessionWorker (shared, or one
 * per session), so engine calls for a connection run in arrival order. Engine events, wired in
 * NewDocument, are turned into messages and pushed through the sink under named client methods.
 * Per-connection caches (last content, requested pages, attachment listing) let updates be sent as
 * differences. Text shapes are merged into runs before they reach the client.
 */
using System.Collections.Concurrent;
using System.Diagnostics;
using CaldaTra.Engine;
using CaldaTra.Messages;
using CaldaTra.Native;
using Serilog;
using Serilog.Context;

namespace CaldaTra.Server
{
	public partial class XfaDocumentService : IDocumentService
	{
		/// <summary>
		/// Prefix of the data URLs built for PDF bytes sent to the client. OpenDocument also strips
		/// it from incoming data, so callers may send either a data URL or bare base64.
		/// </summary>
		public const string PdfDataPrefix = "data:application/pdf;base64,";

		private readonly IEngineClientSink _sink;

		/// <summary>
		/// Writes and deletes a per-connection folder of embedded font files, keyed by connection
		/// id; Disconnect and a late check in OnDocumentOpened delete it.
		/// </summary>
		private readonly EmbeddedFontStaticFileManager _staticFontsManager;
		/// <summary>
		/// When set, chooses font delivery instead of the configuration's EmbeddedFonts.Delivery
		/// value.
		/// </summary>
		private readonly EmbeddedFontDelivery? _embeddedFontDeliveryOverride;

		/// <summary>
		/// The single document-worker thread every session shares when the service runs without a
		/// worker per session. Null when each session has its own.
		/// </summary>
		private readonly SessionWorker? _sharedWorker;

		/// <summary>
		/// Largest horizontal gap allowed between two text shapes being merged, as a fraction of
		/// the font size times the horizontal scale. At font size 10 and scale 1 the gap may be at
		/// most 3.5 units.
		/// </summary>
		private const double MaxMergeGapInSpaces = 0.35;
		/// <summary>
		/// Largest difference, per clip coordinate or size, for two clips to count as the same in
		/// ClipsMatch.
		/// </summary>
		private const double ClipTolerance = 0.01;

		/// <summary>
		/// All mutable per-connection data. Engine event handlers and worker items capture one
		/// instance, so its fields are read and written from the worker and from the engine's event
		/// callbacks.
		/// </summary>
		public class ConnectionState
		{
			public INativeXfaAPI Document;
			/// <summary>
			/// Cached full content of the document, passed by ref to the open and update handlers
			/// so they can replace it. Difference messages take the shapes to remove from it, so it
			/// must match what the client last received.
			/// </summary>
			public DocumentContent LastContent;
			/// <summary>
			/// Page indexes the client has been sent. Only changes to these pages are forwarded,
			/// and navigation past the highest one triggers a request for the missing pages.
			/// </summary>
			public HashSet<int> RequestedPages;
			/// <summary>
			/// Attachment listing last sent, compared with the engine's current listing so an
			/// unchanged list is not sent again.
			/// </summary>
			public IList<AttachmentInfo> LastAttachments = new List<AttachmentInfo>();
			public bool LastCanModifyAttachments = true;
			/// <summary>
			/// Optional timer supplied by an open call; every timing log falls back to 0 when it is
			/// null.
			/// </summary>
			public Stopwatch PerfTimer;
			/// <summary>
			/// Holds the TotalPages value last sent, in the info message or a difference, and is
			/// used only to log when that count changes.
			/// </summary>
			public int LastNumberOfDocuments;

			// Single-active search: a fresh search over this connection's pages cancels any search
			// in flight, so only the latest query's results ever reach the panel.
			public CancellationTokenSource ActiveSearchCts;

			/// <summary>
			/// This session's command queue.
			/// </summary>
			public SessionWorker Worker;

			/// <summary>
			/// Tracks pointer enter and exit commands, and input, so that superseded widget events
			/// and stale scripted navigations can be skipped.
			/// </summary>
			internal PointerEventTracker PointerEvents { get; } = new();

			public bool EnableTextShapeMerging { get; set; } = true;
		}

		/// <summary>
		/// A snapshot copy of the keys, so callers can iterate it while connections come and go.
		/// </summary>
		public IReadOnlySet<string> LiveConnectionIds => _connectionStates.Keys.ToHashSet();

		public bool HasConnection(string connectionId) => _connectionStates.ContainsKey(connectionId);

		internal int ConnectionCount => _connectionStates.Count;

		private readonly ConcurrentDictionary<string, ConnectionState> _connectionStates = new();
		private readonly MarkupAppearances _markupAppearances = new();

		public XfaDocumentService(
			IEngineClientSink sink,
			EmbeddedFontStaticFileManager staticFontsManager,
			EmbeddedFontDelivery? embeddedFontDeliveryOverride = null,
			bool workerPerSession = false)
		{
			_sink = sink;
			_staticFontsManager = staticFontsManager;
			_embeddedFontDeliveryOverride = embeddedFontDeliveryOverride;
			// With one shared worker, engine calls from all connections run one at a time in a
			// single queue; with none, NewDocument gives each connection its own.
			_sharedWorker = workerPerSession ? null : new SessionWorker("shared");
		}

		/// <summary>
		/// Registers the connection and subscribes to every engine event it forwards. Must be
		/// called before any open or command for the id, since every other method looks the state
		/// up by connection id, and most use the indexer, which throws for an unknown id.
		/// </summary>
		public void NewDocument(string connectionId, INativeXfaAPI document)
		{
			using var connectionPushed = LogContext.PushProperty("ConnectionId", connectionId);
			using var processPushed = LogContext.PushProperty("ProcessId", Process.GetCurrentProcess().Id);
			Log.Information("Creating a new document for connection");

			var state = new ConnectionState
			{
				Document = document,
				LastContent = null,
				RequestedPages = new(),
				LastNumberOfDocuments = 0,
			};
			// Registration comes before the worker is assigned and the handlers are attached, so a
			// duplicate id is rejected before it can touch the existing document's events.
			if (!_connectionStates.TryAdd(connectionId, state))
			{
				// A duplicate connection id signals a host bug. Subscribing to the new document's
				// events would register duplicate handlers and mis-target callbacks.
				throw new ArgumentException($"A document is already registered for connection {connectionId}.");
			}

			state.Worker = _sharedWorker ?? new SessionWorker(connectionId);
			// The field is passed by ref, so the handler's assignment replaces the cached content
			// stored on the state itself.
			state.Document.DocumentOpened += (_, _) => OnDocumentOpened(connectionId, state.Document, ref state.LastContent);
			state.Document.DocumentFailedToOpen += (_, _) => OnDocumentFailedToOpen(connectionId, state.Document);
			state.Document.DocumentPagesRequested += (_, eventArgs) =>
			{
				OnPagesRequested(connectionId, state.Document, state.RequestedPages, eventArgs);
			};
			state.Document.DocumentClosed += (_, _) =>
			{
				OnDocumentClosed(connectionId);
			};
			state.Document.DocumentStateChanged += (_, eventArgs) =>
			{
				OnDocumentUpdated(connectionId, state.Document, ref state.LastContent, state.RequestedPages, eventArgs);
			};
			state.Document.MessageBoxRequested += (_, eventArgs) =>
			{
				OnMessageBoxShow(connectionId, state.Document, eventArgs);
			};
			state.Document.PrintRequested += (_, printParameters) =>
			{
				OnPrintRequested(connectionId, state.Document, printParameters);
			};
			state.Document.SignaturesListed += (_, eventArgs) =>
			{
				OnSignaturesListed(connectionId, state.Document, eventArgs);
			};
			state.Document.DocumentSubmitted += (_, eventArgs) =>
			{
				OnDocumentSubmitted(connectionId, state.Document, eventArgs);
			};
			state.Document.NavigationRequested += (_, eventArgs) =>
			{
				// A scripted setFocus NavigateTo carries no payload, so when the user has since acted with a mouse and
				// that action already settled its own focus, this navigation is the stale one and is dropped.
				if (eventArgs.NavigationParameters.NavigationType == NavigationType.NavigateTo
					&& state.PointerEvents.IsStaleNavigation())
				{
					using var navigationConnectionPushed = LogContext.PushProperty("ConnectionId", connectionId);
					using var navigationProcessPushed = LogContext.PushProperty("ProcessId", Process.GetCurrentProcess().Id);
					Log.Information("Dropping setFocus navigation to {Destination}: the user has already acted again",
						eventArgs.NavigationParameters.Destination);
					return;
				}

				// Check if the navigated page is beyond what we've pre-requested
				if (state.RequestedPages.Count > 0 &&
					eventArgs.NavigationParameters.PageNumber > state.RequestedPages.Max())
				{
					var newPagesArgs = new DocumentPagesRequestedEventArgs(
						state.RequestedPages.Max() + 1,
						eventArgs.NavigationParameters.PageNumber - state.RequestedPages.Max());
					OnPagesRequested(connectionId, state.Document, state.RequestedPages, newPagesArgs);
				}
				OnNavigationRequested(connectionId, state.Document, eventArgs);
			};
			state.Document.SendFileRequested += (_, eventArgs) =>
			{
				OnSendFileRequested(connectionId, state.Document, eventArgs);
			};
			state.Document.FilePickerRequested += (_, eventArgs) =>
			{
				OnFilePickerRequested(connectionId, state.Document, eventArgs);
			};
			state.Document.ExecuteMenuItemRequested += (_, eventArgs) =>
			{
				OnExecuteMenuItemRequested(connectionId, state.Document, eventArgs);
			};
			state.Document.ExecDialogRequested += (_, eventArgs) =>
			{
				OnExecDialogRequested(connectionId, eventArgs);
			};
			state.Document.RuntimeHighlightChanged += (_, eventArgs) =>
			{
				OnRuntimeHighlightChanged(connectionId, eventArgs);
			};
			state.Document.ShowAttachmentsRequested += (_, eventArgs) =>
			{
				SendMessage(connectionId, new ShowAttachmentsMessage { Action = eventArgs.Action, OpenAddDialog = eventArgs.OpenAddDialog });
			};
		}

		/// <summary>
		/// Forwards the engine's runtime highlight state to the client unchanged.
		/// </summary>
		public void OnRuntimeHighlightChanged(string connectionId, RuntimeHighlightChangedEventArgs eventArgs)
		{
			using var connectionPushed = LogContext.PushProperty("ConnectionId", connectionId);
			Log.Information("Runtime highlight changed: Enabled={Enabled}, Color={Color}", eventArgs.Enabled, eventArgs.Color);
			var message = new RuntimeHighlightMessage
			{
				Enabled = eventArgs.Enabled,
				Color = eventArgs.Color
			};
			SendMessage(connectionId, message);
		}

		public void OnExecDialogRequested(string connectionId, ExecDialogEventArgs eventArgs)
		{
			using var connectionPushed = LogContext.PushProperty("ConnectionId", connectionId);
			if (eventArgs.Description == null)
			{
				// Forwarding a missing description would break the client, so it is dropped instead.
				Log.Warning("Exec dialog requested without a description, nothing is sent to the frontend");
				return;
			}
			Log.Information("Exec dialog requested: {DialogName}", eventArgs.Description.Name);
			var message = new ExecDialogMessage
			{
				Description = eventArgs.Description
			};
			SendMessage(connectionId, message);
		}

		/// <summary>
		/// Print is handled here by producing and sending a print copy of every page, from index 0
		/// to the page count minus 1; About is forwarded to the client; any other item is logged
		/// and dropped without a reply.
		/// </summary>
		public void OnExecuteMenuItemRequested(string connectionId, INativeXfaAPI api, ExecuteMenuItemEventArgs eventArgs)
		{
			using var connectionPushed = LogContext.PushProperty("ConnectionId", connectionId);
			using var processPushed = LogContext.PushProperty("ProcessId", Process.GetCurrentProcess().Id);
			Log.Information("Menu item to be executed: {MenuItem}", eventArgs.MenuItem);
			CaldaTra.Messages.MenuItem menuItem;
			switch (eventArgs.MenuItem)
			{
				case MenuItem.Print:
					var printArgs = new PrintParameters
					{
						DisplayPrintDialog = true,
						StartPage = 0,
						EndPage = api.GetNumPages() - 1,
						DisplayCancelDialog = false,
						ShrinkPage = true,
						PrintAsImage = false,
						PrintInReverseOrder = false,
						PrintAnnotations = true
					};
					PrintDocument(connectionId, api, printArgs);
					return;
				case MenuItem.About:
					menuItem = CaldaTra.Messages.MenuItem.About;
					break;
				default:
					Log.Warning("Unknown menu item requested: {MenuItem}", eventArgs.MenuItem);
					return;
			}
			var message = new ExecuteMenuItemMessage
			{
				MenuItem = menuItem
			};
			Log.Information("Sending ExecuteMenuItemMessage: MenuItem={MenuItem}", message.MenuItem);
			SendMessage(connectionId, message);
		}

		/// <summary>
		/// Converts the engine's picker type into the message type; an unknown type is logged and
		/// no picker is shown, so nothing answers the engine's request from this method.
		/// </summary>
		public void OnFilePickerRequested(string connectionId, INativeXfaAPI api, FilePickerRequestedEventArgs eventArgs)
		{
			using var connectionPushed = LogContext.PushProperty("ConnectionId", connectionId);
			using var processPushed = LogContext.PushProperty("ProcessId", Process.GetCurrentProcess().Id);
			Log.Information("File picker requested");
			CaldaTra.Messages.FilePickerType filePickerType;
			switch (eventArgs.Type)
			{
				case FilePickerType.Open:
					filePickerType = CaldaTra.Messages.FilePickerType.Open;
					break;
				case FilePickerType.Save:
					filePickerType = CaldaTra.Messages.FilePickerType.Save;
					break;
				default:
					Log.Warning("Unknown file picker type requested: {PickerType}", eventArgs.Type);
					return;
			}
			var message = new OpenFilePickerMessage
			{
				Filter = eventArgs.Filter,
				AllowMultipleFiles = eventArgs.AllowMultipleFiles,
				AllowAllFilesFilter = eventArgs.AllowAllFilesFilter,
				FilePickerType = filePickerType
			};
			SendMessage(connectionId, message);
		}

		/// <summary>
		/// Runs once the engine reports a successful open: records the attachment baseline, caches
		/// the full content, sends the document info, then delivers embedded font ids. The three
		/// steps run in this order, so the info message reaches the client before the fonts
		/// message.
		/// </summary>
		public void OnDocumentOpened(string connectionId, INativeXfaAPI api, ref DocumentContent lastContent)
		{
			using var connectionPushed = LogContext.PushProperty("ConnectionId", connectionId);
			using var processPushed = LogContext.PushProperty("ProcessId", Process.GetCurrentProcess().Id);
			Log.Information("Document opened");

			// Sets the baseline without sending it, so the first update after opening sends
			// attachments only when they differ from the opened state.
			_connectionStates[connectionId].LastAttachments = api.GetAttachments();
			_connectionStates[connectionId].LastCanModifyAttachments = api.CanModifyAttachments();

			// The first log prints the time since the timer started; the second prints only
			// GetContent's duration, for example 1200 before and 1450 after gives 250 ms.
			var before = _connectionStates[connectionId].PerfTimer?.ElapsedMilliseconds ?? 0;
			Log.Information("api.GetContent: {ElapsedMilliseconds} ms", before);
			lastContent = api.GetContent();
			var elapsedMilliseconds = (_connectionStates[connectionId].PerfTimer?.ElapsedMilliseconds ?? 0) - before;
			Log.Information("api.GetContent: {ElapsedMilliseconds} ms", elapsedMilliseconds);

			var message = new DocumentInfoMessage
			{
				Title = api.GetFileName(),
				TotalPages = api.GetNumPages(),
				TotalFields = api.GetNumFields(),
				StateId = api.GetHistory().GetStateId(),
				docType = api.GetDocumentType(),
			};
			// Kept as the baseline that OnDocumentUpdated compares each new page count with.
			_connectionStates[connectionId].LastNumberOfDocuments = message.TotalPages;
			_sink.Send(connectionId, "ReceiveInfo", message);
			Log.Information("Sent document to client: {ElapsedMilliseconds} ms", _connectionStates[connectionId].PerfTimer?.ElapsedMilliseconds ?? 0);

			// Any font failure is only logged, so the document stays usable without its embedded
			// fonts.
			try
			{
				var nativeFonts = api.GetEmbeddedFonts();

				var embeddedFonts = nativeFonts.Select(f => new EmbeddedFontSummary
				{
					Id = f.Id,
					BaseName = f.BaseName,
					Bold = f.Bold,
					Italic = f.Italic,
				}).ToList();

				var registry = FontSubstitutionRegistry.Instance;
				// Lists only the registered families whose mapping exists and has a non-blank
				// target family name.
				var aliasesForMessage = registry.GetRegisteredFamilies()
					.Select(source => new { source, mapping = registry.GetMapping(source) })
					.Where(x => x.mapping != null && !string.IsNullOrWhiteSpace(x.mapping.TargetFamilyName))
					.Select(x => new FontAlias
					{
						Source = x.source,
						Target = x.mapping!.TargetFamilyName,
					})
					.ToList();

				var fontIdsMessage = new EmbeddedFontIdsMessage
				{
					Fonts = embeddedFonts,
					DocumentId = connectionId,
					Aliases = aliasesForMessage
				};

				// In static-directory mode the font files are written before the ids are sent, so
				// they already exist when the client learns the ids.
				var delivery = _embeddedFontDeliveryOverride ?? ConfigurationService.GetConfiguration().EmbeddedFonts.Delivery;
				if (delivery == EmbeddedFontDelivery.StaticDirectory)
				{
					_staticFontsManager.Write(
						connectionId,
						nativeFonts,
						id => api.GetEmbeddedFontBytes(id));
					Log.Information("Wrote {FontCount} embedded fonts to static directory for connection {ConnectionId}", nativeFonts.Count, connectionId);
				}

				SendMessage(connectionId, fontIdsMessage);
				Log.Information("Sent {FontCount} embedded fonts to client with documentId {DocumentId}", embeddedFonts.Count, connectionId);
			}
			catch (Exception ex)
			{
				Log.Warning(ex, "Failed to send embedded fonts");
			}

			// A close on the worker may have removed this connection while its font folder was written.
			// Remove that stray folder now.
			if (!_connectionStates.ContainsKey(connectionId))
			{
				try
				{
					_staticFontsManager.Delete(connectionId);
				}
				catch (Exception ex)
				{
					Log.Warning(ex, "Could not remove the font folder of a closed session");
				}
			}
		}

		public void ReportOpenFailed(string connectionId)
			=> ReportOnWorker(connectionId, state => OnDocumentFailedToOpen(connectionId, state.Document));

		public void ReportSignFailed(string connectionId, string fieldName)
			=> ReportOnWorker(
				connectionId,
				state =>
				{
					TellTheUserSigningFailed(state.Document);
					SendSignCompleted(connectionId, fieldName, false);
				},
				() =>
				{
					// The document was closed while the sign task waited for the worker, but the
					// host is still awaiting the client's reply, so answer it with the failure.
					Log.Warning("Signing failed for a connection without a document");
					SendSignCompleted(connectionId, fieldName, false);
				});

		/// <summary>
		/// Runs a report against a connection's document on its worker thread, like the document calls the frontend
		/// triggers, so a report about an open plays out in order behind the open itself. <paramref name="withoutDocument"/>
		/// answers a connection whose document is already gone.
		/// </summary>
		private void ReportOnWorker(
			string connectionId,
			Action<ConnectionState> report,
			System.Action withoutDocument = null)
		{
			using var connectionPushed = LogContext.PushProperty("ConnectionId", connectionId);
			using var processPushed = LogContext.PushProperty("ProcessId", Process.GetCurrentProcess().Id);
			// Without a state there is no worker to run on, so the fallback runs at once on the
			// calling thread.
			if (!_connectionStates.TryGetValue(connectionId, out var state))
			{
				if (withoutDocument != null)
				{
					withoutDocument();
				}

				return;
			}

			// The state is looked up now but the report runs later on the worker, after every
			// command already queued for this connection.
			state.Worker.Enqueue(() => report(state));
		}

		/// <summary>
		/// Any failure to show the message is logged and swallowed, so a caller can still send its
		/// reply to the client afterwards.
		/// </summary>
		private static void TellTheUserSigningFailed(INativeXfaAPI document)
		{
			try
			{
				document.ShowMessage("Something went wrong while signing, so the form was not signed.", "Signing Error", MessageType.OK);
			}
			catch (Exception ex)
			{
				Log.Error(ex, "Could not tell the user the signing failed");
			}
		}

		/// <summary>
		/// Answers a <c>SignWidget</c>, so the panel can leave its waiting state and show the outcome instead of
		/// waiting forever for a reply that never comes.
		/// </summary>
		private void SendSignCompleted(string connectionId, string fieldName, bool succeeded)
			=> SendMessage(connectionId, new ActionCompletedMessage
			{
				Action = CaldaTra.Messages.Action.Sign,
				Name = fieldName,
				Succeeded = succeeded,
			});

		/// <summary>
		/// Shows an error box through the engine, then tells the client the open failed, sending no
		/// payload.
		/// </summary>
		public void OnDocumentFailedToOpen(string connectionId, INativeXfaAPI api)
		{
			using var connectionPushed = LogContext.PushProperty("ConnectionId", connectionId);
			using var processPushed = LogContext.PushProperty("ProcessId", Process.GetCurrentProcess().Id);
			Log.Error("Document failed to open");
			api.ShowMessage("The file cannot be opened.", "Error", MessageType.OK);
			_sink.Send(connectionId, "ReceiveFailedToOpen", null);
		}

		public void OnDocumentClosed(string connectionId)
		{
			using var connectionPushed = LogContext.PushProperty("ConnectionId", connectionId);
			using var processPushed = LogContext.PushProperty("ProcessId", Process.GetCurrentProcess().Id);
			Log.Information("Document closed");
			_sink.Send(connectionId, "ReceiveClosed", null);
		}

		/// <summary>
		/// Turns an engine state change into one difference message holding only requested pages,
		/// plus undo/redo flags, state id and page count, then sends the attachment listing if it
		/// changed.
		/// </summary>
		public void OnDocumentUpdated(string connectionId, INativeXfaAPI api, ref DocumentContent lastContent, HashSet<int> requestedPages,
			DocumentUpdatedEventArgs args)
		{
			using var connectionPushed = LogContext.PushProperty("ConnectionId", connectionId);
			using var processPushed = LogContext.PushProperty("ProcessId", Process.GetCurrentProcess().Id);
			Log.Information("Document updated");

			// When the engine reports no content change, a new default difference is used instead
			// of asking the engine for its last change, so only history, page count and
			// attachments are refreshed.
			var difference = args.ContentChanged ? api.LastChange() : new();
			var pages = new List<ChangeCollections.DifferencePage>();
			var updated = false;
			// The full content is fetched only when at least one changed page has been sent to the
			// client; changes to other pages are ignored until those pages are requested.
			foreach (var page in difference.Pages)
			{
				if (requestedPages.Contains(page.PageIndex))
				{
					updated = true;
					break;
				}
			}

			var newContent = lastContent;

			if (updated)
			{
				newContent = api.GetContent();
			}

			foreach (var page in difference.Pages)
			{
				if (requestedPages.Contains(page.PageIndex))
				{
					pages.Add(page);

					// For a requested page with added shapes that also exists in the old content,
					// the whole old shape list is marked removed and the whole new list added, so
					// the client replaces the page rather than applying the engine's piecewise
					// change. The new shapes are then merged like freshly sent pages.
					if (0 < page.Shapes.Added.Count && lastContent.Pages.Count > page.PageIndex)
					{
						page.Shapes.Removed = lastContent.Pages[page.PageIndex].Shapes.Added;
						page.Shapes.Added = newContent.Pages[page.PageIndex].Shapes.Added;
						MergeConsecutiveTextShapes(page);
					}
				}
			}

			var message = new DifferenceMessage
			{
				Pages = pages,
				HasUndo = api.GetHistory().CanUndo(),
				HasRedo = api.GetHistory().CanRedo(),
				StateID = api.GetHistory().GetStateId(),
				TotalPages = api.GetNumPages()
			};
			// Only logs and records the new count; the message carries TotalPages either way.
			if (message.TotalPages != _connectionStates[connectionId].LastNumberOfDocuments)
			{
				Log.Information("Number of documents changed from {LastNumberOfDocuments} to {NumberOfDocuments}", _connectionStates[connectionId].LastNumberOfDocuments, message.TotalPages);
				_connectionStates[connectionId].LastNumberOfDocuments = message.TotalPages;
			}

			// The cache is replaced only when new content was fetched, keeping it equal to what
			// the client now holds.
			if (updated)
			{
				lastContent = newContent;
			}

			_sink.Send(connectionId, "ReceiveUpdated", message);
			SendAttachmentsIfChanged(connectionId, api);
		}

		/// <summary>
		/// Sends the attachment list and the editability flag together, but only when either changed since
		/// the last value sent - so a hover-triggered <c>UpdateWidgets</c> does not send it again. The list
		/// alone can come back unchanged while the flag flips, so both are compared.
		/// </summary>
		private void SendAttachmentsIfChanged(string connectionId, INativeXfaAPI api)
		{
			var connectionState = _connectionStates[connectionId];
			var attachments = api.GetAttachments();
			var canModify = api.CanModifyAttachments();
			// Element-wise comparison in order, using AttachmentInfo's own equality; a reordered
			// list counts as changed.
			if (!attachments.SequenceEqual(connectionState.LastAttachments)
				|| canModify != connectionState.LastCanModifyAttachments)
			{
				SendAttachments(connectionId, attachments, canModify);
			}
		}

		/// <summary>
		/// Sends an <c>AttachmentsMessage</c> and records it as the latest listing, so
		/// <c>SendAttachmentsIfChanged</c> will not send it again. Touches no native state, so it is
		/// safe to call from Welvitor's own event handlers as well as from the worker thread.
		/// </summary>
		private void SendAttachments(string connectionId, IList<AttachmentInfo> attachments, bool canModify)
		{
			// A connection removed meanwhile gets nothing, and no baseline is written for it.
			if (!_connectionStates.TryGetValue(connectionId, out var connectionState))
			{
				return;
			}

			connectionState.LastAttachments = attachments;
			connectionState.LastCanModifyAttachments = canModify;
			SendMessage(connectionId, new AttachmentsMessage { Attachments = attachments, CanModify = canModify });
		}

		/// <summary>
		/// Wraps the bytes as a PDF data URL whatever they contain; stateId is set only by the
		/// verification fetch.
		/// </summary>
		public void SendFetchMessage(string connectionId, byte[] data, string eventName, int? stateId = null)
		{
			using var connectionPushed = LogContext.PushProperty("ConnectionId", connectionId);
			using var processPushed = LogContext.PushProperty("ProcessId", Process.GetCurrentProcess().Id);
			Log.Information("Document fetched");
			var base64String = Convert.ToBase64String(data);
			var message = new FetchMessage { Event = eventName, Data = PdfDataPrefix + base64String, StateId = stateId };
			_sink.Send(connectionId, "ReceiveFetched", message);
		}

		/// <summary>
		/// Produces the document for <paramref name="eventName"/> and sends it, answering with a failure
		/// message if producing it fails. <paramref name="onSent"/> runs once the produced bytes are on
		/// their way, for the few events that report back - the Save-button path clears undo/redo there.
		/// Must run on this connection's worker thread.
		/// </summary>
		private void SendFetched(string connectionId, string eventName, Func<byte[]> produce, System.Action onSent = null)
		{
			byte[] data;
			try
			{
				// A null result is treated like a thrown failure, so the client receives
				// ReceiveFetchFailed naming the exception type, for example
				// InvalidOperationException.
				data = produce() ?? throw new InvalidOperationException("There is no document to produce.");
			}
			catch (Exception ex)
			{
				using var connectionPushed = LogContext.PushProperty("ConnectionId", connectionId);
				using var processPushed = LogContext.PushProperty("ProcessId", Process.GetCurrentProcess().Id);
				Log.Error(ex, "Could not produce the document for {Event}", eventName);
				_sink.Send(
					connectionId,
					"ReceiveFetchFailed",
					new FetchMessage { Event = eventName, Error = $"The document could not be produced ({ex.GetType().Name})." });
				return;
			}

			SendFetchMessage(connectionId, data, eventName);
			// Runs only after a successful send, never after a failure.
			onSent?.Invoke();
		}

		public void OnPrintRequested(string connectionId, INativeXfaAPI api, PrintParameters printParameters)
		{
			PrintDocument(connectionId, api, printParameters);
		}

		/// <summary>
		/// Prints every page with the print dialog shown. The page count is read on the worker, so
		/// it reflects the document after all earlier queued commands.
		/// </summary>
		public void PrintDocument(string connectionId)
		{
			using var connectionPushed = LogContext.PushProperty("ConnectionId", connectionId);
			using var processPushed = LogContext.PushProperty("ProcessId", Process.GetCurrentProcess().Id);

			var state = _connectionStates[connectionId];
			state.Worker.Enqueue(() =>
			{
				PrintDocument(connectionId, state.Document, new PrintParameters
				{
					DisplayPrintDialog = true,
					StartPage = 0,
					EndPage = state.Document.GetNumPages() - 1,
					DisplayCancelDialog = false,
					ShrinkPage = true,
					PrintAsImage = false,
					PrintInReverseOrder = false,
					PrintAnnotations = true
				});
			});
		}

		/// <summary>
		/// Produces a flattened copy including or omitting annotations per the parameters, and
		/// sends it with the print settings as a PDF data URL. If producing the copy throws, the
		/// user sees an error box through the engine and nothing is sent to the client.
		/// </summary>
		public void PrintDocument(string connectionId, INativeXfaAPI api, PrintParameters printParameters)
		{
			using var connectionPushed = LogContext.PushProperty("ConnectionId", connectionId);
			using var processPushed = LogContext.PushProperty("ProcessId", Process.GetCurrentProcess().Id);
			Log.Information("Print requested");

			// The client prints a flattened copy of the document.
			byte[] pdfBytes;
			try
			{
				pdfBytes = api.GetFlattenedDocumentForPrintData(printParameters.PrintAnnotations);
			}
			catch (Exception ex)
			{
				Log.Error(ex, "Could not produce the print copy");
				api.ShowMessage("The document could not be printed.", "Error", MessageType.OK);
				return;
			}
			var base64String = Convert.ToBase64String(pdfBytes);
			var data = PdfDataPrefix + base64String;
			var message = new PrintDocumentMessage
			{
				DisplayPrintDialog = printParameters.DisplayPrintDialog,
				StartPage = printParameters.StartPage,
				EndPage = printParameters.EndPage,
				DisplayCancelDialog = printParameters.DisplayCancelDialog,
				ShrinkPage = printParameters.ShrinkPage,
				PrintAsImage = printParameters.PrintAsImage,
				PrintInReverseOrder = printParameters.PrintInReverseOrder,
				PrintAnnotations = printParameters.PrintAnnotations,
				Data = data
			};
			SendMessage(connectionId, message);
		}

		public void OnMessageBoxShow(string connectionId, INativeXfaAPI api, MessageBoxEventArgs args)
		{
			using var connectionPushed = LogContext.PushProperty("ConnectionId", connectionId);
			using var processPushed = LogContext.PushProperty("ProcessId", Process.GetCurrentProcess().Id);
			Log.Information("Message box shown");
			var message = new MessageBoxMessage
			{
				Type = args.Type,
				Title = args.Title,
				Description = args.Description,
				Buttons = args.ButtonLabels,
			};
			_sink.Send(connectionId, "ReceiveMessageBoxShow", message);
		}

		/// <summary>
		/// Builds the content for the requested range, records the range as sent, and pushes it to
		/// the client.
		/// </summary>
		public void OnPagesRequested(string connectionId, INativeXfaAPI api, HashSet<int> requestedPages, DocumentPagesRequestedEventArgs args)
		{
			using var connectionPushed = LogContext.PushProperty("ConnectionId", connectionId);
			using var processPushed = LogContext.PushProperty("ProcessId", Process.GetCurrentProcess().Id);
			// Inclusive last index: first page 3 with 2 pages gives 4.
			var lastPage = args.FirstPage + args.NumPages - 1;

			var connectionState = _connectionStates[connectionId];
			// Built from the cached content when its page count still matches.
			// GenerateContentMessage returns null when a page is missing, and that null is what
			// gets sent.
			ContentMessage message = GenerateContentMessage(api, connectionState.LastContent, args.FirstPage, args.NumPages);

			// Every index in the range is recorded, including any past the document's end that the
			// content message skipped.
			for (var pageNumber = args.FirstPage; pageNumber <= lastPage; pageNumber++)
			{
				requestedPages.Add(pageNumber);
			}
			_sink.Send(connectionId, "ReceivePagesRequested", message);
			Log.Information("Pages {FirstPage}-{LastPage} requested. {ElapsedMilliseconds} ms", args.FirstPage, lastPage, _connectionStates[connectionId].PerfTimer?.ElapsedMilliseconds ?? 0);
		}

		public void OnSignaturesListed(string connectionId, INativeXfaAPI api, SignaturesListArgs args)
		{
			using var connectionPushed = LogContext.PushProperty("ConnectionId", connectionId);
			using var processPushed = LogContext.PushProperty("ProcessId", Process.GetCurrentProcess().Id);
			Log.Information("{Count} signatures listed", args.Signatures.Count);
			var message = new SignatureListMessage
			{
				Signatures = args.Signatures
			};
			_sink.Send(connectionId, "ReceiveSignaturesListed", message);
		}

		public void OnDocumentSubmitted(string connectionId, INativeXfaAPI api, SubmissionEventArgs args)
		{
			using var connectionPushed = LogContext.PushProperty("ConnectionId", connectionId);
			using var processPushed = LogContext.PushProperty("ProcessId", Process.GetCurrentProcess().Id);
			Log.Information("Email submission requested");
			string base64String = Convert.ToBase64String(args.SubmitResult.Data);
			string prefix;
			// Chooses the data URL media type for the submitted bytes by format; an unlisted
			// format falls back to text/plain.
			switch (args.SubmitResult.Format)
			{
				case SubmissionFormat.XML:
					prefix = "data:application/xml;base64,";
					break;
				case SubmissionFormat.XDP:
					prefix = "data:application/vnd.adobe.xdp+xml;base64,";
					break;
				case SubmissionFormat.PDF:
					prefix = PdfDataPrefix;
					break;
				case SubmissionFormat.XFDF:
					prefix = "data:application/vnd.adobe.xfd+xml;base64,";
					break;
				case SubmissionFormat.URLEncoded:
					prefix = "data:text/html;base64,";
					break;
				case SubmissionFormat.FDF:
					prefix = "data:application/fdf;base64,";
					break;
				case SubmissionFormat.XFDF_FDF:
					prefix = "data:application/xfdf;base64,";
					break;
				case SubmissionFormat.UrlEncodedPost:
					prefix = "data:application/x-www-form-urlencoded;base64,";
					break;
				default:
					prefix = "data:text/plain;base64,";
					break;
			}
			var data = prefix + base64String;
			var message = new SubmissionMessage
			{
				TargetType = args.SubmitResult.TargetType,
				Target = args.SubmitResult.Target,
				Format = args.SubmitResult.Format,
				HttpMethod = args.SubmitResult.HttpMethod,
				Data = data
			};
			_sink.Send(connectionId, "ReceiveSubmission", message);
		}

		public void OnNavigationRequested(string connectionId, INativeXfaAPI api, DocumentNavigationEventArgs args)
		{
			using var connectionPushed = LogContext.PushProperty("ConnectionId", connectionId);
			using var processPushed = LogContext.PushProperty("ProcessId", Process.GetCurrentProcess().Id);
			Log.Information("Navigation requested");
			var message = new NavigationMessage
			{
				NavigationParameters = args.NavigationParameters,
			};
			_sink.Send(connectionId, "ReceiveNavigation", message);
		}

		public void OnSendFileRequested(string connectionId, INativeXfaAPI api, SendFileEventArgs args)
		{
			using var connectionPushed = LogContext.PushProperty("ConnectionId", connectionId);
			using var processPushed = LogContext.PushProperty("ProcessId", Process.GetCurrentProcess().Id);
			Log.Information("Sending file to the client");
			var message = new LaunchFileMessage
			{
				Filename = args.filename,
				AllowAuthorization = args.allowAuthorization,
				LaunchType = args.launchType,
				Base64Data = args.base64Data,
				WarnIfNotPdf = args.warnIfNotPdf,
			};
			SendMessage(connectionId, message);
		}

		/// <summary>
		/// Cancels any in-flight search for this connection as soon as the request arrives, so its worker
		/// stops at the next page instead of searching the rest of the document.
		/// </summary>
		public void CancelSearch(string connectionId)
		{
			using var connectionPushed = LogContext.PushProperty("ConnectionId", connectionId);
			using var processPushed = LogContext.PushProperty("ProcessId", Process.GetCurrentProcess().Id);
			if (!_connectionStates.TryGetValue(connectionId, out var connectionState))
			{
				Log.Warning("Connection not found for CancelSearch: {ConnectionId}", connectionId);
				return;
			}
			Log.Information("Cancelling active search");
			connectionState.ActiveSearchCts?.Cancel();
		}

		/// <summary>
		/// Removes a connection's state from the map and releases its document from its host, so a
		/// closed connection does not stay reachable for the host's lifetime.
		/// Returns false if the connection was not registered (already disconnected).
		/// </summary>
		public bool Disconnect(string connectionId)
		{
			using var connectionPushed = LogContext.PushProperty("ConnectionId", connectionId);
			using var processPushed = LogContext.PushProperty("ProcessId", Process.GetCurrentProcess().Id);
			// Removing first makes a second Disconnect for the same id return false without
			// touching the document again, and keeps later lookups from finding the state.
			if (!_connectionStates.TryRemove(connectionId, out var state))
			{
				return false;
			}

			try
			{
				// Ends a search still walking this connection's pages before the document is torn down.
				state.ActiveSearchCts?.Cancel();
				// Runs after the search cancel so a search loop on the worker sees its token
				// cancelled before the document is released.
				state.Document.OnHostDisconnected();

				// Retire the dedicated worker; the shared one stays.
				if (!ReferenceEquals(state.Worker, _sharedWorker))
				{
					state.Worker.Dispose();
				}
			}
			finally
			{
				// Nothing later deletes this connection's font folder, so it is removed here.
				_staticFontsManager.Delete(connectionId);
			}

			return true;
		}

		/// <summary>
		/// The options every open shares: a warning for a document that is not XFA, and how submission
		/// results and files are reported back to the host.
		/// </summary>
		private static OpenOptions CreateOpenOptions(bool hostReportsSubmissionResults, bool inlineFiles)
			=> new()
			{
				WarnIfDocIsNotXFA = true,
				HostReportsSubmissionResults = hostReportsSubmissionResults,
				SendFilesAsData = inlineFiles,
			};

		/// <summary>
		/// Decodes the client's data and opens it on the worker. The timer is stored on the state
		/// right away, so it is also used by later timing logs for this connection.
		/// </summary>
		public void OpenDocument(string connectionId, string fileStream, Stopwatch perfTimer = null,
			bool hostReportsSubmissionResults = false, bool inlineFiles = false)
		{
			using var connectionPushed = LogContext.PushProperty("ConnectionId", connectionId);
			using var processPushed = LogContext.PushProperty("ProcessId", Process.GetCurrentProcess().Id);
			var state = _connectionStates[connectionId];
			state.PerfTimer = perfTimer;

			void actionUnderTest()
			{
				// The prefix is optional, so raw base64 also decodes. Data that is not base64 is
				// reported to the client as a failed open.
				byte[] data;
				try
				{
					// Replace removes the prefix wherever it appears, so both a PDF data URL and
					// bare base64 decode.
					data = Convert.FromBase64String(fileStream.Replace(PdfDataPrefix, ""));
				}
				catch (FormatException)
				{
					// Unlike a failed file read, this path sends only ReceiveFailedToOpen and
					// shows no error box through the engine.
					Log.Error("Document data is not valid base64");
					_sink.Send(connectionId, "ReceiveFailedToOpen", null);
					return;
				}
				var apiBefore = state.PerfTimer?.ElapsedMilliseconds ?? 0;
				state.Document.Open(data, "", CreateOpenOptions(hostReportsSubmissionResults, inlineFiles));
				var apiTime = (state.PerfTimer?.ElapsedMilliseconds ?? 0) - apiBefore;
				Log.Information("Document.Open: {ElapsedMilliseconds} ms", apiTime);
				Log.Information("Document.Open total time: {ElapsedMilliseconds} ms", state.PerfTimer?.ElapsedMilliseconds ?? 0);
			}
			state.Worker.Enqueue(actionUnderTest);
		}

		/// <summary>
		/// Opens bytes the caller already has, skipping decoding, with the same options and timing
		/// logs as the base64 path.
		/// </summary>
		public void OpenDocumentFromBytes(string connectionId, byte[] documentData, Stopwatch perfTimer = null,
			bool hostReportsSubmissionResults = false, bool inlineFiles = false)
		{
			using var connectionPushed = LogContext.PushProperty("ConnectionId", connectionId);
			using var processPushed = LogContext.PushProperty("ProcessId", Process.GetCurrentProcess().Id);
			var state = _connectionStates[connectionId];
			state.PerfTimer = perfTimer;

			void actionUnderTest()
			{
				var apiBefore = state.PerfTimer?.ElapsedMilliseconds ?? 0;
				state.Document.Open(documentData, "", CreateOpenOptions(hostReportsSubmissionResults, inlineFiles));
				var apiTime = (state.PerfTimer?.ElapsedMilliseconds ?? 0) - apiBefore;
				Log.Information("Document.Open from bytes: {ElapsedMilliseconds} ms", apiTime);
				Log.Information("Document.Open total time: {ElapsedMilliseconds} ms", state.PerfTimer?.ElapsedMilliseconds ?? 0);
			}
			state.Worker.Enqueue(actionUnderTest);
		}

		/// <summary>
		/// Reads the file on the worker, so the read is ordered with the open and with other
		/// commands for this connection.
		/// </summary>
		public void OpenDocumentFromFile(string connectionId, string filePath, Stopwatch perfTimer = null,
			bool hostReportsSubmissionResults = false, bool inlineFiles = false)
		{
			using var connectionPushed = LogContext.PushProperty("ConnectionId", connectionId);
			using var processPushed = LogContext.PushProperty("ProcessId", Process.GetCurrentProcess().Id);
			var state = _connectionStates[connectionId];
			state.PerfTimer = perfTimer;

			void actionUnderTest()
			{
				byte[] data;
				try
				{
					// Only failures that OpenRequestHandler classes as expected are caught and
					// shown to the user; any other exception propagates out of the worker item.
					data = OpenRequestHandler.ReadSharedFile(filePath);
				}
				catch (Exception ex) when (OpenRequestHandler.IsExpectedReadFailure(ex))
				{
					OpenRequestHandler.LogReadFailure(ex, filePath);
					OnDocumentFailedToOpen(connectionId, state.Document);
					return;
				}

				Log.Information("Read {FileSize} bytes from file", data.Length);

				var apiBefore = state.PerfTimer?.ElapsedMilliseconds ?? 0;
				state.Document.Open(data, "", CreateOpenOptions(hostReportsSubmissionResults, inlineFiles));
				var apiTime = (state.PerfTimer?.ElapsedMilliseconds ?? 0) - apiBefore;
				Log.Information("Document.Open from file: {ElapsedMilliseconds} ms", apiTime);
				Log.Information("Document.Open total time: {ElapsedMilliseconds} ms", state.PerfTimer?.ElapsedMilliseconds ?? 0);
			}
			state.Worker.Enqueue(actionUnderTest);
		}

		// Produces the document's bytes for a save-as or a flatten and sends them to the client; once
		// they are on their way, undo/redo is cleared.
		public void SaveAsDocument(string connectionId, bool flatten, bool forPrint = false)
		{
			using var connectionPushed = LogContext.PushProperty("ConnectionId", connectionId);
			using var processPushed = LogContext.PushProperty("ProcessId", Process.GetCurrentProcess().Id);
			var state = _connectionStates[connectionId];
			// Without flatten the plain fetched document is sent under "saveas"; with flatten,
			// forPrint picks the print copy, otherwise the flattened document, under "flatten".
			// ClearUndoRedoDocument enqueues its own item, so the clear runs after this one
			// finishes.
			state.Worker.Enqueue(() => SendFetched(connectionId, flatten ? "flatten" : "saveas",
				() => !flatten
					? state.Document.Fetch(false)
					: forPrint
						? state.Document.GetPrintCopyData()
						: state.Document.GetFlattenedDocumentData(),
				() => ClearUndoRedoDocument(connectionId)));
		}

		/// <summary>
		/// Applies one widget event from the client on the worker. The pointer tracker ticket is
		/// taken on the calling thread before enqueueing, so events that are already stale are
		/// never queued.
		/// </summary>
		public void UpdateDocument(string connectionId, UpdateMessage updateMessage)
		{
			using var connectionPushed = LogContext.PushProperty("ConnectionId", connectionId);
			using var processPushed = LogContext.PushProperty("ProcessId", Process.GetCurrentProcess().Id);
			var state = _connectionStates[connectionId];

			// Write-ahead queue entry, taken BEFORE the command is sent - see PointerEventTracker.
			// A null ticket means the pointer left this widget before the worker reached it, so
			// there is nothing to do.
			var ticket = state.PointerEvents.Queue(updateMessage.Name, updateMessage.EventType);
			if (ticket == null)
			{
				Log.Debug(
					"Skipping the mouse enter and exit of {Name}: the pointer left it before the worker got to them",
					updateMessage.Name);
				return;
			}

			state.Worker.Enqueue(() =>
			{
				// Null when this event has already been superseded, which makes it a no-op - see PointerEventTracker.
				using var pointerScope = state.PointerEvents.Start(ticket);
				if (pointerScope == null)
				{
					return;
				}

				// An event type outside this mapping becomes Unknown and is logged and skipped, so
				// the engine never receives it.
				var eventType = updateMessage.EventType switch
				{
					EventType.Update => UpdateEventType.Update,
					EventType.Change => UpdateEventType.Change,
					EventType.Exit => UpdateEventType.Exit,
					EventType.FullExit => UpdateEventType.FullExit,
					EventType.MouseDown => UpdateEventType.MouseDown,
					EventType.MouseUp => UpdateEventType.MouseUp,
					EventType.Enter => UpdateEventType.Enter,
					EventType.FullEnter => UpdateEventType.FullEnter,
					EventType.MouseEnter => UpdateEventType.MouseEnter,
					EventType.MouseExit => UpdateEventType.MouseExit,
					EventType.Click => UpdateEventType.Click,
					_ => UpdateEventType.Unknown
				};
				if (eventType == UpdateEventType.Unknown)
				{
					Log.Warning("Unknown event type received: {EventType}", updateMessage.EventType);
					return;
				}
				var parameters = new UpdateParamaters
				{
					Name = updateMessage.Name,
					Value = updateMessage.Value,
					EventType = eventType,
					IsRawValue = updateMessage.IsRawValue,
					Uid = updateMessage.Uid
				};

				try
				{
					// Only a Change, or an Exit that is not pending, produces an Edit completion;
					// every other event type sends nothing on success.
					state.Document.UpdateWidgets(parameters);
					// Let the client know a commit-style edit has been applied so it can
					// insert a single undo step; a pending Exit does not count as one yet.
					if (eventType == UpdateEventType.Change
						|| (eventType == UpdateEventType.Exit && !updateMessage.IsPending))
					{
						SendMessage(connectionId, new ActionCompletedMessage
						{
							Action = CaldaTra.Messages.Action.Edit
						});
					}
				}
				finally
				{
					// Sent for a full Enter even when the update fails, so the client is not left
					// waiting for it.
					if (eventType == UpdateEventType.FullEnter)
					{
						SendMessage(connectionId, new EnterCompletedMessage
						{
							Name = updateMessage.Name ?? string.Empty
						});
					}
				}
			});
		}

		/// <summary>
		/// Signs on the worker and always answers the client: succeeded is true only when
		/// SignWidget returns true without throwing.
		/// </summary>
		public void SignDocument(string connectionId, SignMessage signMessage)
		{
			using var connectionPushed = LogContext.PushProperty("ConnectionId", connectionId);
			using var processPushed = LogContext.PushProperty("ProcessId", Process.GetCurrentProcess().Id);
			var state = _connectionStates[connectionId];

			state.Worker.Enqueue(() =>
			{
				var signed = false;
				try
				{
					// The certificate source is sent as "pfx" for a Pfx cert type and "store" for
					// every other type.
					signed = state.Document.SignWidget(new SignParameters
					{
						Name = signMessage.Name,
						CertType = signMessage.CertType == CertType.Pfx ? "pfx" : "store",
						SerialNumber = signMessage.SerialNumber,
						Pfx = signMessage.Pfx,
						Password = signMessage.Password,
						Reason = signMessage.Reason,
						Location = signMessage.Location,
						Contact = signMessage.Contact,
						Appearance = signMessage.Appearance,
						TextDetails = signMessage.TextDetails,
					});
				}
				catch (Exception ex)
				{
					// Only a thrown failure shows the user a message; a plain false return just
					// reports failure to the client.
					Log.Error(ex, "Signing {Name} failed", signMessage.Name);
					TellTheUserSigningFailed(state.Document);
				}
				finally
				{
					SendSignCompleted(connectionId, signMessage.Name, signed);
				}
			});
		}

		/// <summary>
		/// Lets the engine vet or rewrite a keystroke edit and returns its verdict to the client.
		/// </summary>
		public void NotifyFieldEdit(string connectionId, string name, string change, string previousValue, int startSelection, int endSelection)
		{
			using var connectionPushed = LogContext.PushProperty("ConnectionId", connectionId);
			using var processPushed = LogContext.PushProperty("ProcessId", Process.GetCurrentProcess().Id);

			var state = _connectionStates[connectionId];
			// Input is noted on the calling thread, before the edit is queued, so the pointer
			// tracker records it at once.
			state.PointerEvents.NoteInput();
			state.Worker.Enqueue(() =>
			{
				var modifiedChange = change;
				var modifiedStartSelection = startSelection;
				var modifiedEndSelection = endSelection;
				// The engine may rewrite the change text and the selection through the ref
				// arguments. ChangeModified below is true when any one of the three differs from
				// what the client sent, for example a typed "a" turned into "A".
				var value = state.Document.OnFieldEdit(name, ref modifiedChange, previousValue, ref modifiedStartSelection, ref modifiedEndSelection);
				SendMessage(connectionId, new UserInputMessage
				{
					Name = name,
					Change = modifiedChange,
					StartSelection = modifiedStartSelection,
					EndSelection = modifiedEndSelection,
					Value = value,
					ChangeModified = modifiedChange != change || modifiedStartSelection != startSelection || modifiedEndSelection != endSelection
				});
			});
		}

		public void EmailDocument(string connectionId)
		{
			using var connectionPushed = LogContext.PushProperty("ConnectionId", connectionId);
			using var processPushed = LogContext.PushProperty("ProcessId", Process.GetCurrentProcess().Id);
			var state = _connectionStates[connectionId];
			state.Worker.Enqueue(() => SendFetched(connectionId, "email", () => state.Document.Fetch(false)));
		}

		/// <summary>
		/// Unlike the other fetches, this one does not go through SendFetched, so a failed fetch
		/// sends no ReceiveFetchFailed; it sends the history state id with the bytes.
		/// </summary>
		public void FetchDocumentForVerification(string connectionId)
		{
			using var connectionPushed = LogContext.PushProperty("ConnectionId", connectionId);
			using var processPushed = LogContext.PushProperty("ProcessId", Process.GetCurrentProcess().Id);
			var state = _connectionStates[connectionId];
			state.Worker.Enqueue(() =>
			{
				var data = state.Document.Fetch(false);
				var stateId = state.Document.GetHistory().GetStateId();
				SendFetchMessage(connectionId, data, "verifysignatures", stateId);
			});
		}

		public void SaveOnExitDocument(string connectionId)
		{
			using var connectionPushed = LogContext.PushProperty("ConnectionId", connectionId);
			using var processPushed = LogContext.PushProperty("ProcessId", Process.GetCurrentProcess().Id);
			var state = _connectionStates[connectionId];
			state.Worker.Enqueue(() => SendFetched(connectionId, "saveonexit", () => state.Document.Fetch(false)));
		}

		/// <summary>
		/// Sends the fetched document under "save", then clears undo/redo once the bytes are sent,
		/// as SaveAsDocument does.
		/// </summary>
		public void SaveDocument(string connectionId)
		{
			using var connectionPushed = LogContext.PushProperty("ConnectionId", connectionId);
			using var processPushed = LogContext.PushProperty("ProcessId", Process.GetCurrentProcess().Id);
			var state = _connectionStates[connectionId];
			state.Worker.Enqueue(() => SendFetched(connectionId, "save",
				() => state.Document.Fetch(false),
				() => ClearUndoRedoDocument(connectionId)));
		}

		/// <summary>
		/// Undo runs on the worker; any resulting engine state change is reported by the engine's
		/// own events, and this only confirms completion to the client.
		/// </summary>
		public void UndoDocument(string connectionId)
		{
			using var connectionPushed = LogContext.PushProperty("ConnectionId", connectionId);
			using var processPushed = LogContext.PushProperty("ProcessId", Process.GetCurrentProcess().Id);
			var state = _connectionStates[connectionId];
			state.Worker.Enqueue(() =>
			{
				state.Document.GetHistory().Undo();
				SendMessage(connectionId, new ActionCompletedMessage { Action = CaldaTra.Messages.Action.Undo });
			});
		}

		public void RedoDocument(string connectionId)
		{
			using var connectionPushed = LogContext.PushProperty("ConnectionId", connectionId);
			using var processPushed = LogContext.PushProperty("ProcessId", Process.GetCurrentProcess().Id);
			var state = _connectionStates[connectionId];
			state.Worker.Enqueue(() =>
			{
				state.Document.GetHistory().Redo();
				SendMessage(connectionId, new ActionCompletedMessage { Action = CaldaTra.Messages.Action.Redo });
			});
		}

		/// <summary>
		/// Clears the history, then reports through OnDocumentUpdated with an empty requested-page
		/// set and no content change, so the client gets new undo/redo flags and state id but no
		/// page changes.
		/// </summary>
		public void ClearUndoRedoDocument(string connectionId)
		{
			using var connectionPushed = LogContext.PushProperty("ConnectionId", connectionId);
			using var processPushed = LogContext.PushProperty("ProcessId", Process.GetCurrentProcess().Id);
			var state = _connectionStates[connectionId];
			state.Worker.Enqueue(() =>
			{
				state.Document.GetHistory().Clear();
				OnDocumentUpdated(connectionId, state.Document, ref state.LastContent, new(), new DocumentUpdatedEventArgs(false));
			});
		}

		public void ResetDocument(string connectionId)
		{
			using var connectionPushed = LogContext.PushProperty("ConnectionId", connectionId);
			using var processPushed = LogContext.PushProperty("ProcessId", Process.GetCurrentProcess().Id);
			var state = _connectionStates[connectionId];
			state.Worker.Enqueue(() =>
			{
				state.Document.Reset();
				SendMessage(connectionId, new ActionCompletedMessage { Action = CaldaTra.Messages.Action.Reset });
			});
		}

		/// <summary>
		/// Hands the client's answer to the engine on a thread-pool task instead of the worker
		/// queue, so it does not wait behind queued commands.
		/// </summary>
		public void MessageBoxResult(string connectionId, string result)
		{
			using var connectionPushed = LogContext.PushProperty("ConnectionId", connectionId);
			using var processPushed = LogContext.PushProperty("ProcessId", Process.GetCurrentProcess().Id);
			var state = _connectionStates[connectionId];
			Task.Run(() => state.Document.OnMessageBoxResultReceived(result));
		}

		public void FilePickerResult(string connectionId, ICollection<string> paths, ICollection<PickedFile> files)
		{
			using var connectionPushed = LogContext.PushProperty("ConnectionId", connectionId);
			using var processPushed = LogContext.PushProperty("ProcessId", Process.GetCurrentProcess().Id);
			var state = _connectionStates[connectionId];
			// Paths must not be null, since ToList is called on it; files may be null and is
			// passed to the engine as null.
			Task.Run(() => state.Document.OnFilePickerResultReceived(paths.ToList(), files?.ToList()));
		}

		public void SubmissionResult(string connectionId, bool succeeded)
		{
			using var connectionPushed = LogContext.PushProperty("ConnectionId", connectionId);
			using var processPushed = LogContext.PushProperty("ProcessId", Process.GetCurrentProcess().Id);
			var state = _connectionStates[connectionId];
			// Like the other result callbacks, runs on a thread-pool task rather than on the
			// worker.
			Task.Run(() => state.Document.OnSubmissionResultReceived(succeeded));
		}

		public void GetDocumentPages(string connectionId, int firstPage, int numPages)
		{
			using var connectionPushed = LogContext.PushProperty("ConnectionId", connectionId);
			using var processPushed = LogContext.PushProperty("ProcessId", Process.GetCurrentProcess().Id);
			var state = _connectionStates[connectionId];
			state.Worker.Enqueue(() => state.Document.RequestPages(firstPage, numPages));
		}

		/// <summary>
		/// Counts registered connections, including ones whose document has not finished opening or
		/// failed to open.
		/// </summary>
		public bool HasOpenDocs() => _connectionStates.Count > 0;

		/// <summary>
		/// Builds the content message for a page range, reusing the cached content only while its
		/// page count matches the engine's, otherwise fetching fresh content.
		/// </summary>
		private static ContentMessage GenerateContentMessage(INativeXfaAPI api, DocumentContent cachedContent, int firstPage, int numPages)
		{
			var message = new ContentMessage { Pages = new List<ContentPage>(numPages) };
			var totalPages = api.GetNumPages();
			var content = cachedContent != null && cachedContent.Pages.Count == totalPages
				? cachedContent
				: api.GetContent();

			// Clamps to the document's end: first page 8 with 5 pages in a 10-page document yields
			// pages 8 and 9.
			var endPage = Math.Min(firstPage + numPages, api.GetNumPages());
			for (var pageIndex = firstPage; pageIndex < endPage; pageIndex++)
			{
				// A page missing from the content, or stored at a different position, aborts the
				// whole message and returns null rather than sending a partial range.
				if (content.Pages.Count <= pageIndex || content.Pages[pageIndex].PageIndex != pageIndex)
				{
					Log.Error("Page {PageIndex} not found in content.", pageIndex);
					return null;
				}

				var page = content.Pages[pageIndex];
				// Merging rewrites the page object itself, so when the cached content is used the
				// cache now holds the merged shapes the client receives.
				MergeConsecutiveTextShapes(page);
				message.Pages.Add(page);
			}

			return message;
		}

		/// <summary>
		/// Renders one page of a markup appearance source for preview on the worker. If the
		/// appearance document is available its page is sent; if the call asked for rendering, the
		/// client is told to render it; otherwise the failure is only logged.
		/// </summary>
		public void RenderMarkupAppearance(string connectionId, AppearanceSource appearanceSource)
		{
			using var connectionPushed = LogContext.PushProperty("ConnectionId", connectionId);
			using var processPushed = LogContext.PushProperty("ProcessId", Process.GetCurrentProcess().Id);
			_connectionStates[connectionId].Worker.Enqueue(() =>
			{
				ContentMessage messageBack = null;
				if (_markupAppearances.WithDocument(
					appearanceSource,
					MarkupAppearances.RenderRequestScope.Preview,
					api => { messageBack = GenerateContentMessage(api, null, appearanceSource.PageIndex, 1); },
					out var renderingRequested))
				{
					_sink.Send(connectionId, "ReceiveRenderedMarkupAppearance", messageBack);
					return;
				}

				if (renderingRequested)
				{
					_sink.Send(connectionId, "ReceiveRequestMarkupRendering", null);
					return;
				}

				Log.Error("Unable to load PDF data for AppearanceSource: {AppearanceSource}", appearanceSource);
			});
		}

		/// <summary>
		/// Applies the merge to a content page, leaving its shapes untouched when nothing merges.
		/// </summary>
		private static void MergeConsecutiveTextShapes(ContentPage page)
		{
			if (page?.Shapes?.Added == null)
			{
				return;
			}

			var merged = MergeConsecutiveTextShapes(page.Shapes.Added, page.PageIndex);
			if (merged != null)
			{
				page.Shapes.Added = merged;
			}
		}

		/// <summary>
		/// Same as the content-page overload, for a page inside a difference message.
		/// </summary>
		private static void MergeConsecutiveTextShapes(ChangeCollections.DifferencePage page)
		{
			if (page?.Shapes?.Added == null)
			{
				return;
			}

			var merged = MergeConsecutiveTextShapes(page.Shapes.Added, page.PageIndex);
			if (merged != null)
			{
				page.Shapes.Added = merged;
			}
		}

		/// <summary>
		/// Joins runs of adjacent text shapes that share their styling into one shape each, leaving every
		/// other shape where it was. Returns null when nothing is to be merged.
		/// </summary>
		internal static IList<BaseShape> MergeConsecutiveTextShapes(IList<BaseShape> shapes, int pageIndex)
		{
			if (shapes == null || shapes.Count <= 1)
			{
				return null;
			}

			var originalCount = shapes.Count;
			var textShapes = new List<(TextShape Shape, int Index)>();
			for (var index = 0; index < shapes.Count; index++)
			{
				if (shapes[index] is TextShape textShape)
				{
					textShapes.Add((textShape, index));
				}
			}

			if (textShapes.Count <= 1)
			{
				return null;
			}

			// Pages whose text is mostly whole words are left alone; the microCount and average
			// feed only the log message.
			if (!ShouldMergeByMicroCount(textShapes, out var microCount, out var avgCharsPerShape))
			{
				return null;
			}

			var mergedShapes = new List<(TextShape Shape, int Index)>();
			var position = 0;
			// Each pass starts a run at the first unused text shape and extends it while the next
			// shape can join; position then skips past every shape absorbed into the run.
			while (position < textShapes.Count)
			{
				var (current, startIndex) = textShapes[position];
				var lastMergedPosition = position;
				for (var nextPosition = position + 1; nextPosition < textShapes.Count; nextPosition++)
				{
					var next = textShapes[nextPosition].Shape;
					// A following shape that contains a space ends the run, so runs gather single
					// glyphs into words and stop at word breaks; the first shape of a run may
					// itself contain spaces.
					if ((next.Text != null && next.Text.Contains(' ')) || !CanMergeTextShapes(current, next))
					{
						break;
					}

					var scaleX = Math.Abs(current.Transformation.ScaleX);
					// Width is in the shape's unscaled units: the next shape's offset divided by
					// the scale, plus its width. With scale 2, translates 100 and 112 and a next
					// width of 5, the merged width is 6 + 5 = 11. The growing shape is then
					// compared with the next candidate, so the gap check uses the widened right
					// edge.
					var mergedWidth = (float)((next.Transformation.TranslateX - current.Transformation.TranslateX) / scaleX + next.Dimensions.Width);
					current = new TextShape
					{
						Text = current.Text + next.Text,
						FontFamily = current.FontFamily,
						FontSize = current.FontSize,
						Bold = current.Bold,
						Italic = current.Italic,
						Underline = current.Underline,
						BaselineY = current.BaselineY,
						CharacterSpacing = current.CharacterSpacing,
						WordSpacing = current.WordSpacing,
						MarginTop = current.MarginTop,
						MarginBottom = current.MarginBottom,
						MarginLeft = current.MarginLeft,
						MarginRight = current.MarginRight,
						Brush = current.Brush,
						Pen = current.Pen,
						FillRule = current.FillRule,
						BlendMode = current.BlendMode,
						Transformation = current.Transformation,
						EmbeddedFontId = current.EmbeddedFontId,
						UID = current.UID,
						ZIndex = current.ZIndex,
						WidgetID = current.WidgetID,
						Clip = current.Clip,
						Dimensions = new Dimensions
						{
							Width = mergedWidth,
							Height = Math.Max(current.Dimensions.Height, next.Dimensions.Height)
						}
					};
					lastMergedPosition = nextPosition;
				}

				// Stored with the original list index of the run's first shape, which the rebuild
				// below uses to place it.
				mergedShapes.Add((current, startIndex));
				position = lastMergedPosition + 1;
			}

			// Rebuilds the list in original order: non-text shapes are copied as they were, each
			// run's merged shape goes at its first member's index, and the other members of a run
			// are dropped.
			var result = new List<BaseShape>();
			var mergedPosition = 0;
			var textIndices = new HashSet<int>(textShapes.Select(x => x.Index));
			var keptIndices = new HashSet<int>(mergedShapes.Select(x => x.Index));
			for (var index = 0; index < shapes.Count; index++)
			{
				if (!textIndices.Contains(index))
				{
					result.Add(shapes[index]);
				}
				else if (keptIndices.Contains(index) && mergedPosition < mergedShapes.Count && mergedShapes[mergedPosition].Index == index)
				{
					result.Add(mergedShapes[mergedPosition].Shape);
					mergedPosition++;
				}
			}

			// Logs only when the count fell, for example 40 shapes to 28 is 12 merged, a 30.0%
			// reduction.
			var newCount = result.Count;
			var reduced = originalCount - newCount;
			if (reduced > 0)
			{
				Log.Information(
					"Page {PageIndex}: Text shape merging | {OriginalCount} → {NewCount} shapes ({Reduced} merged, {PercentReduction:F1}% reduction) | microCount={MicroCount}, avgChars/shape={AvgCharsPerShape:F2}",
					pageIndex, originalCount, newCount, reduced, reduced * 100d / originalCount, microCount, avgCharsPerShape);
			}

			return result;
		}

		/// <summary>
		/// Merging pays off only where the text comes as single characters; at least two shapes of at
		/// most one character each are needed.
		/// </summary>
		internal static bool ShouldMergeByMicroCount(IList<(TextShape, int)> textShapesWithIndices, out int microCount, out double avgCharsPerShape)
		{
			// Null and empty texts count as micro with length 0. For texts "a", "b" and "hello",
			// microCount is 2, total chars 7 and the average 2.33, so merging goes ahead.
			microCount = 0;
			var totalChars = 0;
			foreach (var (textShape, _) in textShapesWithIndices)
			{
				var length = textShape.Text?.Length ?? 0;
				totalChars += length;
				if (length <= 1)
				{
					microCount++;
				}
			}

			avgCharsPerShape = (double)totalChars / textShapesWithIndices.Count;
			return microCount >= 2;
		}

		/// <summary>
		/// Two shapes merge only when font, size, style flags, embedded font, brush, widget,
		/// z-index, baseline (within 0.1), horizontal gap, scales (within 0.01) and clips all
		/// agree; pen, spacing and fill rule are not compared, and the first shape's values win.
		/// </summary>
		internal static bool CanMergeTextShapes(TextShape first, TextShape second)
		{
			if (first.FontFamily != second.FontFamily
				|| first.FontSize != second.FontSize
				|| first.Bold != second.Bold
				|| first.Italic != second.Italic
				|| first.Underline != second.Underline
				|| first.EmbeddedFontId != second.EmbeddedFontId
				|| !Equals(first.Brush, second.Brush))
			{
				return false;
			}

			if (first.WidgetID != second.WidgetID || first.ZIndex != second.ZIndex)
			{
				return false;
			}

			if (Math.Abs(first.BaselineY - second.BaselineY) > 0.1f)
			{
				return false;
			}

			// Example with font size 10, scale 1 and the first shape at 100 with width 6: its
			// right edge is 106, so a second shape at 108 (gap 2) merges, one at 110 (gap 4)
			// exceeds the 3.5 limit, and an overlap of more than 0.1 is rejected.
			var scaleX = Math.Abs(first.Transformation.ScaleX);
			var firstRight = first.Transformation.TranslateX + first.Dimensions.Width * scaleX;
			var gap = second.Transformation.TranslateX - firstRight;
			var maxGap = (float)(first.FontSize * scaleX * MaxMergeGapInSpaces);
			if (gap < -0.1f || gap > maxGap)
			{
				return false;
			}

			if (Math.Abs(first.Transformation.ScaleX - second.Transformation.ScaleX) > 0.01f)
			{
				return false;
			}

			if (Math.Abs(first.Transformation.ScaleY - second.Transformation.ScaleY) > 0.01f)
			{
				return false;
			}

			return ClipsMatch(first, second);
		}

		/// <summary>
		/// Both clips must be absent, or both present and describe the same rectangle once the
		/// second shape's offset is taken into account; one clip without the other never matches.
		/// </summary>
		private static bool ClipsMatch(TextShape first, TextShape second)
		{
			if (first.Clip == null || second.Clip == null)
			{
				return first.Clip == null && second.Clip == null;
			}

			// The clip is stored relative to the shape, so the second one is moved into the first one's frame.
			var offsetX = (second.Transformation.TranslateX - first.Transformation.TranslateX) / Math.Abs(first.Transformation.ScaleX);
			var offsetY = (second.Transformation.TranslateY - first.Transformation.TranslateY) / Math.Abs(first.Transformation.ScaleY);
			// Example: translates 100 and 110 with horizontal scale 2 give an X offset of 5, so a
			// second clip at X 0 matches a first clip at X 5.
			return Math.Abs(second.Clip.X + offsetX - first.Clip.X) <= ClipTolerance
				&& Math.Abs(second.Clip.Y + offsetY - first.Clip.Y) <= ClipTolerance
				&& Math.Abs(second.Clip.Width - first.Clip.Width) <= ClipTolerance
				&& Math.Abs(second.Clip.Height - first.Clip.Height) <= ClipTolerance;
		}

		public void DeleteAnnotation(string connectionId, int page, string id)
		{
			using var connectionPushed = LogContext.PushProperty("ConnectionId", connectionId);
			using var processPushed = LogContext.PushProperty("ProcessId", Process.GetCurrentProcess().Id);
			var state = _connectionStates[connectionId];
			state.Worker.Enqueue(() => state.Document.DeleteAnnotation(page, id));
		}

		/// <summary>
		/// Flattening every annotation ignores the page and id; otherwise both are required, and a
		/// missing page index or empty id is logged and nothing is flattened.
		/// </summary>
		public void FlattenAnnotation(string connectionId, bool flattenAll, int? pageIndex, string id)
		{
			using var connectionPushed = LogContext.PushProperty("ConnectionId", connectionId);
			using var processPushed = LogContext.PushProperty("ProcessId", Process.GetCurrentProcess().Id);
			var state = _connectionStates[connectionId];
			state.Worker.Enqueue(() =>
			{
				if (flattenAll)
				{
					state.Document.FlattenAllAnnotations();
					return;
				}

				if (!pageIndex.HasValue || string.IsNullOrEmpty(id))
				{
					Log.Error("FlattenAnnotationMessage: pageIndex or ID invalid.");
					return;
				}

				state.Document.FlattenAnnotation(pageIndex.Value, id);
			});
		}

		public void ExtractImage(string connectionId, string name, ImageFormat format, bool serialize)
		{
			using var connectionPushed = LogContext.PushProperty("ConnectionId", connectionId);
			using var processPushed = LogContext.PushProperty("ProcessId", Process.GetCurrentProcess().Id);
			var state = _connectionStates[connectionId];
			state.Worker.Enqueue(() => state.Document.ExtractImage(name, format, serialize));
		}

		public void OpenFileAttachmentAnnotation(string connectionId, int pageIndex, string id, FileLaunchType launchType, bool serialize)
		{
			using var connectionPushed = LogContext.PushProperty("ConnectionId", connectionId);
			using var processPushed = LogContext.PushProperty("ProcessId", Process.GetCurrentProcess().Id);
			var state = _connectionStates[connectionId];
			state.Worker.Enqueue(() => state.Document.OpenFileAttachmentAnnotation(pageIndex, id, launchType, serialize));
		}

		/// <summary>
		/// Always sends the current listing and records it as the new baseline, even when it has
		/// not changed.
		/// </summary>
		public void GetAttachments(string connectionId)
		{
			using var connectionPushed = LogContext.PushProperty("ConnectionId", connectionId);
			using var processPushed = LogContext.PushProperty("ProcessId", Process.GetCurrentProcess().Id);
			var state = _connectionStates[connectionId];
			state.Worker.Enqueue(() =>
				SendAttachments(connectionId, state.Document.GetAttachments(), state.Document.CanModifyAttachments()));
		}

		/// <summary>
		/// The attachment request helpers send nothing on success; the engine's own events report
		/// the resulting state.
		/// </summary>
		public void AddAttachment(string connectionId, string fileName, string fileData, bool replace)
		{
			using var connectionPushed = LogContext.PushProperty("ConnectionId", connectionId);
			using var processPushed = LogContext.PushProperty("ProcessId", Process.GetCurrentProcess().Id);
			var state = _connectionStates[connectionId];
			state.Worker.Enqueue(() =>
				RunAttachmentRequest(connectionId, fileName, () => state.Document.AddAttachment(fileName, fileData, replace)));
		}

		public void DeleteAttachment(string connectionId, string name)
		{
			using var connectionPushed = LogContext.PushProperty("ConnectionId", connectionId);
			using var processPushed = LogContext.PushProperty("ProcessId", Process.GetCurrentProcess().Id);
			var state = _connectionStates[connectionId];
			state.Worker.Enqueue(() =>
				RunAttachmentRequest(connectionId, name, () => state.Document.DeleteAttachment(name)));
		}

		public void OpenAttachment(string connectionId, string name, FileLaunchType launchType, bool serialize)
		{
			using var connectionPushed = LogContext.PushProperty("ConnectionId", connectionId);
			using var processPushed = LogContext.PushProperty("ProcessId", Process.GetCurrentProcess().Id);
			var state = _connectionStates[connectionId];
			state.Worker.Enqueue(() =>
				RunAttachmentRequest(connectionId, name, () => state.Document.OpenAttachment(name, launchType, serialize)));
		}

		/// <summary>
		/// Runs an attachment request and tells the client why it failed, if it did.
		/// </summary>
		private void RunAttachmentRequest(string connectionId, string fileName, Func<AttachmentErrorReason?> request)
		{
			AttachmentErrorReason? error;
			try
			{
				// A null result means success; any thrown exception is logged and reported to the
				// client as Unknown.
				error = request();
			}
			catch (Exception ex)
			{
				Log.Error(ex, "Attachment request for {FileName} failed", fileName);
				error = AttachmentErrorReason.Unknown;
			}

			if (error.HasValue)
			{
				SendMessage(connectionId, new AttachmentErrorMessage { Reason = error.Value, FileName = fileName });
			}
		}

		/// <summary>
		/// The null check runs on the calling thread, so a missing annotation never reaches the
		/// worker.
		/// </summary>
		public void UpdateAnnotation(string connectionId, int page, BaseAnnotation annotation)
		{
			if (annotation == null)
			{
				Log.Error("The provided annotation is null.");
				return;
			}

			var state = _connectionStates[connectionId];
			state.Worker.Enqueue(() => state.Document.UpdateAnnotation(page, annotation));
		}

		/// <summary>
		/// Checks the annotation types before queuing: the markup must be a MarkupAnnotation, and
		/// the popup may be absent but, when present, must be a PopupAnnotation.
		/// </summary>
		public void AddMarkup(string connectionId, int page, BaseAnnotation markup, BaseAnnotation popup, AppearanceSource appearanceSource)
		{
			using var connectionPushed = LogContext.PushProperty("ConnectionId", connectionId);
			using var processPushed = LogContext.PushProperty("ProcessId", Process.GetCurrentProcess().Id);
			var asMarkup = markup as MarkupAnnotation;
			if (asMarkup == null)
			{
				Log.Error("The provided annotation is not a markup.");
				return;
			}

			var asPopup = popup as PopupAnnotation;
			if (popup != null && asPopup == null)
			{
				Log.Error("The provided annotation is not a popup.");
				return;
			}

			var state = _connectionStates[connectionId];
			state.Worker.Enqueue(() =>
			{
				// With a source, the markup is added only when its appearance document is
				// available, or the client is asked to render it and the markup is not added. If
				// neither happens, the markup is still added below, without an appearance.
				if (appearanceSource != null)
				{
					if (_markupAppearances.WithDocument(
						appearanceSource,
						MarkupAppearances.RenderRequestScope.Placement,
						api => state.Document.AddMarkup(page, asMarkup, asPopup, new DocumentAppearanceSource
						{
							Document = api,
							PageIndex = appearanceSource.PageIndex,
							SourcePdf = appearanceSource.SourcePdf
						}),
						out var renderingRequested))
					{
						return;
					}

					if (renderingRequested)
					{
						_sink.Send(connectionId, "ReceiveRequestMarkupRendering", null);
						return;
					}
				}

				state.Document.AddMarkup(page, asMarkup, asPopup, null);
			});
		}

		/// <summary>
		/// Returns early with only a warning for an unknown connection, so no reply is sent for it.
		/// </summary>
		public void GetEmbeddedFontAsync(string connectionId, GetEmbeddedFontMessage message)
		{
			using var connectionPushed = LogContext.PushProperty("ConnectionId", connectionId);
			using var processPushed = LogContext.PushProperty("ProcessId", Process.GetCurrentProcess().Id);
			if (!_connectionStates.TryGetValue(connectionId, out var state))
			{
				Log.Warning("Connection not found for GetEmbeddedFont: {ConnectionId}", connectionId);
				return;
			}

			state.Worker.Enqueue(() =>
			{
				var fontBytes = state.Document.GetEmbeddedFontBytes(message.FontId);
				// A null byte array gets a reply carrying the error text instead of font data, so
				// the client always receives an answer for the id it asked about.
				var reply = fontBytes != null
					? new EmbeddedFontMessage { FontId = message.FontId, Base64Woff = Convert.ToBase64String(fontBytes) }
					: new EmbeddedFontMessage { FontId = message.FontId, Error = "not_found_or_unsupported" };
				SendMessage(connectionId, reply);
			});
		}

		/// <summary>
		/// Searches page by page on the worker, sending one status per page with that page's hits;
		/// the last page's status is Completed. Only the newest search per connection runs to the
		/// end.
		/// </summary>
		public void Search(string connectionId, SearchMessage message)
		{
			using var connectionPushed = LogContext.PushProperty("ConnectionId", connectionId);
			using var processPushed = LogContext.PushProperty("ProcessId", Process.GetCurrentProcess().Id);
			if (!_connectionStates.TryGetValue(connectionId, out var state))
			{
				Log.Warning("Connection not found for Search: {ConnectionId}", connectionId);
				return;
			}

			if (message.IncludeComments)
			{
				Log.Information("Search requested with includeComments = true, but comment search is not yet supported; searching page text only.");
			}

			// The new source is installed before the old one is cancelled, so CancelSearch and
			// Disconnect reach this search from now on, while the older loop stops at its next
			// page check.
			var cts = new CancellationTokenSource();
			var previousCts = state.ActiveSearchCts;
			state.ActiveSearchCts = cts;
			previousCts?.Cancel();
			previousCts?.Dispose();
			var token = cts.Token;

			state.Worker.Enqueue(() =>
			{
				var totalPages = state.Document.GetNumPages();
				Log.Information("Searching {TotalPages} pages for query (wholeWords={WholeWords}, caseSensitive={CaseSensitive})",
					totalPages, message.WholeWords, message.CaseSensitive);

				var pagesCompleted = 0;
				var cancelled = token.IsCancellationRequested;
				// Cancellation is checked before each page, so a cancelled search stops between
				// pages and never part-way through a page.
				for (var pageIndex = 0; pageIndex < totalPages && !cancelled; pageIndex++)
				{
					if (token.IsCancellationRequested)
					{
						cancelled = true;
						break;
					}

					var hits = state.Document.FindOnPage(pageIndex, message.Query, message.WholeWords, message.CaseSensitive);
					// Only the status for the final page is Completed; every earlier status is
					// InProgress.
					var isLastPage = pageIndex == totalPages - 1;
					pagesCompleted = pageIndex + 1;
					_sink.Send(connectionId, "ReceiveSearchStatus", new SearchStatusMessage
					{
						Status = isLastPage ? Status.Completed : Status.InProgress,
						PagesCompleted = pagesCompleted,
						TotalPages = totalPages,
						Hits = hits.Select(ToHitMessage).ToList()
					});
				}

				// A cancelled search ends with one Cancelled status carrying the number of pages
				// finished; an empty document gets a single Completed status with zero pages,
				// since the loop never ran.
				if (cancelled)
				{
					_sink.Send(connectionId, "ReceiveSearchStatus", new SearchStatusMessage
					{
						Status = Status.Cancelled,
						PagesCompleted = pagesCompleted,
						TotalPages = totalPages,
						Hits = new List<Hits>()
					});
				}
				else if (totalPages == 0)
				{
					_sink.Send(connectionId, "ReceiveSearchStatus", new SearchStatusMessage
					{
						Status = Status.Completed,
						PagesCompleted = 0,
						TotalPages = 0,
						Hits = new List<Hits>()
					});
				}

				// Clears the slot only if it still holds this search's source, so a newer search's
				// source is never cleared.
				if (ReferenceEquals(state.ActiveSearchCts, cts))
				{
					state.ActiveSearchCts = null;
				}
				cts.Dispose();
			});
		}

		/// <summary>
		/// Copies each engine hit field by field into the message form sent to the client.
		/// </summary>
		private static Hits ToHitMessage(TextSearchHit hit)
			=> new()
			{
				PageIndex = hit.PageIndex,
				PageLabel = hit.PageLabel,
				PreviewBefore = hit.PreviewBefore,
				PreviewMatch = hit.PreviewMatch,
				PreviewAfter = hit.PreviewAfter,
				Target = hit.Target
			};
	}
}
