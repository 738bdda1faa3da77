/*
 * Keeps a single process-wide engine instance in a static field. Initialize and Shutdown run under
 * a lifecycle lock, while session calls read the field once without locking. Construction
 * validates options and hooks exception handlers. It then sets process defaults for culture and
 * logging, prepares fonts and the attachment blocklist, and builds a document service whose output
 * is routed through an EmitGate. Before Initialize and after Shutdown, every session call returns
 * NotInitialized. Shutdown disconnects the live sessions, flushes logging, restores the attachment
 * resolver, unhooks the handlers and closes the gate so the host callback is no longer invoked.
 */
using Newtonsoft.Json.Linq;
using CaldaTra.Engine.Interop;
using CaldaTra.Server;
using Serilog;
using System.Globalization;

namespace CaldaTra.Engine;

/// <summary>Manages a single engine instance and handles actual XFA processing.</summary>
internal sealed class XfaEngine
{
    private static XfaEngine? s_current;
    private static readonly object s_lifecycle = new();
    /// <summary>
    /// Bounds how long Shutdown waits for emits that are still running inside the host callback.
    /// </summary>
    private static readonly TimeSpan EmitDrainTimeout = TimeSpan.FromSeconds(5);

    private readonly EmitGate _emitGate;
    private readonly XfaDocumentService _service;
    private readonly JsonMessageDispatcher _dispatcher;
    private UnhandledExceptionEventHandler? _unhandledExceptionHandler;
    private EventHandler<UnobservedTaskExceptionEventArgs>? _unobservedTaskExceptionHandler;

    /// <summary>
    /// Options are deserialized lazily, inside the lock, so a JSON parse failure is reported as
    /// InitFailed like any constructor failure.
    /// </summary>
    public static int Initialize(string optionsJson, Action<string, string> emit) =>
        Initialize(() => EngineJson.Deserialize<EngineOptions>(optionsJson), emit);

    internal static int Initialize(EngineOptions options, Action<string, string> emit) =>
        Initialize(() => options, emit);

    private static int Initialize(Func<EngineOptions> readOptions, Action<string, string> emit)
    {
        lock (s_lifecycle)
        {
            // A second Initialize while an instance is live returns at once, without reading the
            // options or wrapping the new callback.
            if (s_current is not null) return EngineErrorCode.AlreadyInitialized;
            try
            {
                var gate = new EmitGate(emit);
                try
                {
                    // Exceptions from readOptions or the constructor leave s_current null, so
                    // Initialize can be retried.
                    s_current = new XfaEngine(readOptions(), gate);
                    return EngineErrorCode.Success;
                }
                catch (Exception ex)
                {
                    Log.Fatal(ex, "engine init failed");
                    return EngineErrorCode.InitFailed;
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "xfa_engine_initialize failed");
                return EngineErrorCode.InternalError;
            }
        }
    }

    internal static int SessionCount => s_current?._service.ConnectionCount ?? 0;

    /// <summary>
    /// Passing int.MaxValue means the capacity check never refuses; any failure yields an empty
    /// string instead of a code.
    /// </summary>
    public static string CreateSession() =>
        CreateSession(int.MaxValue, out var sessionId) == EngineErrorCode.Success ? sessionId : string.Empty;

    public static int CreateSession(int capacity, out string sessionId)
    {
        sessionId = string.Empty;
        try
        {
            // Reading the field once into a local keeps this call on one instance even if Shutdown
            // clears s_current concurrently.
            var current = s_current;
            if (current is null) return EngineErrorCode.NotInitialized;
            var id = Guid.NewGuid().ToString();
            // The session is registered before the size check, which is why a refused id has to be
            // disconnected again.
            current._service.NewDocument(id, new XfaDocument());
            // The export contract writes this NUL-terminated UTF-8 value into a
            // caller-sized buffer. Refuse before completing the session create.
            if (Utf8.ToNullTerminated(id).Length > capacity)
            {
                current._service.Disconnect(id);
                return EngineErrorCode.InvalidOptions; // caller buffer too small
            }
            sessionId = id;
            return EngineErrorCode.Success;
        }
        catch (Exception ex)
        {
            Log.Error(ex, "xfa_engine_create_session failed");
            return EngineErrorCode.InternalError;
        }
    }

