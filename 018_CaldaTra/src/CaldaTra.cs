using System.Collections.Immutable;
using Newtonsoft.Json;
using Serilog;
using TallComponents.PDF;
using TallComponents.PDF.Actions;
using TallComponents.PDF.JavaScript.Scripting;
using TallComponents.PDF.Annotations;
using TallComponents.PDF.Annotations.Widgets;
using TallComponents.PDF.Forms;
using TallComponents.PDF.Forms.Fields;
using TallComponents.PDF.Shapes;
using TallComponents.PDF.Synchronization;
using System.Diagnostics;

namespace CaldaTra;

/// <summary>
/// Base class for managing annotation sources in an XFA document.
/// </summary>
public abstract class AnnotationSource {
    /// <summary>
    /// Reference to the XFA document containing this annotation source.
    /// </summary>
    protected XfaDocument document;
    
    /// <summary>
    /// Gets all annotations for a specific page.
    /// </summary>
    /// <param name="pageIdx">The index of the page to retrieve annotations from.</param>
    /// <returns>Enumerable collection of annotations on the specified page.</returns>
    public abstract IEnumerable<Annotation> GetAnnotations(int pageIdx);

    /// <summary>
    /// Implementation-specific code to delete an annotation.
    /// </summary>
    /// <param name="pageIdx">The index of the page containing the annotation.</param>
    /// <param name="annotation">The annotation to delete.</param>
    protected abstract void DeleteAnnotationSpecific(int pageIdx, Annotation annotation);

    /// <summary>
    /// Deletes the specified annotation from the given page.
    /// </summary>
    /// <param name="pageIdx">The index of the page containing the annotation.</param>
    /// <param name="annotation">The annotation to delete.</param>
    public void DeleteAnnotation(int pageIdx, Annotation annotation) {
        // Failures are logged and swallowed, so callers cannot tell whether the annotation was
        // actually removed.
        try {
            DeleteAnnotationSpecific(pageIdx, annotation);
        } catch (Exception e) {
            Log.Error("Could not delete annotation: " + e.Message);
        }
    }
}

/// <summary>
/// Represents a modification to document page
/// </summary>
public abstract record PageEdit( int PageIndex ) {
     /// <summary>
     /// The page index the edit applies to.
     /// </summary>
     public int PageIndex { get; init; } = PageIndex;

     /// <summary>
     /// Applies this page edit to the specified page.
     /// </summary>
     /// <param name="page">The page to apply the edit to.</param>
     public abstract void ApplyTo( Page page );
}

/// <summary>
/// Represents drawing markup added on top of a page.
/// 
/// A markup is basically a flattening of an annotation that cannot have a JS appearance stream.
/// </summary>
public sealed record FlattenedMarkup( int PageIndex, ShapeCollection Appearance ) : PageEdit( PageIndex ) {
    /// <summary>
    /// The appearance to flatten to the page.
    /// </summary>
    public ShapeCollection Appearance { get; init; } = Appearance;

    /// <inheritdoc />
    public override void ApplyTo( Page page ) {
        // A clone is added so the page does not share shape objects with this record. The record
        // can then be applied to more than one page.
        page.Underlay.Add( (Shape) Appearance.Clone() as ShapeCollection );
    }
}

