/*
 * Turns one JSON envelope into one call on a document service for one session. Dispatch
 * deserialises the envelope, looks its type up in the static Handlers table and runs the matching
 * lambda, which converts the payload to its message class through P and forwards the fields to the
 * service. Before those calls, file paths on open, sign logos and file-attachment annotations are
 * checked against the instance's permission flag. Any exception is caught and logged, and Dispatch
 * returns false. For the types listed in FailureReports, the service is also told that the request
 * failed.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using CaldaTra.Messages;
using CaldaTra.Server;
using Serilog;
using System.Collections.Generic;
using System.IO;

namespace CaldaTra.Engine;

/// <summary>
/// Deserialises an <see cref="Envelope"/> and calls the matching
/// <see cref="IDocumentService"/> method. An unknown <c>type</c> or a malformed payload
/// is logged and reported back as a failure instead of being thrown to the caller.
/// </summary>
public sealed class JsonMessageDispatcher
{
    /// <summary>
    /// The single service that every handler forwards to, whatever the session id.
    /// </summary>
    private readonly IDocumentService _svc;

    /// <summary>
    /// Whether host-supplied file-path inputs are allowed.
    /// </summary>
    private readonly bool _allowFilePathOpen;

    /// <summary>
    /// Keyed by the envelope's exact type string, using the default case-sensitive comparer, and
    /// shared by all instances. Each entry receives the dispatcher, the session id and the raw
    /// payload. The p! only silences the nullable warning, because P throws ArgumentException when
    /// the payload is missing. Entries that take the payload as _ ignore it, so those types work
    /// without one.
    /// </summary>
    private static readonly Dictionary<string, System.Action<JsonMessageDispatcher, string, JToken?>> Handlers =
        new Dictionary<string, System.Action<JsonMessageDispatcher, string, JToken?>>
        {
            ["SendOpen"] = (d, s, p) => OpenRequestHandler.Handle(d._svc, s, P<SendOpenMessage>(p!), d._allowFilePathOpen, null),
            ["SendClose"] = (d, s, _) => d._svc.CloseDocument(s),
            ["SendSaveAs"] = (d, s, p) => { var m = P<SaveAsMessage>(p!); d._svc.SaveAsDocument(s, m.Flatten, m.ForPrint); },
            ["SendUpdate"] = (d, s, p) => d._svc.UpdateDocument(s, P<UpdateMessage>(p!)),
            ["SendSign"] = (d, s, p) =>
            {
                var m = P<SignMessage>(p!);
                // A null Appearance or an empty LogoPath passes even on hosts that forbid file
                // paths; only a non-empty path is rejected.
                RequireFilePathAllowed(m.Appearance?.LogoPath, d._allowFilePathOpen);
                d._svc.SignDocument(s, m);
            },
            ["SendGetPages"] = (d, s, p) => { var m = P<GetPagesMessage>(p!); d._svc.GetDocumentPages(s, m.FirstPage, m.NumPages); },
            ["SendSearch"] = (d, s, p) => d._svc.Search(s, P<SearchMessage>(p!)),
            ["SendCancelSearch"] = (d, s, _) => d._svc.CancelSearch(s),
            ["DeleteAnnotation"] = (d, s, p) => { var m = P<DeleteAnnotationMessage>(p!); d._svc.DeleteAnnotation(s, m.PageIndex, m.Uid); },
            ["OpenFileAttachmentAnnotation"] = (d, s, p) => { var m = P<OpenFileAttachmentAnnotationMessage>(p!); d._svc.OpenFileAttachmentAnnotation(s, m.PageIndex, m.Uid, m.LaunchType, m.Serialize); },
            ["UpdateAnnotation"] = (d, s, p) =>
            {
                var m = P<UpdateAnnotationMessage>(p!);
                // Only a FileAttachmentAnnotation carries a path to check; any other annotation
                // type, or null, passes.
                RequireAttachmentPathAllowed(m.Annotation, d._allowFilePathOpen);
                d._svc.UpdateAnnotation(s, m.PageIndex, m.Annotation);
            },
            ["AddMarkup"] = (d, s, p) =>
            {
                var m = P<AddMarkupMessage>(p!);
                RequireAttachmentPathAllowed(m.Markup, d._allowFilePathOpen);
                d._svc.AddMarkup(s, m.PageIndex, m.Markup, m.Popup, m.AppearanceSource);
            },
            ["FlattenAnnotation"] = (d, s, p) => { var m = P<FlattenAnnotationMessage>(p!); d._svc.FlattenAnnotation(s, m.FlattenAll, m.PageIndex, m.Uid); },
            ["SendSubmissionResult"] = (d, s, p) => d._svc.SubmissionResult(s, P<SubmissionResultMessage>(p!).Succeeded),
            ["ExtractImage"] = (d, s, p) => { var m = P<ExtractImageMessage>(p!); d._svc.ExtractImage(s, m.Name, m.Format, m.Serialize); },
            ["SendReset"] = (d, s, _) => d._svc.ResetDocument(s),
            ["SendUndo"] = (d, s, _) => d._svc.UndoDocument(s),
            ["SendRedo"] = (d, s, _) => d._svc.RedoDocument(s),
            ["SendPrint"] = (d, s, _) => d._svc.PrintDocument(s),
            ["SendSave"] = (d, s, _) => d._svc.SaveDocument(s),
            ["SendSaveOnExit"] = (d, s, _) => d._svc.SaveOnExitDocument(s),
            ["SendEmail"] = (d, s, _) => d._svc.EmailDocument(s),
            ["SendFetchForVerification"] = (d, s, _) => d._svc.FetchDocumentForVerification(s),
            ["NotifyFieldEdit"] = (d, s, p) => { var m = P<UserInputMessage>(p!); d._svc.NotifyFieldEdit(s, m.Name, m.Change, m.Value, m.StartSelection, m.EndSelection); },
            ["SendMessageBoxResult"] = (d, s, p) => d._svc.MessageBoxResult(s, P<MessageBoxResultMessage>(p!).Result),
            ["SendFilePickerResult"] = (d, s, p) => { var m = P<FilePickerResultMessage>(p!); d._svc.FilePickerResult(s, m.Paths, m.Files); },
            ["RenderMarkupAppearance"] = (d, s, p) => d._svc.RenderMarkupAppearance(s, P<RenderMarkupAppearanceMessage>(p!).AppearanceSource),
            ["SendGetEmbeddedFont"] = (d, s, p) => d._svc.GetEmbeddedFontAsync(s, P<GetEmbeddedFontMessage>(p!)),
            ["GetAttachments"] = (d, s, _) => d._svc.GetAttachments(s),
            ["AddAttachment"] = (d, s, p) => { var m = P<AddAttachmentMessage>(p!); d._svc.AddAttachment(s, m.FileName, m.FileData, m.Replace); },
            ["DeleteAttachment"] = (d, s, p) => d._svc.DeleteAttachment(s, P<DeleteAttachmentMessage>(p!).Name),
            ["OpenAttachment"] = (d, s, p) => { var m = P<OpenAttachmentMessage>(p!); d._svc.OpenAttachment(s, m.Name, m.LaunchType, m.Serialize); },
        };

    // Maps request types to the function which reports their failure (e.g. ReportOpenFailed)
    private static readonly Dictionary<string, System.Action<IDocumentService, string, JToken?>> FailureReports =
        new Dictionary<string, System.Action<IDocumentService, string, JToken?>>
        {
            ["SendOpen"] = (svc, s, _) => svc.ReportOpenFailed(s),
            ["SendSign"] = (svc, s, p) => svc.ReportSignFailed(s, FieldName(p)),
        };

    /// <summary>
    /// A live view of the table's keys, so it always matches the types Dispatch accepts.
    /// </summary>
    public static IReadOnlyCollection<string> KnownTypes => Handlers.Keys;

    /// <summary>
    /// Reads "name" straight from the raw payload, so a sign failure can still name its field when
    /// the payload would not bind to SignMessage. {"name":"Sig1"} gives "Sig1"; {"name":5}, a
    /// missing key or a non-object payload gives null.
    /// </summary>
    private static string? FieldName(JToken? payload) =>
        payload is JObject obj && obj["name"] is JValue { Type: JTokenType.String } v ? (string)v! : null;

    /// <summary>
    /// When the flag is left out, it defaults to true, so file paths are allowed unless the caller
    /// passes false.
    /// </summary>
    public JsonMessageDispatcher(IDocumentService svc, bool allowFilePathOpen = true)
    {
        _svc = svc;
        _allowFilePathOpen = allowFilePathOpen;
    }

    /// <summary>
    /// Binds through the shared EngineJson serializer. A missing payload throws ArgumentException,
    /// which Dispatch catches and turns into a false result.
    /// </summary>
    private static T P<T>(JToken? t)
    {
        if (t is null)
            throw new System.ArgumentException("payload required");
        return t.ToObject<T>(EngineJson.Serializer)!;
    }

    private static void RequireAttachmentPathAllowed(BaseAnnotation? annotation, bool allowFilePath) =>
        RequireFilePathAllowed((annotation as FileAttachmentAnnotation)?.FilePath, allowFilePath);

    private static void RequireFilePathAllowed(string? path, bool allowFilePath)
    {
        // The check only rejects non-empty paths, and only when the host disallows them.
        if (!allowFilePath && !string.IsNullOrEmpty(path))
        {
            throw new System.UnauthorizedAccessException(
                "File path access is not allowed for this host");
        }
    }

    /// <returns><c>true</c> if the message type was known and handled.</returns>
    public bool Dispatch(string sessionId, string envelopeJson)
    {
        Envelope? env;
        try
        {
            // A parse failure is only logged; no failure report is sent, because the request type
            // is not known yet.
            env = EngineJson.Deserialize<Envelope>(envelopeJson);
        }
        catch (System.Exception ex)
        {
            Log.Warning(ex, "Bad envelope for {Session}", sessionId);
            return false;
        }

        // A null type and an unknown type are both rejected before any service call.
        if (env.Type is null || !Handlers.TryGetValue(env.Type, out var handler))
        {
            Log.Warning("Unknown engine message type {Type} for {Session}", env.Type, sessionId);
            return false;
        }

        try
        {
            // True means only that the handler returned without throwing.
            handler(this, sessionId, env.Payload);
            return true;
        }
        catch (System.Exception ex)
        {
            Log.Error(ex, "Dispatch {Type} failed for {Session}", env.Type, sessionId);
            // Only SendOpen and SendSign have failure reports; other types are just logged.
            if (FailureReports.TryGetValue(env.Type, out var report))
            {
                // The report runs in its own try, so a throwing report is logged and Dispatch
                // still returns false instead of throwing.
                try { report(_svc, sessionId, env.Payload); }
                catch (System.Exception reportEx)
                {
                    Log.Error(reportEx, "Could not report the failed {Type} for {Session}", env.Type, sessionId);
                }
            }
            return false;
        }
    }
}