    public static int Send(string? session, string? envelopeJson)
    {
        try
        {
            var current = s_current;
            if (current is null) return EngineErrorCode.NotInitialized;
            // A null or unregistered session is rejected before the dispatcher sees the message.
            if (session is null || !current._service.HasConnection(session)) return EngineErrorCode.UnknownSession;
            // A false from Dispatch is reported as MalformedMessage, not as an exception.
            return current._dispatcher.Dispatch(session, envelopeJson)
                ? EngineErrorCode.Success
                : EngineErrorCode.MalformedMessage;
        }
        catch (Exception ex)
        {
            Log.Error(ex, "xfa_engine_send failed");
            return EngineErrorCode.InternalError;
        }
    }

    public static int CloseSession(string? session)
    {
        try
        {
            var current = s_current;
            if (current is null) return EngineErrorCode.NotInitialized;
            if (session is null) return EngineErrorCode.UnknownSession;
            // Disconnect returning false maps to UnknownSession, so closing the same session twice
            // gives Success and then UnknownSession.
            return current._service.Disconnect(session)
                ? EngineErrorCode.Success
                : EngineErrorCode.UnknownSession;
        }
        catch (Exception ex)
        {
            Log.Error(ex, "xfa_engine_close_session failed");
            return EngineErrorCode.InternalError;
        }
    }

    public static int Shutdown()
    {
        lock (s_lifecycle)
        {
            var current = s_current;
            // Shutting down when nothing is initialized is reported as Success.
            if (current is null) return EngineErrorCode.Success;
            try
            {
                // If Stop throws, the code becomes InternalError, but the finally block still
                // clears the instance and closes the gate.
                current.Stop();
                return EngineErrorCode.Success;
            }
            catch (Exception ex)
            {
                Log.Error(ex, "xfa_engine_shutdown failed");
                return EngineErrorCode.InternalError;
            }
            finally
            {
                // The instance is cleared before the gate drains, so session calls arriving during
                // the wait already see NotInitialized.
                s_current = null;
                current.UnhookExceptionHandlers();
                // Stop further emits into the host callback and wait for in-flight ones.
                current._emitGate.Close(EmitDrainTimeout);
            }
        }
    }

    /// <summary>
    /// Options are checked before any handler is hooked, so blank options throw without changing
    /// process state.
    /// </summary>
    private XfaEngine(EngineOptions options, EmitGate emitGate)
    {
        RequireNotBlank(options.FontsDirectory, nameof(options.FontsDirectory));
        RequireNotBlank(options.FontsOutputDirectory, nameof(options.FontsOutputDirectory));
        RequireNotBlank(options.FontsBaseUrl, nameof(options.FontsBaseUrl));
        RequireNotBlank(options.LogDirectory, nameof(options.LogDirectory));
        _emitGate = emitGate;
        // Handlers are hooked before the guarded setup so that the catch below has something to
        // unhook.
        HookExceptionHandlers();
        try
        {
            // Only threads started after this point, and threads with no explicit culture, pick up
            // the invariant default.
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
            CultureInfo.DefaultThreadCurrentUICulture = CultureInfo.InvariantCulture;
            EngineLogging.Configure(options.LogDirectory, options.LogLevel);
            PdfKitLicense.EnsureRegistered();
            FontSubstitutionConfiguration.InitializeDefaultMappings(options.FontsDirectory);
            // A null configured set keeps the default provider intact.
            if (options.BlockedAttachmentExtensions is { } configured)
            {
                var blocked = NormalizeBlockedAttachmentExtensions(configured);
                BlockedAttachmentExtensions.ExtensionsProvider = () => blocked;
            }
            System.IO.Directory.CreateDirectory(options.FontsOutputDirectory); // embedded font .woff/.css folder
            FontsCssGenerator.GenerateFontsCssIfNeeded(options.FontsDirectory, options.FontsBaseUrl, options.FontsOutputDirectory);
            var fonts = new EmbeddedFontStaticFileManager(options.FontsOutputDirectory);
            // A new instance owns no sessions yet, so any 'doc-…' folder not held by
            // another live instance is left over and can be swept.
            fonts.SweepOrphans(new HashSet<string>());
            // The sink is given the gate's Emit, so every envelope the service sends passes
            // through the gate and is dropped once Shutdown closes it.
            _service = new XfaDocumentService(new JsonClientSink(emitGate.Emit), fonts,
                options.EmbeddedFontDelivery, true);
            _dispatcher = new JsonMessageDispatcher(_service, options.AllowFilePathOpen);
        }
        catch
        {
            // Undoes the process-global changes that can be reverted before rethrowing to
            // Initialize, which reports InitFailed.
            UnhookExceptionHandlers();
            // Do not leave the process-global resolver stamped by a failed initialize.
            BlockedAttachmentExtensions.ResetProvider();
            throw;
        }
    }