/// <summary>
/// Represents a deleted link annotation that needs to be removed from the page.
/// </summary>
public sealed record DeletedLink(
    int PageIndex,
    double Left,
    double Bottom,
    double Width,
    double Height ) : PageEdit( PageIndex ) {
    
    /// <summary>
    /// Coordinates are compared within this tolerance, not for exact equality, so small
    /// floating-point drift still matches the same link.
    /// </summary>
    private const double Tolerance = 0.01; // 1/100 point
    
    /// <summary>
    /// Creates a DeletedLink record from a TallComponents Link annotation.
    /// </summary>
    /// <param name="pageIndex">The page index the link belongs to.</param>
    /// <param name="link">The link annotation that was deleted.</param>
    public DeletedLink( int pageIndex, Link link ) : this(
        pageIndex,
        link.Left,
        link.Bottom,
        link.Width,
        link.Height
    ) { }

    /// <summary>
    /// Applies the deletion of the link annotation to the specified page.
    /// </summary>
    /// <param name="page">The page to remove the link annotation from.</param>
    public override void ApplyTo( Page page ) {
        // Find and remove the matching link
        var linkToRemove = page.Links.FirstOrDefault( l => 
            Math.Abs( l.Left - Left ) < Tolerance &&
            Math.Abs( l.Bottom - Bottom ) < Tolerance &&
            Math.Abs( l.Width - Width ) < Tolerance &&
            Math.Abs( l.Height - Height ) < Tolerance
        );
        
        // If no link matches, the edit does nothing. When several links match, only the first one
        // is removed.
        if (linkToRemove != null) {
            page.Links.Remove(linkToRemove);
        }
    }
}

/// <summary>
/// Class that represents file content and additional data. Common super class for inter-process communications structures.
/// </summary>
public class ContentWithBinary {
  /// <summary>
  /// Contains serialized document (FDF)
  /// </summary>
  public byte[] BinaryState { get; set; }
  /// <summary>
  /// JSON content
  /// </summary>
  public DocumentContent Content { get; set; } = new DocumentContent();
  /// <summary>
  /// Information about annotations that have been modified prior to serialization
  /// </summary>
  public ImmutableDictionary<int, int> AnnotationEdits { get; set; } = ImmutableDictionary<int, int>.Empty;
  /// <summary>
  /// Contains information about the adjustments made to the page content.
  /// </summary>
  public ImmutableList<PageEdit> PageEdits { get; set; } = ImmutableList<PageEdit>.Empty;
  /// <summary>
  /// Attachments (both document-level and ones added by fields).
  /// </summary>
  public IReadOnlyList<AttachmentInfo> Attachments { get; set; } = Array.Empty<AttachmentInfo>();
}

/// <summary>
/// Class that represents JSON content together with extracted shapes.
/// </summary>
public class ContentWithExtractedData {
  /// <summary>
  /// Content. 
  /// </summary>
  public DocumentContent Content { get; set; } = new DocumentContent();
  /// <summary>
  /// Shapes associated with widgets in the XFA document.
  /// </summary>
  public IList<IList<ExtractedShapeData>> ExtractedShapes { get; set; }
  /// <summary>
  /// Annotations associated with pages in the XFA document.
  /// </summary>
  public IList<IDictionary<int, ExtractedAnnotationData>> ExtractedAnnotations { get; set; }
}

public class ContentHandler {
  public ChangeCollections.DocumentDifference Difference { get; private set; } = new();

  ContentWithExtractedData contentWithExtractedData = new ContentWithExtractedData();

  private ChangeDetector changeDetector;
  
  private AnnotationIDMap annotationIDMap;

  public ContentHandler(AnnotationIDMap annotationIDMap, ChangeDetector changeDetector) {
    this.annotationIDMap = annotationIDMap;
    this.changeDetector = changeDetector;
  }

  public IList<IList<ExtractedShapeData>> ExtractedShapes { 
    get => contentWithExtractedData.ExtractedShapes; 
    set => contentWithExtractedData.ExtractedShapes = value; 
  }

  public IList<IDictionary<int, ExtractedAnnotationData>> ExtractedAnnotations { 
    get => contentWithExtractedData.ExtractedAnnotations; 
    set => contentWithExtractedData.ExtractedAnnotations = value; 
  }

  public DocumentContent NativeContent { 
    get => contentWithExtractedData.Content; 
    set => contentWithExtractedData.Content = value; 
  }

  private void UpdateAnnotationIDMap(ChangeCollections.DocumentDifference diff) {
    HashSet<string> toModify = new();
    foreach (var diffPage in diff.Pages) {
      foreach (var added in diffPage.Annotations.Added) {
        foreach (var removed in diffPage.Annotations.Removed) {
          // A hack, but CalculateDifference compares added and removed annotations by UID.
          // We hereby temporarily set UIDs to same value so that we can detect if it's the same.
          // The net effect is that we can map old UIDs to new ones.
          var oldId = removed.UID;
          // Both UIDs are made equal so the record equality of the two annotations compares only
          // their remaining content. If they still differ, the old UID is restored so the removed
          // entry keeps its identity.
          removed.UID = added.UID;
          if (added != removed) {
            removed.UID = oldId;
            continue;
          }
          // Annotation IDs must be integers for the map. A pair that fails to parse is logged and
          // left in both the added and removed lists, so it stays reported as a change.
          if (!int.TryParse(oldId, out var oldID) || !int.TryParse(added.UID, out var newID)) {
            Log.Error("Cannot parse annotation ID.");
            continue;
          }

          // The recorded UID is the new one. After the loop the removed entry carries it too, so
          // both entries of a matched pair are filtered out below.
          toModify.Add(added.UID);
          annotationIDMap.MapID(oldID, newID);
        }
      }

      // Builds a new list instead of removing in place. The original lists may still be enumerated
      // by the matching loop of this page.
      IList<BaseAnnotation> Remove(IList<BaseAnnotation> annotations, ICollection<string> toRemove) {
        IList<BaseAnnotation> newAnnotations = new List<BaseAnnotation>(annotations.Count);
        foreach (var annot in annotations) {
          if (toRemove.Contains(annot.UID))
            continue;
          newAnnotations.Add(annot);
        }
        return newAnnotations;
      }

      diffPage.Annotations.Added = Remove(diffPage.Annotations.Added, toModify);
      diffPage.Annotations.Removed = Remove(diffPage.Annotations.Removed, toModify);

      // The set applies to one page only. Clearing it keeps a UID matched on this page from hiding
      // an unrelated annotation with the same UID on a later page.
      toModify.Clear();
    }
  }

  public bool UpdateIfDifferent(ContentWithExtractedData newContent, ChangeDetector customChangeDetector = null) {
    var sw = new Stopwatch();
    sw.Start();
    // A detector passed by the caller is used for this comparison only. The detector supplied at
    // construction stays in place for later calls.
    var diff = (customChangeDetector ?? changeDetector).CalculateDifference(NativeContent, newContent.Content);
    // ID remapping runs before the content is swapped, while NativeContent still holds the old
    // state the difference was computed against.
    if (!diff.IsEmpty()) {
      UpdateAnnotationIDMap(diff);
    }

    sw.Stop();

    // When nothing differs, the stored content and Difference are left untouched, and the caller
    // gets false so it can skip updating.
    if (diff.IsEmpty()) {
      return false;
    }
    Log.Information($"Difference calculation took {sw.ElapsedMilliseconds} ms");

    // The whole object is replaced, so shapes and annotations extracted with the new content take
    // effect together with it.
    contentWithExtractedData = newContent;
    Difference = diff;
    return true;
  }
}

public static class ActionExecutor {
    private static XfaActionCollection GetActions(Field tcField, UpdateEventType eventType) {
        var xfaInfo = tcField?.XfaInfo;
        return xfaInfo == null
            ? null
            : eventType switch {
                UpdateEventType.Click => xfaInfo?.ClickActions,
                UpdateEventType.MouseEnter => xfaInfo?.MouseEnterActions,
                UpdateEventType.MouseExit => xfaInfo?.MouseExitActions,
                UpdateEventType.MouseUp => xfaInfo?.MouseUpActions,
                UpdateEventType.MouseDown => xfaInfo?.MouseDownActions,
                UpdateEventType.Enter => xfaInfo?.EnterActions,
                UpdateEventType.Exit => xfaInfo?.ExitActions,
                UpdateEventType.Change => xfaInfo?.ChangeActions,
                _ => null
            };
    }