    /// <summary>Normalizes the host's blocked attachment extensions: values may be bare or
    /// '*.'/'.'-prefixed, and blanks and '/s' are dropped.</summary>
    internal static HashSet<string> NormalizeBlockedAttachmentExtensions(IEnumerable<string> values)
    {
        // The comparer is case-insensitive, so "PDF" and "pdf" collapse into one entry.
        var normalized = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        foreach (var value in values ?? Enumerable.Empty<string>())
        {
            // Example: " *.EXE " trims to "*.EXE", drops '*' to ".EXE", then drops '.' to "EXE". A
            // null entry becomes empty and is skipped.
            var extension = value?.Trim().TrimStart('*').TrimStart('.').Trim() ?? string.Empty;
            if (extension.Length > 0 && !extension.Equals("/s", StringComparison.OrdinalIgnoreCase))
                normalized.Add(extension);
        }
        return normalized;
    }

    private static void RequireNotBlank(string value, string propertyName)
    {
        if (string.IsNullOrWhiteSpace(value))
            throw new ArgumentException($"{propertyName} must not be null or whitespace", propertyName);
    }

    private void Stop()
    {
        // Each live session is disconnected through the same service call that CloseSession uses.
        foreach (var id in _service.LiveConnectionIds)
            _service.Disconnect(id);
        Serilog.Log.CloseAndFlush();
        // The attachment resolver is process-global; restore its default rather than
        // leave this instance's delegate in place.
        BlockedAttachmentExtensions.ResetProvider();
    }

    /// <summary>Last-resort backstop so an unhandled or unobserved exception is reported
    /// to the host as an engine error.</summary>
    private void HookExceptionHandlers()
    {
        // An ExceptionObject that is not an Exception arrives as null and is reported as "Unknown
        // error".
        _unhandledExceptionHandler = (_, e) => EmitEngineError(e.ExceptionObject as Exception);
        // SetObserved marks the task exception as handled after it has been reported.
        _unobservedTaskExceptionHandler = (_, e) => { EmitEngineError(e.Exception); e.SetObserved(); };
        AppDomain.CurrentDomain.UnhandledException += _unhandledExceptionHandler;
        System.Threading.Tasks.TaskScheduler.UnobservedTaskException += _unobservedTaskExceptionHandler;
    }

    private void UnhookExceptionHandlers()
    {
        // The null checks make unhooking repeatable, since both the constructor's catch and
        // Shutdown call it.
        if (_unhandledExceptionHandler is not null)
        {
            AppDomain.CurrentDomain.UnhandledException -= _unhandledExceptionHandler;
            _unhandledExceptionHandler = null;
        }
        if (_unobservedTaskExceptionHandler is not null)
        {
            System.Threading.Tasks.TaskScheduler.UnobservedTaskException -= _unobservedTaskExceptionHandler;
            _unobservedTaskExceptionHandler = null;
        }
    }

    /// <summary>
    /// Sends an "__engineError" envelope with an empty session id. Once the gate is closed, the
    /// envelope is silently discarded.
    /// </summary>
    private void EmitEngineError(Exception? ex)
    {
        var envelope = new Envelope
        {
            Type = "__engineError",
            Payload = JToken.FromObject(new { Message = ex?.Message ?? "Unknown error", StackTrace = ex?.StackTrace ?? string.Empty }, EngineJson.Serializer),
        };
        // A failure in the host callback is only logged, so the exception handler itself never
        // throws.
        try { _emitGate.Emit(string.Empty, EngineJson.Serialize(envelope)); }
        catch (Exception emitEx) { Log.Error(emitEx, "failed to emit __engineError"); }
    }
}