    private static XfaActionCollection GetActions(Widget tcWidget, UpdateEventType eventType) {
        var xfaInfo = tcWidget?.XfaInfo;
        return xfaInfo == null
            ? null
            : eventType switch {
                UpdateEventType.Click => xfaInfo?.ClickActions,
                UpdateEventType.MouseEnter => xfaInfo?.MouseEnterActions,
                UpdateEventType.MouseExit => xfaInfo?.MouseExitActions,
                UpdateEventType.MouseUp => xfaInfo?.MouseUpActions,
                UpdateEventType.MouseDown => xfaInfo?.MouseDownActions,
                UpdateEventType.Enter => xfaInfo?.EnterActions,
                UpdateEventType.Exit => xfaInfo?.ExitActions,
                UpdateEventType.Change => xfaInfo?.ChangeActions,
                _ => null
            };
    }

    public static ChangeState ExecuteAction(Field field, UpdateEventType eventType, Widget widget,
      XfaActionArgs actionArgs = null) {
        Widget tcWidget = null;
        if (widget == null) {
            // Without an explicit widget, the field's first widget supplies the widget-level
            // actions. A field with no widgets falls back to field actions only.
            tcWidget = field.Widgets?.Count > 0 ? field.Widgets[0] : null;
        }
        else {
            tcWidget = widget;
        }

        var fieldActions = GetActions(field, eventType);
        var widgetActions = GetActions(tcWidget, eventType);

        var fieldContainsAction = fieldActions?.Count > 0;
        var widgetContainsAction = widgetActions?.Count > 0;

        // Widget actions take precedence. Field actions run only when the widget has none, so each
        // event runs at most one collection.
        if (widgetContainsAction) {
            widgetActions.Execute(actionArgs);
        }
        else if (fieldContainsAction) {
            fieldActions.Execute(actionArgs);
        }

        // Running scripts can change any part of the document. The result is therefore Uncertain
        // whenever an action exists, even if only one of them ran.
        return fieldContainsAction || widgetContainsAction ? ChangeState.Uncertain : ChangeState.Unchanged;
    }

}

/// <summary>
/// Wait for an event that returns a result.
/// Consumer thread should call Wait, producer thread should call ResultReceived.
/// If communication breaks, Release can unblock the waiter.
/// </summary>
public class ResultWaiter<ResultType> {
  /// <summary>
  /// Blocks current thread until the result comes.
  /// </summary>
  public ResultType Wait() {
    if (!released) {
      // An AutoResetEvent stays signalled after Release. The flag check avoids waiting at all once
      // released, so repeated waits never block after a release.
      resultReceived.WaitOne(); // don't do it if Released already called
      if (released) resultReceived.Set(); // pass the release on to the next waiter
    }
    return released ? releasedResult : result;
  }

  /// <summary>
  /// Blocks current thread either until the result comes or until the timeout passes.
  /// </summary>
  /// <param name="timeout">Maximum length of new attempt to take the result in case it doesn't come in time.</param>
  /// <param name="received">Result (if it was received in time).</param>
  /// <returns>True in case of success, false otherwise.</returns>
  public bool TryWait(TimeSpan timeout, out ResultType received) {
    // After Release every call succeeds immediately with the released result. Otherwise a timeout
    // yields false and the default value.
    var success = released || resultReceived.WaitOne(timeout);
    if (success && released) resultReceived.Set(); // pass the release on to the next waiter
    received = released ? releasedResult : success ? result : default(ResultType);
    return success;
  }

  /// <summary>
  /// Unblocks currently Waiting threads (if any) by a given valid result (produced as if by a user, JS).
  /// </summary>
  /// <param name="receivedResult">Received result.</param>
  public void ResultReceived(ResultType receivedResult) {
    // The result is stored before Set, so the thread woken by Set reads the new value.
    // AutoResetEvent wakes only one waiter per result.
    result = receivedResult;
    resultReceived.Set();
  }

  /// <summary>
  /// Instructs already Waiting threads so they could be safely blocked again if needed.
  /// </summary>
  public void Discard() {
    // Clears a pending signal so the next Wait blocks until a fresh result. It does not clear the
    // released flag.
    resultReceived.Reset();
  }

  /// <summary>
  /// Instructs already Waiting threads so they are each unblocked by promising what every result
  /// should appear to be (SOAP response, for instance - if fails, this must help).
  /// </summary>
  /// <param name="resultWhenReleased">Result they will be unblocked with (if any).</param>
  public void Release(ResultType resultWhenReleased) {
    releasedResult = resultWhenReleased;
    // Released stays true permanently. Every later Wait and TryWait returns releasedResult at
    // once, even if a real result arrives afterwards.
    released = true;
    resultReceived.Set();
  }

  AutoResetEvent resultReceived = new AutoResetEvent(false);
  ResultType result;
  /// <summary>
  /// Volatile because Release runs on another thread and the waiting side reads the flag without a
  /// lock.
  /// </summary>
  volatile bool released;
  ResultType releasedResult;
}

public class WelvitorHostManager {
  private IXfaHostDocument doc;

  public WelvitorHostManager(IXfaHostDocument doc) {
    this.doc = doc;
  }

  /**
   * The factory
   */
  public JavaScriptFactory Create() {
    return new WelvitorJSFactory(doc);
  }
}

public class WelvitorJSFactory : JavaScriptFactory {
  private readonly IXfaHostDocument doc;
  CaldaTraHost xfaHost;
  WelvitorJSApp welvitorJSApp;
  TallComponents.PDF.JavaScript.Scripting.Soap.Soap soap;

  public WelvitorJSFactory(IXfaHostDocument doc) {
    this.doc = doc;
  }
  
  protected override XFAHost CreateXFAHost() {
    // The host, the app and the SOAP object are created lazily, once per factory, and then shared
    // by all scripts. A new Doc wrapper is created on every call.
    if (xfaHost == null) {
      xfaHost = new CaldaTraHost(doc);
    }

    return xfaHost;
  }

  protected override Doc CreateDoc(Document document) {
    return new CustomJSDoc(document, doc);
  }

  protected override App CreateApp() {
    if (welvitorJSApp == null) {
      welvitorJSApp = new WelvitorJSApp(doc);
    }
    return welvitorJSApp;
  }

  protected override TallComponents.PDF.JavaScript.Scripting.Soap.Soap CreateSoap() {
    if (soap == null) {
      soap = new WelvitorSoap();
    }

    return soap;
  }
}

public class CustomJSDoc : Doc {
  private readonly IXfaHostDocument doc;
  private readonly Document document;

  protected internal CustomJSDoc(Document document, IXfaHostDocument doc)
    : base(document) {
    this.doc = doc;
    this.document = document;
  }
  private bool ImportPickedFile(string name, PickedFile file) {
    try {
      // A non-null result from TryCreateEmbeddedFile signals that no file was created. The lambda
      // makes the stored name the script-supplied name rather than the picked file name.
      if (XfaDocument.TryCreateEmbeddedFile(
          file.FileName,
          file.FileData,
          _ => name,
          out var embeddedFile
      ).HasValue)
        return false; // Oversize or cancelled.
      document.EmbeddedFiles.Add(embeddedFile);
      return true;
    }
    catch (Exception ex) {
      Log.Error(ex, "Cannot import {FileName}", file.FileName);
      return false;
    }
  }

  protected override void ViewStateChanged(int? overViewMode) {
    switch (overViewMode) {
      case null:
        break;
      // Only modes 5 and 7 map to the attachments panel. A null mode means no change was requested
      // and is ignored silently.
      case 5:
        doc.RequestShowAttachments(AttachmentsPanelAction.Show, false);
        break;
      case 7:
        doc.RequestShowAttachments(AttachmentsPanelAction.Hide, false);
        break;
      default:
        Log.Information("viewState with overViewMode {OverViewMode} has no viewer equivalent", overViewMode);
        break;
    }
  }

  protected override bool ImportDataObject(string name, string path, string cryptFilter) {
    // Embedding a file into a document that carries a signature is refused outright, before any
    // file picker is shown.
    if (XfaDocument.HasSignedSignature(document)) {
      Log.Warning("Refusing to import {Name}: the document is signed.", name);
      return false;
    }
    // A path supplied by the script is not used; the user always picks the file.
    var (paths, importedFiles) = doc.RequestFiles(FilePickerType.Open, "All Files (*.*)|*.*", false, true);
    // When the picker returns file data, the paths list is ignored and only the first picked
    // file is embedded.
    if (importedFiles.Count > 0) // Mobile only - import the selected file.
      return ImportPickedFile(name, importedFiles[0]);
    if (paths.Count == 0)
      return false;
    var filename = paths[0];
    if (OperatingSystem.IsWindows()) {
      // Converts a Windows path to the slash form the base import expects. For example,
      // `C:\Docs\a.pdf` becomes `C:/Docs/a.pdf` and then `/c/Docs/a.pdf`.
      path = filename.TrimStart(Path.DirectorySeparatorChar, '/').Replace(Path.DirectorySeparatorChar, '/');
      if (path.Length >= 2 && path[1] == ':') {
        var drive = path[..1].ToLower();
        path = "/" + drive + path[2..];
      }
    } else {
      path = filename;
    }
    // The blocked-type check applies to the path picked by the user.
    if (BlockedAttachmentExtensions.IsBlocked(
          FileAttachmentAnnotationCreator.BaseFileName(path))) {
      Log.Warning("Refusing to import {Path}: its file type is blocked by policy.", path);
      return false;
    }
    try {
      // Failures return false to the script instead of throwing. An IOException here is logged as
      // the file being held open by another process.
      return base.ImportDataObject(name, path, cryptFilter);
    } catch (IOException e) {
      Log.Error(e, "File is currently opened: {Filename}", path);
    } catch (ArgumentException e) {
      Log.Error(e, "No file was selected.");
    } catch (Exception e) {
      Log.Error(e, "Unexpected error. See stacktrace for details:");
    }
    return false;
  }

  protected override void ExportDataObject(EmbeddedFile embeddedFile, bool allowAuthorization, int launchType) {
    // Any launch type outside 0 to 2 throws, so the attachment is never opened for it.
    var fileLaunchType = launchType switch {
      0 => FileLaunchType.DoNotLaunch,
      1 => FileLaunchType.TryLaunch | FileLaunchType.LaunchAnyway,
      2 => FileLaunchType.DoNotTryLaunch | FileLaunchType.DoNotLaunchAnyway,
      _ => throw new ArgumentOutOfRangeException()
    };

    // Launching is attempted for every mapped value except DoNotLaunch, which corresponds to
    // launch type 0.
    doc.OpenAttachment(embeddedFile, allowAuthorization, fileLaunchType != FileLaunchType.DoNotLaunch, fileLaunchType, doc.SendFilesAsData);
  }

  protected override void SubmitForm(SubmitFormOptions options) {
    var success = doc.SubmitDocument(new DocumentSubmission.SubmitParams {
      HttpMethod = options.HttpGet ? SubmissionHttpMethod.Get : SubmissionHttpMethod.Post,
      Format = options.SubmitAs switch {
        SubmitFormat.XML => SubmissionFormat.Xml,
        SubmitFormat.Html => SubmissionFormat.Html,
        SubmitFormat.FDF => SubmissionFormat.Fdf,
        SubmitFormat.XFD => SubmissionFormat.Xfd,
        SubmitFormat.PDF => SubmissionFormat.Pdf,
        SubmitFormat.FormData => SubmissionFormat.FormData,
        _ => throw new ArgumentOutOfRangeException()
      },
      Target = options.URL,
      IncludeEmpty = options.IncludeEmpty
    });
    // Throwing lets the script observe the failed submission as an exception instead of a silent
    // no-op.
    if (!success) {
      throw new InvalidOperationException("The form was not submitted.");
    }
  }
}
