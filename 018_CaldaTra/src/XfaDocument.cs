using CaldaTra.Messages.DocumentModel;
using CaldaTra;
using Serilog;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Text;
using System.Text.RegularExpressions;
using TallComponents.PDF;
using TallComponents.PDF.Annotations;
using TallComponents.PDF.DynamicXfa;
using TallComponents.PDF.Forms.Fields;
using TallComponents.PDF.Forms.Fields.Barcodes;
using TallComponents.PDF.Fonts;
using TallComponents.PDF.JavaScript.Scripting;
using TallComponents.PDF.TextExtraction;
using TallComponents.PDF.Transforms;
using Widget = TallComponents.PDF.Annotations.Widgets.Widget;
using Shape = TallComponents.PDF.Shapes.Shape;
using ShapeCollection = TallComponents.PDF.Shapes.ShapeCollection;
using Markup = TallComponents.PDF.Annotations.Markups.Markup;
using Popup = TallComponents.PDF.Annotations.Markups.Popup;
using Note = TallComponents.PDF.Annotations.Markups.Note;
using FileAttachment = TallComponents.PDF.Annotations.Markups.FileAttachment;
using Line = TallComponents.PDF.Annotations.Markups.Line;
using Polyline = TallComponents.PDF.Annotations.Markups.Polyline;
using Polygon = TallComponents.PDF.Annotations.Markups.Polygon;
using Square = TallComponents.PDF.Annotations.Markups.Square;
using Circle = TallComponents.PDF.Annotations.Markups.Circle;
using TextMarkup = TallComponents.PDF.Annotations.Markups.TextMarkup;
using FreeText = TallComponents.PDF.Annotations.Markups.FreeText;
using Stamp = TallComponents.PDF.Annotations.Markups.Stamp;
using Ink = TallComponents.PDF.Annotations.Markups.Ink;

namespace CaldaTra;

public class XfaDocument : INativeXfaAPI, IDocumentWithHistory<ContentWithBinary>, IXfaHostDocument, IAttachmentOpener, ChangeDetector<BaseWidget, ChangeCollections.GenericChangesWithUpdates<BaseWidget>>
{
    public event EventHandler<DocumentOpenedEventArgs> DocumentOpened;
    public event EventHandler<DocumentFailedToOpenEventArgs> DocumentFailedToOpen;
    public event EventHandler<DocumentClosedEventArgs> DocumentClosed;
    public event EventHandler<DocumentUpdatedEventArgs> DocumentStateChanged;
    public event EventHandler<DocumentPagesRequestedEventArgs> DocumentPagesRequested;
    public event EventHandler<SendFileEventArgs> SendFileRequested;
    public event EventHandler<DocumentNavigationEventArgs> NavigationRequested;
    public event EventHandler<ExecuteMenuItemEventArgs> ExecuteMenuItemRequested;
    public event EventHandler<ExecDialogEventArgs> ExecDialogRequested;
    public event EventHandler<MessageBoxEventArgs> MessageBoxRequested;
    public event EventHandler<SignaturesListArgs> SignaturesListed;
    public event EventHandler<SubmissionEventArgs> DocumentSubmitted;
    public event EventHandler<PrintParameters> PrintRequested;
    public event EventHandler<FilePickerRequestedEventArgs> FilePickerRequested;
    public event EventHandler<RuntimeHighlightChangedEventArgs> RuntimeHighlightChanged;
    public event EventHandler<ShowAttachmentsEventArgs> ShowAttachmentsRequested;

    /// <summary>
    /// File name that is being opened.
    /// </summary>
    private string fileName = "";
    private FIFOLock fifoLock = new FIFOLock();
    private static readonly OpenOptions defaultOpenOptions = new OpenOptions { WarnIfDocIsNotXFA = true };
    private static readonly TimeSpan SubmissionResultTimeout = TimeSpan.FromMinutes(30);

    /// <summary>
    /// Keyed by simple type name; several shape types share one FreeHandShapeCreator. Being static,
    /// all documents share the creators and their caches.
    /// </summary>
    private static readonly Dictionary<string, ShapeCreator> shapeCreators = new Dictionary<string, ShapeCreator>
    {
        {typeof(TallComponents.PDF.Shapes.TextShape).Name, new TextShapeCreator()},
        {typeof(TallComponents.PDF.Shapes.FreeHandShape).Name, new FreeHandShapeCreator()},
        {typeof(TallComponents.PDF.Shapes.RectangleShape).Name, new FreeHandShapeCreator()},
        {typeof(TallComponents.PDF.Shapes.LineShape).Name, new FreeHandShapeCreator()},
        {typeof(TallComponents.PDF.Shapes.BezierShape).Name, new FreeHandShapeCreator()},
        {typeof(TallComponents.PDF.Shapes.ImageShape).Name, new ImageShapeCreator()},
        {typeof(TallComponents.PDF.Shapes.ArcShape).Name, new ArcShapeCreator()},
        {typeof(TallComponents.PDF.Shapes.Annotations.AnnotationShape).Name, new AnnotationShapeCreator()}
    };

    /// <summary>
    /// Keyed by simple field type name; GetCreator maps every barcode field type to the
    /// BarcodeField entry.
    /// </summary>
    private static readonly Dictionary<string, WidgetCreator> widgetCreators = new Dictionary<string, WidgetCreator>
    {
        {typeof(TextField).Name, new TextWidgetCreator()},
        {typeof(BarcodeField).Name, new BarcodeWidgetCreator()},
        {typeof(NumericField).Name, new NumericWidgetCreator()},
        {typeof(PasswordField).Name, new PasswordWidgetCreator()},
        {typeof(RadioButtonField).Name, new RadioButtonWidgetCreator()},
        {typeof(CheckBoxField).Name, new CheckBoxWidgetCreator()},
        {typeof(DropDownListField).Name, new DropDownWidgetCreator()},
        {typeof(ListBoxField).Name, new ListBoxWidgetCreator()},
        {typeof(DateTimeField).Name, new DateTimeWidgetCreator()},
        {typeof(PushButtonField).Name, new PushButtonWidgetCreator()},
        {typeof(ImageField).Name, new ImageWidgetCreator()},
        {typeof(SignatureField).Name, new SignatureWidgetCreator()}
    };

    internal int ContentGenerations { get; private set; }
    internal int WidgetAppearanceDraws { get; private set; }
    internal Action AfterResetLoadForTesting { get; set; }

    /// <summary>
    /// The native xfa document.
    /// </summary>
    private PdfKitDocProxy docProxy;

    internal PdfKitDocProxy DocProxy => docProxy;

    /// <summary>
    /// Native xfa document creates a new widget every time a document is rendered - meaning
    /// that any information about a widget such as origin/partial state (css split widget) will
    /// be lost - hence we create a new identifier for this and track it.
    /// </summary>
    private readonly WidgetIdentities widgetIdentities;

    /// <summary>
    /// Contains widget names, that have been modified via native api.
    /// Cleared after every response for update widget command.
    /// Used to detect widgets that have been updated in a document changed state so that
    /// they can be re-drawn.
    /// </summary>
    private HashSet<string> changedWidgetNames = new HashSet<string>();

    /// <summary>
    /// Content handler for xfa document - contains xfa document content
    /// and keeps track of changes made to it.
    /// </summary>
    private ContentHandler contentHandler;
    CaldaTra.Native.Pdfkit.EmbeddedFontManager? _embeddedFontManager;
    /// <summary>
    /// Each waiter blocks its caller until the host answers through the matching method below, or
    /// until OnHostDisconnected releases it.
    /// </summary>
    private ResultWaiter<AlertResult> alertResultWaiter = new ResultWaiter<AlertResult>();
    private ResultWaiter<(IList<string>, IList<PickedFile>)> filePickerResultWaiter = new ResultWaiter<(IList<string>, IList<PickedFile>)>();
    private ResultWaiter<bool> submissionResultWaiter = new ResultWaiter<bool>();
    /// <summary>
    /// Releases every operation that waits on the host, so that none of them waits forever
    /// once the host is gone.
    /// </summary>
    public void OnHostDisconnected()
    {
        // Each waiting call gets what a cancel would give: Cancel, empty file lists, a failed
        // submission.
        alertResultWaiter.Release(AlertResult.Cancel);
        filePickerResultWaiter.Release((new List<string>(), new List<PickedFile>()));
        submissionResultWaiter.Release(false);
    }

    /// <summary>
    /// Flag to determine if xfa document is currently in the process of being opened.
    /// If xfa document is in the process of being opened, then some requests,
    /// like IsOpen() will return false.
    /// 
    /// This is a workaround for a bug in XfaDocument.Open - where we may be asked to
    /// close current document in the beginning of the opening process, which can cause
    /// crashes in native library.
    /// </summary>
    private bool openInProgress = false;

    /// <summary>
    /// IdProvider for annotations.
    /// </summary>
    AnnotationHashCodeIDProvider annotationIDProvider = new AnnotationHashCodeIDProvider();

    /// <summary>
    /// An annotation's ID is its hash code unless MapID gave that hash code another ID. The two
    /// maps are kept one-to-one, so an ID is mapped from at most one hash code at a time.
    /// </summary>
    private class AnnotationHashCodeIDProvider : AnnotationIDProvider, AnnotationIDMap
    {
        IDictionary<int, int> idMap = new Dictionary<int, int>();
        IDictionary<int, int> reverseIDMap = new Dictionary<int, int>();

        public int GetID(Annotation annotation)
        {
            var hc = annotation.GetHashCode();
            if (idMap.TryGetValue(hc, out var mappedID))
                return mappedID;

            return hc;
        }

        public void MapID(int id, int mappedID)
        {
            // When the mapped ID already belongs to another hash code, that older mapping is
            // dropped, so the ID is never handed out through two mappings.
            if (reverseIDMap.TryGetValue(mappedID, out var existingID))
                idMap.Remove(existingID);

            idMap[id] = mappedID;
            reverseIDMap[mappedID] = id;
        }
    }

    private Dictionary<Type, AnnotationCreator> annotationCreators;

    private MarkupAnnotationSource markupAnnotationSource;
    private CustomAnnotationSource customAnnotationSource;
    private LinkAnnotationSource linkAnnotationSource;

    private DocumentHistory<ContentWithBinary> history;

    /// <summary>
    /// Submission controller for xfa document.
    /// </summary>
    private DocumentSubmission documentSubmission;

    /// <summary>
    /// <see cref="ChangeDetector"/> instance that is used to detect changes in widgets.
    /// </summary>
    private ChangeDetector changeDetector;

    /// <summary>
    /// The change count of the content state.
    /// Used to test if content can have changed (i.e. two states have different change counts).
    /// </summary>
    private int? contentChangeCount;

    /// <summary>
    /// When non-null, an active content generation pass is extracting widget shapes.
    /// Sharing the visuals per widget for the duration of the pass draws each widget
    /// at most once.
    /// </summary>
    private WidgetAppearanceDrawings widgetAppearanceDrawings;

    /// <summary>
    /// Sets of edits made to annotations for each page.
    /// Used to test if annotations can have changed in addition to document content.
    /// </summary>
    private ImmutableDictionary<int, int> annotationEdits = ImmutableDictionary<int, int>.Empty;

    /// <summary>
    /// Changes to pages made by flattening.
    /// Replayed onto the reloaded original of a reset, because the reload of the
    /// original discards the pages those markups were baked onto.
    /// </summary>
    private ImmutableList<PageEdit> pageEdits = ImmutableList<PageEdit>.Empty;

    /// <summary>
    /// Stricter than the shallow comparison: widgets the shallow comparison pairs count as updated
    /// when any of these properties differ. GetHashCode mixes in every property Equals compares,
    /// and the two must stay in step.
    /// </summary>
    internal class ConstrainedComparer : ShallowWidgetComparison
    {
                public override bool Equals(BaseWidget first, BaseWidget second)
        {
            // A null widget never equals anything, not even another null.
            if (first == null || second == null) return false;
            var baseEquals = base.Equals(first, second) &&
            first.Uid == second.Uid &&
           first.Position.Equals(second.Position) &&
           first.Dimensions.Equals(second.Dimensions) &&
           first.ZIndex == second.ZIndex &&
           first.ReadOnly == second.ReadOnly &&
           first.SplitStartHeight == second.SplitStartHeight;

            if (baseEquals)
            {
                if (first is RadioButtonWidget fr)
                {
                    baseEquals &= fr.Equals(second as RadioButtonWidget);
                }
                else if (first is SignatureWidget fs)
                {
                    baseEquals &= (fs.SignatureData == null) ? ((SignatureWidget)second)?.SignatureData == null : fs.SignatureData.Equals(((SignatureWidget)second)?.SignatureData);
                }
                else if (first is PushButtonWidget fp)
                {
                    baseEquals &= fp.Value == (second as PushButtonWidget)?.Value;
                }
            }

            return baseEquals;
        }

        public override int GetHashCode(BaseWidget obj)
        {
            int hash = HashCode.Combine(base.GetHashCode(obj), obj.Uid, obj.Position, obj.Dimensions, obj.ZIndex, obj.ReadOnly, obj.SplitStartHeight);
            if (obj is RadioButtonWidget fr)
                hash = HashCode.Combine(hash, fr.GetHashCode());
            else if (obj is SignatureWidget fs)
                hash = HashCode.Combine(hash, fs.SignatureData?.GetHashCode() ?? 0);
            else if (obj is PushButtonWidget fp)
                hash = HashCode.Combine(hash, fp.Value);
            return hash;
        }
    }

    private class UpdateResult
    {
        public UpdateResult(ChangeState changeState, IList<SignatureDetails> signatureDetailsList)
        {
            this.changeState = changeState;
            this.signatureDetailsList = signatureDetailsList;
        }

        public ChangeState changeState { get; private set; }
        public IList<SignatureDetails> signatureDetailsList { get; private set; }
    }

    private class MarkupAnnotationSource : AnnotationSource
    {
        public MarkupAnnotationSource(XfaDocument document)
        {
            this.document = document;
        }

        public override IEnumerable<Annotation> GetAnnotations(int pageIdx)
        {
            // Only top-level markups; replies are left out of this list.
            return document.docProxy.Pages[pageIdx].Markups.Where(m => m.InReplyTo == null).ToList();
        }

        protected override void DeleteAnnotationSpecific(int pageIdx, Annotation annotation)
        {
            var markup = annotation as Markup;
            var markups = document.docProxy.Pages[pageIdx].Markups;
            var inReplyTo = markup?.InReplyTo;
            // A reply is first taken out of its target's replies, matched by hash code, and then
            // added to the page markups, so the Remove below takes it off the page as well. Only
            // the first matching reply is removed.
            if (inReplyTo != null)
            {
                for (int i = inReplyTo.Replies.Count - 1; i >= 0; i--)
                {
                    if (inReplyTo.Replies[i].GetHashCode() == markup.GetHashCode())
                    {
                        inReplyTo.Replies.RemoveAt(i);
                        break;
                    }
                }
                markups.Add(markup);
            }
            markups.Remove(markup);
        }
    }

    private class CustomAnnotationSource : AnnotationSource
    {
        public CustomAnnotationSource(XfaDocument document)
        {
            this.document = document;
        }

        public override IEnumerable<Annotation> GetAnnotations(int pageIdx)
        {
            return document.docProxy.Pages[pageIdx].CustomAnnotations;
        }

        protected override void DeleteAnnotationSpecific(int pageIdx, Annotation annotation)
        {
            throw new NotImplementedException("Cannot delete from custom annotations.");
        }
    }

    private class LinkAnnotationSource : AnnotationSource
    {
        public LinkAnnotationSource(XfaDocument document)
        {
            this.document = document;
        }

        public override IEnumerable<Annotation> GetAnnotations(int pageIdx)
        {
            return document.docProxy.Pages[pageIdx].Links;
        }

        protected override void DeleteAnnotationSpecific(int pageIdx, Annotation annotation)
        {
            var link = annotation as Link;
            if (document.docProxy.Pages[pageIdx].Links.Remove(link))
            {
                // Only a link that was actually removed is recorded, so a reset replays just real
                // deletions on the reloaded original.
                document.pageEdits = document.pageEdits.Add(new DeletedLink(pageIdx, link));
            }
        }
    }

    private class ShapeAnnotationSource : AnnotationSource
    {
        private IList<ExtractedShapeData> extractedShapes;

        public ShapeAnnotationSource(XfaDocument document, IList<ExtractedShapeData> extractedShapes)
        {
            this.document = document;
            this.extractedShapes = extractedShapes;
        }

        public override IEnumerable<Annotation> GetAnnotations(int pageIdx)
        {
            // Yields null for every extracted shape that is no annotation shape or lies on another
            // page. ExtractAnnotations skips those nulls.
            return extractedShapes.Select(shapeData =>
            {
                if (shapeData.shape is not TallComponents.PDF.Shapes.Annotations.AnnotationShape annotationShape || shapeData.pageIdx != pageIdx)
                    return null;
                return annotationShape.Annotation;
            });
        }

        protected override void DeleteAnnotationSpecific(int pageIdx, Annotation annotation)
        {
            foreach (var shapeData in extractedShapes)
            {
                if (shapeData.shape is TallComponents.PDF.Shapes.Annotations.AnnotationShape annotationShape && annotationShape.Annotation == annotation)
                {
                    // Every shape showing this annotation is removed from its parent, not only the
                    // first.
                    shapeData.shape.Parent.Remove(shapeData.shape);
                }
            }
        }
    }

private static readonly IEqualityComparer<BaseWidget> widgetShallowComparer = new ShallowWidgetComparison();
    private static readonly IEqualityComparer<BaseWidget> constrainedComparer = new ConstrainedComparer();

    /// <summary>
    /// Options of the document being opened, e.g. whether to warn when it is not an xfa document.
    /// </summary>
    private OpenOptions openOptions = null;

    public XfaDocument()
    {
        docProxy = new PdfKitDocProxy(new WelvitorHostManager(this));
        // Identities are checked against the document through IsInDocument.
        widgetIdentities = new WidgetIdentities(IsInDocument);
        docProxy.DocumentLoaded += (sender, args) =>
            {
                // The warning is limited to loads that happen during Open.
                if (openInProgress && openOptions.WarnIfDocIsNotXFA && docProxy.DocumentType == DocumentType.Unknown)
                {
                    this.ShowMessage("The document has an unexpected type, which suggests the document has invalid content and can't be displayed correctly.",
                                                                         "Unexpected document type",
                                                                         MessageType.Warning);
                }
                // Set up on each load the proxy reports, so submission uses the loaded document.
                documentSubmission = new DocumentSubmission(docProxy);
                docProxy.Fields.XfaSubmit += XfaSubmitCallback;

                //Record all update widget requests, which comes from document update demand.
                //These updates are for stability, since widget update event does not provide enough information,
                //whereas widgets changed event can provide accurate information for updated widgets.
                docProxy.WidgetsChanged += (a, b) => {
                    foreach (var name in b.ChangedWidgetNames)
                    {
                        changedWidgetNames.Add(name);
                    }
                };
            };

        //Create basic changedetector - used to initialize content handler.
        changeDetector = new ChangeDetector(null, this, null);
        contentHandler = new ContentHandler(annotationIDProvider, changeDetector);

        // Hooks the clearing of shape creator caches to every state change.
        RegisterShapeCreators();
        InitializeAnnotations();
    }

    public void OpenAttachment(EmbeddedFile embeddedFile, bool allowAuthorization, bool warnIfNotPdf, FileLaunchType launchType, bool serialize = false)
    {
        if (embeddedFile == null)
        {
            Log.Error("ExportDataObject called with null embeddedFile.");
            return;
        }

        // The handler nominates the file with its stored name only, so the launch is bound to
        // this attachment and nothing more.
        var fileName = Path.GetFileName(embeddedFile.FileName) ?? "embedded";
        // Checked on the reduced name, so the policy sees the name the file is saved under.
        if (IsBlockedAttachment(embeddedFile))
        {
            Log.Warning("Refusing to open attachment {FileName}: its file type is blocked by policy.", fileName);
            return;
        }
        SendFile(fileName, stream => embeddedFile.Write(stream), allowAuthorization, warnIfNotPdf, launchType, serialize);
    }

    /// <summary>
    /// Hands a file the form asked to launch or export to the host.
    /// In serialized mode the bytes travel back with the event as a data URL instead of landing in the temp folder.
    /// </summary>
    private void SendFile(string fileName, Action<Stream> writeContent, bool allowAuthorization, bool warnIfNotPdf, FileLaunchType launchType, bool serialize)
    {
        var path = fileName;
        string? data = null;

        if (serialize)
        {
            // An extension the provider does not know leaves the content type null, and the URL
            // then starts with "data:;base64,".
            new Microsoft.AspNetCore.StaticFiles.FileExtensionContentTypeProvider().TryGetContentType(fileName, out var contentType);
            var stream = new MemoryStream();
            writeContent(stream);

            var content = stream.ToArray();
            var uri = new StringBuilder();
            uri.Append("data:");
            uri.Append(contentType);
            uri.Append(";base64,");
            uri.Append(Convert.ToBase64String(content));
            data = uri.ToString();
        }
        else
        {
            try
            {
                // The file is written straight into the temp folder under the given name; an
                // existing file of that name is overwritten.
                path = Path.Combine(Path.GetTempPath(), fileName);

                using (var stream = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    writeContent(stream);
                }
            }
            catch (Exception ex)
            {
                // A failed write is only logged; the host is sent the path either way.
                Log.Error(ex, "An error occurred.");
            }
        }
        SendFileRequested?.Invoke(this, new SendFileEventArgs(path, data, allowAuthorization, warnIfNotPdf, launchType));
    }

    /// <summary>
    /// Shows open-file dialog and returns list of selected file paths.
    /// </summary>
    public IList<string> RequestFilePicker(FilePickerType type, string filter, bool allowMultipleFiles, bool allowAllFilesFilter)
    {
        var (paths, files) = RequestFiles(type, filter, allowMultipleFiles, allowAllFilesFilter);
        // Callers of this overload can only use paths, so files that arrived as data are dropped.
        if (files.Count > 0)
            Log.Warning("A file picked in a browser arrived as data, which only importDataObject can use; treating it as cancelled.");
        return paths;
    }

    /// <summary>
    /// Shows open-file dialog. Files the host could not link (a browser picker on a remote
    /// session) come back as data.
    /// </summary>
    public (IList<string> Paths, IList<PickedFile> Files) RequestFiles(FilePickerType type, string filter, bool allowMultipleFiles, bool allowAllFilesFilter)
    {
        var adaptedFilter = filter;

        // Filters are "description|pattern" pairs. Empty parts are dropped, so "" and "|" both
        // count as no filter.
        var filterParts = filter.Split('|', StringSplitOptions.RemoveEmptyEntries);
        if (filterParts.Length == 0)
        {
            Log.Warning($"Empty filter provided to file picker, adjusting to allow all files.");
            adaptedFilter = "All Files (*.*)|*.*";
        }
        else if (filterParts.Length == 1) // Only a filter was provided, need to generate a description
        {
            Log.Debug($"Filter without description provided to file picker, generating description.");
            var filterList = filterParts[0].Split(';', StringSplitOptions.RemoveEmptyEntries);

            if (filterList.Length > 1)
            {
                // Example: "*.jpg;*.png" becomes "JPG/PNG Files|*.jpg;*.png".
                var descriptions = filterList.Select(p => p.ToUpperInvariant().TrimStart('*').TrimStart('.'))
                                             .Where(e => !string.IsNullOrEmpty(e)).ToList();

                adaptedFilter = string.Join("/", descriptions) + " Files" + "|" + filterParts[0];
            }
            else // No additional extension is provided
            {
                // Example: "*.pdf" becomes "PDF Files|*.pdf".
                var extension = filterParts[0].ToUpperInvariant().TrimStart('*').TrimStart('.');
                adaptedFilter = (string.IsNullOrEmpty(extension) ? "All Files" : extension + " Files") + "|" + filterParts[0];
            }
        }
        else if (filterParts.Length % 2 != 0)
        {
            // An odd number of parts cannot be paired, e.g. "Text|*.txt|*.csv".
            Log.Warning($"Malformed filter provided to file picker, adjusting to allow all files.");
            adaptedFilter = "All Files (*.*)|*.*";
        }

        FilePickerRequested?.Invoke(this, new FilePickerRequestedEventArgs
        {
            Filter = adaptedFilter,
            AllowMultipleFiles = allowMultipleFiles,
            AllowAllFilesFilter = allowAllFilesFilter,
            Type = type,
        });

        // Blocks until the host reports the picked files, or until a disconnect releases it with
        // empty lists.
        return filePickerResultWaiter.Wait();
    }

    /// <summary>
    /// Called from CaldaTra java script interface to check if result is valid.
    /// </summary>
    public bool OnMessageBoxResultReceived(string result)
    {
        if (Enum.TryParse<AlertResult>(result, out var resultEnum))
        {
            alertResultWaiter.ResultReceived(resultEnum);
            return true;
        }
        else // Invalid result
        {
            // An unreadable answer still releases the waiting call, as Cancel, so a script never
            // waits on it forever.
            alertResultWaiter.ResultReceived(AlertResult.Cancel);
            return false;
        }
    }

    /// <summary>
    /// Called from the host with the result of a file picker.
    /// </summary>
    /// <param name="paths">Chosen file paths; empty when the picker was cancelled.</param>
    /// <param name="files">Files the host returned as data; empty for pickers reading real paths.</param>
    public void OnFilePickerResultReceived(IList<string> paths, IList<PickedFile> files = null)
    {
        // Null lists become empty ones, so callers can read Count without checks.
        filePickerResultWaiter.ResultReceived((paths ?? new List<string>(), files ?? new List<PickedFile>()));
    }

    /// <summary>
    /// Called from the host once the browser has reported whether the submission arrived.
    /// </summary>
    public void OnSubmissionResultReceived(bool succeeded)
    {
        submissionResultWaiter.ResultReceived(succeeded);
    }

    /// <summary>
    /// Shows a message box.
    /// </summary>
    public void ShowMessage(string message, string title, MessageType type)
    {
        MessageBoxRequested?.Invoke(this, new MessageBoxEventArgs()
        {
            ButtonLabels = new List<string> { "Ok" },
            Description = message,
            Title = title,
            Type = type.ToString()
        });
        // Blocks until the host answers, even with a single button.
        alertResultWaiter.Wait();
    }

    /// <summary>
    /// Generates content for xfa document.
    /// </summary>
    private ContentWithExtractedData GenerateContent(bool useExtractedData)
    {
        // Valid only for this pass. The finally block always sets it back to null, so a widget
        // drawn outside a pass is drawn anew each time (see ExtractShapesFromWidget).
        widgetAppearanceDrawings = new WidgetAppearanceDrawings();
        try
        {
            return GeneratePages(useExtractedData);
        }
        finally
        {
            // Recorded even when generation throws, so the counter always holds the draws of the
            // last pass.
            WidgetAppearanceDraws = widgetAppearanceDrawings.Draws;
            widgetAppearanceDrawings = null;
        }
    }

    private ContentWithExtractedData GeneratePages(bool useExtractedData) {
        var sw = new Stopwatch();
        sw.Start();

        //Record change count of the document - we can afterwards compare this change count and see if content
        //might have changed without constructing new content.
        contentChangeCount = docProxy.ChangeCount;

        ContentGenerations++;

        var content = new ContentWithExtractedData();

        // With useExtractedData the shapes and annotations the content handler already holds are
        // reused; otherwise they are extracted from the live document. Both hold one entry per
        // page, indexed like the loop below.
        content.ExtractedShapes = useExtractedData ? contentHandler.ExtractedShapes : ExtractShapes();
        content.ExtractedAnnotations = useExtractedData ? contentHandler.ExtractedAnnotations : ExtractAnnotations(content.ExtractedShapes);

        var context = new SpatialContext
        {
            PageHeight = 0,
            RootShape = null,
            Rectangle = null
        };


        for (int i = 0; i < GetNumPages(); i++)
        {
            var page = docProxy.Pages[i];

            // One context serves all pages; only the height is set per page, before that page's
            // shapes are built.
            context.PageHeight = (float)page.Height;

            content.Content.Pages.Add(new ContentPage
            {
                PageIndex = i,
                PageOrientation = Converters.ConvertOrientation(page.Orientation),
                Width = (int)GetPageDimensions(i).Width,
                Height = (int)GetPageDimensions(i).Height,
                Widgets = new ChangeCollections.GenericAdditions<BaseWidget>
                {
                    Added = GetWidgets(page)
                },
                Shapes = new ChangeCollections.GenericAdditions<BaseShape>
                {
                    Added = GetShapes(context, content.ExtractedShapes[i], this)
                },
                Annotations = new ChangeCollections.GenericAdditions<BaseAnnotation>
                {
                    Added = GetAnnotations(page, content.ExtractedAnnotations[i], this)
                }
            });
        }

        sw.Stop();
        Log.Information("Content calculation took {ElapsedMilliseconds} ms", sw.ElapsedMilliseconds);
        return content;
    }


    /// <summary>
    /// Gets xfa document content.
    /// </summary>
    public DocumentContent GetContent() => contentHandler.NativeContent;

    /// <Summary>
    /// Updates content and raises relevant changed state event if content is different.
    /// If there is a difference in widgets, it will consider annotations changed as well,
    /// as widget changes will propagate to the annotations.
    ///
    /// Popup annotations is not best suited for this, because for a document where popup annotation
    /// object has been created(using native api) and then removed, we will not be able to detect if popup annotation
    /// remains or not.
    /// </Summary>
    public void UpdateContentIfDifferent(IEnumerable<int> annotatedPages = null)
    {
        //Generate fresh content and check if it is different
        //Dont update extracted data, because it will be used to update content handler.
        var generated = GenerateContent(false);
        var widgetChanged = contentHandler.UpdateIfDifferent(generated, null);

        //clear the stored update records, which is no longer needed.
        changedWidgetNames.Clear();

        //propagate changes of widgets to annotations if something changed.
        if (widgetChanged)
        {
            Log.Information($"Document changed after widget update");
            // Each listed page gets its edit counter raised by one, e.g. {3: 1} becomes {3: 2}.
            // Without a list, no page is counted. Reset compares these counters with the original
            // state to find pages whose comments it must keep.
            foreach (var page in annotatedPages ?? [])
                annotationEdits = annotationEdits.SetItem(page, annotationEdits.GetValueOrDefault(page) + 1);
        }
        //raise event in case if some change happended in the document, altough
        //compare to the model content seems same.
        if (widgetChanged || AttachmentsChanged())
        {
            history.OnDocumentChanged();
            DocumentStateChanged?.Invoke(this, new DocumentUpdatedEventArgs(widgetChanged));
        }

    }

    /// <summary>
    /// Returns true if content might have changed since the last update to model content.
    /// </summary>
    private bool ContentMayHaveChanged()
    {
        if (docProxy.DocumentType == DocumentType.XFADocument)
        {
            // Comparing with the count recorded by the last generation spares a full regeneration
            // when the xfa document counted no change since then.
            return contentChangeCount != docProxy.ChangeCount;
        }
        else
        {
            return true; //So that content may/will be updated for e.g. AcroForms
        }
    }

    /// <summary>
    /// Gets the change that took place since the last widget update.
    /// </summary>
    /// <returns>object that describes the change.</returns>
    public ChangeCollections.DocumentDifference LastChange()
    {
        return contentHandler.Difference;
    }

    /// <summary>
    /// Embedded fonts in the open document, so the host can make them available to the browser
    /// as a stylesheet. The document is the only thing that knows the internal name every
    /// widget and shape refers to a font by.
    /// </summary>
    public IList<CaldaTra.Native.EmbeddedFontInfo> GetEmbeddedFonts()
        => _embeddedFontManager?.Enumerate() ?? Array.Empty<CaldaTra.Native.EmbeddedFontInfo>();

    /// <summary>The data of an embedded font as WOFF, or null when it is not known.</summary>
    public byte[]? GetEmbeddedFontBytes(string fontId) => _embeddedFontManager?.GetWoff(fontId);

    /// <summary>
    /// Makes a font embedded in the document selectable by a native widget or shape, and
    /// returns the name it is addressed by.
    /// </summary>
    internal string? RegisterEmbeddedFont(Font font, bool fromAppearance = false)
    {
        // Without a manager, i.e. before a document is opened or after Close, nothing is
        // registered and null is returned.
        if (font == null || _embeddedFontManager == null)
            return null;

        // Fonts an appearance stream carries are registered separately from the others.
        var info = fromAppearance
            ? _embeddedFontManager.RegisterAppearanceFont(font)
            : _embeddedFontManager.RegisterFont(font);
        return info?.Id;
    }

    /// <Summary>
    /// Closes a xfa document that is currently open
    /// </Summary>
    public void Close()
    {
        if (docProxy.HasDocument())
        {
            // Fonts, identities and edits belong to the closed document; a fresh content handler
            // drops its content.
            _embeddedFontManager = null;
            widgetIdentities.Clear();
            docProxy.Clear();

            contentHandler = new ContentHandler(annotationIDProvider, changeDetector);

            history = null;
            annotationEdits = ImmutableDictionary<int, int>.Empty;
            pageEdits = ImmutableList<PageEdit>.Empty;
            DocumentClosed?.Invoke(this, new DocumentClosedEventArgs());
        }
    }
    /// <summary>
    /// Gets number of pages in currently open xfa document.
    /// </summary>
    /// <returns>Number of pages in currently open xfa document.</returns>
    public int GetNumPages()
    {
        if (!docProxy.HasDocument())
        {
            return 0;
        }
        return docProxy.Pages.Count;
    }

    /// <summary>
    /// Finds all occurrences of text on a page. The native xfa document owns the text, so the hits come from here rather than from the host.
    /// </summary>
    public IList<TextSearchHit> FindOnPage(int pageIndex, string text, bool matchWholeWord, bool matchCase)
    {
        var hits = new List<TextSearchHit>();
        if (!docProxy.HasDocument() || string.IsNullOrEmpty(text))
            return hits;

        // Guard against an index past the page count; the native find has no defined behaviour for it.
        if (pageIndex < 0 || pageIndex >= docProxy.Pages.Count)
        {
            Log.Warning("FindOnPage requested for out-of-range page {PageIndex} (document has {PageCount} pages)", pageIndex, docProxy.Pages.Count);
            return hits;
        }

        var page = docProxy.Pages[pageIndex];
        var criteria = new TextFindCriteria(text, matchWholeWord, matchCase)
        {
            PreviewContextLength = SearchPreviewBuilder.ContextLength,
        };

        foreach (var match in page.Find(criteria))
        {
            var (previewBefore, previewMatch, previewAfter) = SearchPreviewBuilder.Build(match);
            hits.Add(new TextSearchHit
            {
                PageIndex = match.Page.Index,
                PageLabel = match.Page.Label,
                PreviewBefore = previewBefore,
                PreviewMatch = previewMatch,
                PreviewAfter = previewAfter,
                Target = SearchTargetBuilder.Build(match, page.Height),
            });
        }
        return hits;
    }

    /// <summary>
    /// Gets number of fields available in currently open xfa document.
    /// </summary>
    /// <returns>Number of fields available in currently open xfa document.</returns>
    public int GetNumFields()
    {
        return docProxy.Fields.Count;
    }

    /// <summary>
    /// Gets last known flename of document.
    /// </summary>
    /// <returns>Last known filename of document.</returns>
    public string GetFileName()
    {
        return fileName;
    }

    /// <summary>
    /// Returns the document written for printing.
    /// </summary>
    /// <param name="includeAnnotations">
    /// Whether comments and annotations are printed.
    /// </param>
    public virtual byte[] GetFlattenedDocumentForPrintData(bool includeAnnotations = true)
    {
        using (var stream = docProxy.WriteForPrint(includeAnnotations))
        {
            return stream.ToArray();
        }
    }

    /// <summary>
    /// Returns the document written for printing with annotations and xfa widgets flattened.
    /// </summary>
    public virtual byte[] GetFlattenedDocumentData()
    {
        using (var stream = docProxy.WriteForPrint(PrintCopyAnnotations.Flatten, flattenWidgetsForXfa: true))
        {
            return stream.ToArray();
        }
    }

    /// <summary>
    /// Returns the document written for printing with annotations and widgets kept.
    /// </summary>
    public virtual byte[] GetPrintCopyData()
    {
        using (var stream = docProxy.WriteForPrint(PrintCopyAnnotations.Keep, flattenWidgetsForXfa: false))
        {
            return stream.ToArray();
        }
    }
    /// <summary>
    /// Gets page dimensions in points.
    /// </summary>
    /// <param name="pageIndex">Page index.</param>
    /// <returns>Dimensions of page in points.</returns>
    public Dimensions GetPageDimensions(int pageIndex)
    {
        if (!docProxy.HasDocument())
        {
            return new Dimensions
            {
                Width = 0,
                Height = 0
            };
        }

        var page = docProxy.Pages[pageIndex];
        return new Dimensions
        {
            Width = (float)page.Width,
            Height = (float)page.Height
        };
    }

    private void OnHistoryChanged(object o, DocumentHistoryChangedEventArgs<ContentWithBinary> args)
    {
        // Plain updates already match the live document. Only undo, redo and reset bring in a
        // stored state that has to be loaded.
        if (args.Action != DocumentHistoryAction.Update)
        {
            docProxy.LoadBinary(args.State.DataSpecific.BinaryState, forceReload: true);
            annotationEdits = args.State.DataSpecific.AnnotationEdits;
            pageEdits = args.State.DataSpecific.PageEdits;

            //Everything the document had before this state is gone; give the widgets back
            //the identities the state recorded for them.
            widgetIdentities.RestoreKeys(args.State.DataSpecific.Content);

            // Shapes and annotations are extracted anew because the old extracted data refers to
            // objects of the document the reload replaced. The widget content itself comes from
            // the stored state.
            var extractedShapes = ExtractShapes();
            var extractedAnnotations = ExtractAnnotations(extractedShapes);
            var newContent = new ContentWithExtractedData
            {
                Content = args.State.DataSpecific.Content,
                ExtractedShapes = extractedShapes,
                ExtractedAnnotations = extractedAnnotations
            };

            // Pass a detector so the extracted shapes are updated too.
            contentHandler.UpdateIfDifferent(newContent, defaultChangeDetector);
            DocumentStateChanged?.Invoke(this, new DocumentUpdatedEventArgs(true));
        }
    }

    /// <summary>
    /// Change detector used when forcing a content refresh on undo/redo and reset.
    /// </summary>
    private ChangeDetector defaultChangeDetector = new ChangeDetector(null, null, null);

    /// <summary>
    /// Attempts to open a xfa document.
    /// </summary>
    /// <param name="data">Data that represents a xfa document.</param>
    /// <param name="fileName">File name of the document.</param>
    /// <param name="openOptions">Options for opening, e.g. wether to warn user for non xfa documents.</param>
    /// <returns>True, if xfa document has been opened. False, if file data could not be loaded.</returns>
    public bool Open(byte[] data, string fileName = "", OpenOptions openOptions = null)
    {
        // Set before anything else, so IsOpen reports false for the whole opening, including a
        // close triggered from inside LoadBinary.
        openInProgress = true;
        // Without options, the default warns about documents of unknown type.
        this.openOptions = openOptions ?? defaultOpenOptions;
        try
        {
            this.fileName = fileName;
            // Identities of the previous document must not carry over to the new one.
            widgetIdentities.Clear();
            bool result = docProxy.LoadBinary(data); //This can internally call a document close and hence calls a document close handler

            if (result)
            {
                _embeddedFontManager = new CaldaTra.Native.Pdfkit.EmbeddedFontManager(docProxy.UnderlyingDocument);
                // Content is generated before the history exists, so the original state holds it.
                contentHandler.UpdateIfDifferent(GenerateContent(false), null);
                annotationEdits = ImmutableDictionary<int, int>.Empty;
                pageEdits = ImmutableList<PageEdit>.Empty;

                var content = new ContentWithBinary
                {
                    BinaryState = data,
                    Content = contentHandler.NativeContent,
                    AnnotationEdits = annotationEdits,
                    PageEdits = pageEdits,
                    Attachments = ReadAttachments(),
                };
                // The history starts from the bytes as given, which Reset later reloads as the
                // original.
                history = new DocumentHistory<ContentWithBinary>(this, content);
                history.DocumentHistoryChanged += OnHistoryChanged;
                DocumentOpened?.Invoke(this, new DocumentOpenedEventArgs());
            }

            return result;
        }
        catch (Exception e)
        {
            // On failure nothing half loaded stays behind.
            docProxy.Clear();
            Log.Error(e, "Error opening document");
            DocumentFailedToOpen?.Invoke(this, new DocumentFailedToOpenEventArgs());
        }
        finally
        {
            openInProgress = false;
        }
        return false;
    }

    /// <summary>
    /// Returns whether there is an xfa document open.
    /// </summary>
    public bool IsOpen()
    {
        return docProxy.HasDocument() && !openInProgress;
    }

    /// <summary>
    /// Gets the type of the document currently loaded in the native backend,
    /// or an empty string when no document is loaded.
    /// </summary>
    public string GetDocumentType()
    {
        if (!docProxy.HasDocument())
        {
            return "";
        }
        return docProxy.DocumentType.ToString();
    }

    /// <Summary>
    /// Resets xfa document to the last loaded state.
    /// </Summary>
    public void Reset()
    {
        var original = history.OriginalState.DataSpecific;
        // Pages whose annotation edit counter differs from the one in the original state, with a
        // missing entry counting as 0. Example: current {2: 3} and original {2: 1, 4: 1} give
        // pages 2 (3 against 1) and 4 (0 against 1).
        var edited = annotationEdits.Keys.Union(original.AnnotationEdits.Keys)
                                    .Where(page => annotationEdits.GetValueOrDefault(page) !=
                                                   original.AnnotationEdits.GetValueOrDefault(page))
                                    .ToHashSet();

        // With no such page the plain history reset is enough. The reload below exists only to
        // carry the current comments of edited pages over onto the original.
        if (edited.Count == 0)
        {
            history.Reset();
            return;
        }

        // Must be read before the reload, which replaces the underlying document. KeepMarkups
        // takes the comments from this older instance.
        var current = docProxy.UnderlyingDocument; //Kept to take the markups from after the reload
        byte[] beforeReset = null;

        bool contentChanged;
        ContentWithBinary result;
        try
        {
            // Taken first, so that a failure anywhere below can load the live state back. If this
            // call itself throws, the copy stays null and nothing is restored.
            beforeReset = docProxy.GetBinary();

            //Reload the original state...
            docProxy.LoadBinary(original.BinaryState, forceReload: true);
            KeepMarkups(current, edited); //...and puts kept markups back from the live document
            AfterResetLoadForTesting?.Invoke();

            //Redo the page edits that do not belong to the state being returned to.
            RedoPageEdits(original.PageEdits);

            // Generated only after the markups and page edits are in place, so the content and the
            // state handed to the history describe the finished document.
            contentChanged = UpdateContentAfterReload();
            result = GetData();
        }
        catch (Exception exception)
        {
            Log.Error(exception, "Could not reset the form; the document is left as it was");
            if (beforeReset != null)
            {
                docProxy.LoadBinary(beforeReset, forceReload: true);
                UpdateContentAfterReload();
            }
            this.ShowMessage("The form could not be reset.", "Reset Error", MessageType.Error);
            return;
        }

        // The history moves only after every step above succeeded. On failure it still points at
        // the state that was loaded back.
        history.ResetTo(result);
        DocumentStateChanged?.Invoke(this, new DocumentUpdatedEventArgs(contentChanged));
    }

    /// <summary>
    /// Brings the native model back in line with the reloaded document.
    /// </summary>
    /// <returns>True when the content changed; otherwise the extracted shapes and
    /// annotations are still replaced by those of the reloaded document.</returns>
    private bool UpdateContentAfterReload()
    {
        var index = GenerateContent(false);
        var changed = contentHandler.UpdateIfDifferent(index, defaultChangeDetector);

        //With no change to announce, shapes and annotations must still belong to the
        //reloaded document.
        if (!changed)
        {
            contentHandler.ExtractedShapes = index.ExtractedShapes;
            contentHandler.ExtractedAnnotations = index.ExtractedAnnotations;
        }
        return changed;
    }

    /// <summary>
    /// Gets data of the current state of xfa document.
    /// </summary>
    /// <param name="flatten">Determines wether the document should be flattened on exporting the document.</param>
    /// <returns>Array of bytes that contain the underlying pdf document data.</returns>
    public byte[] Fetch(bool flatten)
    {
        if (!docProxy.HasDocument())
        {
            return null;
        }
        if (!flatten)
        {
            // The stored bytes of the current history state, not a fresh write of the live
            // document.
            return history.CurrentState.DataSpecific.BinaryState;
        }
        else
        {
            return Flatten();
        }
    }

    /// <summary>
    /// Calls Flatten function on pdf document
    /// </summary>
    /// <returns>Null if fails </returns>
    private byte[] Flatten()
    {
        if (docProxy.HasDocument())
        {
            MemoryStream ms = null;
            // The stored bytes of the current history state. They are loaded back after writing,
            // so the live document does not stay flattened.
            byte[] originalPdf = history.CurrentState.DataSpecific.BinaryState;
            if (docProxy.DocumentType == DocumentType.XFADocument)
            {
                //Write the xfa document with all widgets flattened.
                var writeOptions = new WriteOptions();
                writeOptions.KeepOpen = false;
                writeOptions.Xfa.XfaWriteOptions = new XfaWriteOptions
                {
                    DocumentMode = TallComponents.PDF.XfaDocumentMode.FlattenedStaticXfa
                };
                ms = docProxy.Write(writeOptions);
            }
            else
            {
                // This changes the live document; the reload below undoes it.
                docProxy.Flatten();
                ms = docProxy.Write(false);
            }
            docProxy.LoadBinary(originalPdf, forceReload: true);
            return ms.ToArray();
        }
        return null;
    }

    public INativeXfaHistory GetHistory()
    {
        return history;
    }

    public void RequestPages(int firstPage, int numPages)
    {
        DocumentPagesRequested?.Invoke(this, new DocumentPagesRequestedEventArgs(firstPage, numPages));
    }

    private void XfaSubmitCallback(FieldCollection fields, XfaSubmitEventArgs args)
    {
        // An unknown format or text encoding throws here, before anything is sent.
        var submitParams = new DocumentSubmission.SubmitParams
        {
            Target = args.Target,
            Format = args.Format switch
            {
                XfaSubmitFormat.FormData_XML => SubmissionFormat.Xml,
                XfaSubmitFormat.FormData_PDF => SubmissionFormat.Pdf,
                XfaSubmitFormat.FormData_URLEncoded => SubmissionFormat.UrlEncodedHtml,
                XfaSubmitFormat.XFD => SubmissionFormat.XFD,
                XfaSubmitFormat.XDP => SubmissionFormat.Xdp,
                XfaSubmitFormat.Html => SubmissionFormat.FormDataDCNPHTML,
                _ => throw new ArgumentOutOfRangeException()
            },
            TextEncoding = args.TextEncoding switch
            {
                XfaTextEncoding.Utf8 => DocumentSubmission.TextEncoding.Utf8,
                XfaTextEncoding.Utf16 => DocumentSubmission.TextEncoding.Utf16,
                _ => throw new ArgumentOutOfRangeException()
            },
            XdpContent = args.XdpContent,
        };
        SubmitDocument(submitParams);
    }

    /// <summary>
    /// Submits a xfa document.
    /// </summary>
    /// <param name="submitParams">Submit parameters.</param>
    public bool SubmitDocument(DocumentSubmission.SubmitParams submitParams)
    {
        try
        {
            var result = documentSubmission.ExtractSubmitData(submitParams);
            // A result that arrived with a submission nothing waited on must not be what the
            // next one reports.
            submissionResultWaiter.Discard();
            DocumentSubmitted?.Invoke(this, new SubmissionEventArgs { SubmitResult = result });
        }
        catch (Exception e)
        {
            this.ShowMessage(e.Message, "Submission Error", MessageType.Error);
            return false;
        }

        // A browser cannot be told from what it sent that a submission succeeded, so a host
        // that can find out says so. Without one, sending the data is the best available answer.
        if (!openOptions.HostReportsSubmissionResults)
            return true;

        // Waits up to 30 minutes; a timeout counts as not sent.
        if (!submissionResultWaiter.TryWait(SubmissionResultTimeout, out var succeeded))
        {
            Log.Warning("No submission result from the host within {Timeout}; the {Format} submission counts as not sent",
                SubmissionResultTimeout, submitParams.Format);
            return false;
        }

        if (!succeeded)
            Log.Information("The host did not send the {Format} submission", submitParams.Format);
        return succeeded;
    }


    /// <summary>
    /// Returns the current state of the xfa native backend to the host.
    /// </summary>
    /// <returns>The current state of the xfa native backend.</returns>
    public ContentWithBinary GetData()
    {
        return new ContentWithBinary
        {
            BinaryState = docProxy.GetBinary(),
            Content = contentHandler.NativeContent,
            AnnotationEdits = annotationEdits,
            PageEdits = pageEdits,
            Attachments = ReadAttachments(),
        };
    }

    /// <Summary>
    /// Handles navigation request in document and relays it up to host to execute.
    /// </Summary>
    public bool RequestNavigation(NavigationType navigationType, string destination, int? widgetIndex = null, int? pageNumber = null)
    {
        var targetPageIndex = -1;
        string radioButtonValue = null;

        if (navigationType == NavigationType.GotoPage)
        {
            // Refuse a target that does not resolve to a page of the document.
            var numPages = GetNumPages();
            // A missing page number is refused as well.
            if (pageNumber is not int requestedPage || requestedPage >= numPages)
            {
                Log.Warning("Ignoring xfa.host.currentPage {PageIndex}; the document has {PageCount} pages", pageNumber, numPages);
                return false;
            }
            targetPageIndex = requestedPage;
        }
        else if (navigationType == NavigationType.SetFocus)
        {
            //Access page collection to ensure that all widgets are created.
            var _ = docProxy.Pages;
            var fields = docProxy.Fields;

            if (!widgetIndex.HasValue)
            {
                Log.Warning("Widget index is null for SetFocus navigation, defaulting to 0. Target: {Target}", destination);
            }

            int widgetIndexValue = widgetIndex ?? 0;

            // Fails when the field is unknown or has too few widgets for the index, e.g. index 2
            // needs at least three widgets.
            if (fields.Contains(destination) && fields[destination].Widgets.Count > widgetIndexValue)
            {
                Annotation widgetAnnot = fields[destination].Widgets[widgetIndexValue];
                targetPageIndex = widgetAnnot.Page.Index; // Update target page to which host should navigate to

                if (widgetAnnot is TallComponents.PDF.Annotations.Widgets.RadioButtonWidget radio)
                {
                    //Add value so that host can set the radio button value.
                    radioButtonValue = radio.Option.ExportName;
                }
            }
            else return false;
        }

        NavigationRequested?.Invoke(this, new DocumentNavigationEventArgs
        {
            NavigationParameters = new NavigationParameters
            {
                NavigationType = navigationType,
                Destination = destination,
                RadioButtonValue = radioButtonValue,
                PageNumber = targetPageIndex,
            }
        });
        return true;
    }

    /// <summary>
    /// Handles message box request in document and raises MessageBoxRequested to
    /// relay it up to host and its result back to the JavaScript environment.
    /// </summary>
    public AlertResult RequestMessageBox(string type, string title, string description, IList<string> buttonLabels)
    {
        MessageBoxRequested?.Invoke(this, new MessageBoxEventArgs()
        {
            ButtonLabels = buttonLabels,
            Description = description,
            Title = title,
            Type = type
        });

        return alertResultWaiter.Wait();
    }

    /// <summary>
    /// Prints a xfa document.
    /// </summary>
    public void RequestPrint(PrintParameters printParameters)
    {
        PrintRequested?.Invoke(this, printParameters);
    }

    public void ExecuteMenuItem(MenuItem menuItem)
    {
        ExecuteMenuItemRequested?.Invoke(this, new ExecuteMenuItemEventArgs()
        {
            MenuItem = menuItem
        });
    }

    /// <summary>
    /// Handles an exec from an xfa.host.execDialog call in a JavaScript form event.
    /// Relays the dialog description to the host for execution.
    /// </summary>
    public void RequestExecDialog(DialogDescription description)
    {
        ExecDialogRequested?.Invoke(this, new ExecDialogEventArgs() { Description = description });
    }

    /// <summary>
    /// Relays the runtime highlight switch to the host.
    /// </summary>
    /// <param name="enabled">Whether field highlighting is on.</param>
    /// <param name="color">The highlight color.</param>
    public void NotifyRuntimeHighlightChanged(bool enabled, string color)
    {
        RuntimeHighlightChanged?.Invoke(this, new RuntimeHighlightChangedEventArgs { Enabled = enabled, Color = color });
    }

    /// <summary>
    /// Relays a form's request to open, close or show the attachments panel to the host.
    /// </summary>
    public void RequestShowAttachments(AttachmentsPanelAction action, bool openAddDialog)
    {
        Log.Information("Form asked to {Action} the attachments panel, add dialog: {OpenAddDialog}", action, openAddDialog);
        ShowAttachmentsRequested?.Invoke(this, new ShowAttachmentsEventArgs { Action = action, OpenAddDialog = openAddDialog });
    }

    /// <summary>
    /// Whether browser pickers should keep the data they read instead of choosing local
    /// paths.
    /// </summary>
    public bool SendFilesAsData => openOptions?.SendFilesAsData ?? false;

    /// <summary>
    /// Registers the supplied shape creator to support a particular shape.
    /// </summary>
    private void RegisterCreator<ImplementationType, NativeType, CreatorType>()
        where ImplementationType : TallComponents.PDF.Annotations.Annotation
        where NativeType : BaseAnnotation
        where CreatorType : AnnotationCreator<ImplementationType, NativeType>, new()
    {
        // The same creator is registered under the document's annotation type and the host model
        // type, so lookups work from either side.
        var creator = new CreatorType { IDProvider = annotationIDProvider };
        annotationCreators[typeof(ImplementationType)] = creator;
        annotationCreators[typeof(NativeType)] = creator;
    }

    /// <summary>
    /// Initialize annotations.
    /// </summary>
    private void InitializeAnnotations()
    {
        annotationCreators = new Dictionary<Type, AnnotationCreator>();

        //Registers supported annotations.
        RegisterCreator<Popup, PopupAnnotation, PopupAnnotationCreator>();
        RegisterCreator<Note, TextAnnotation, TextAnnotationCreator>();
        RegisterCreator<FileAttachment, FileAttachmentAnnotation, FileAttachmentAnnotationCreator>();
        RegisterCreator<Line, LineAnnotation, LineAnnotationCreator>();
        RegisterCreator<Polyline, PolylineAnnotation, PolylineAnnotationCreator>();
        RegisterCreator<Polygon, PolygonAnnotation, PolygonAnnotationCreator>();
        RegisterCreator<Square, SquareAnnotation, SquareAnnotationCreator>();
        RegisterCreator<Circle, CircleAnnotation, CircleAnnotationCreator>();
        RegisterCreator<TextMarkup, TextMarkupAnnotation, TextMarkupAnnotationCreator>();
        RegisterCreator<FreeText, FreeTextAnnotation, FreeTextAnnotationCreator>();
        RegisterCreator<Stamp, StampAnnotation, StampAnnotationCreator>();
        RegisterCreator<TallComponents.PDF.Annotations.Markups.UnknownMarkup, UnknownMarkup, UnknownMarkupCreator>();
        RegisterCreator<Ink, InkAnnotation, InkAnnotationCreator>();
        RegisterCreator<TallComponents.PDF.Annotations.CustomAnnotations.CustomAnnotation, CustomAnnotation, CustomAnnotationCreator>();
        RegisterCreator<Link, LinkAnnotation, LinkAnnotationCreator>();

        markupAnnotationSource = new MarkupAnnotationSource(this);
        linkAnnotationSource = new LinkAnnotationSource(this);
        customAnnotationSource = new CustomAnnotationSource(this);
    }

    /// <summary>
    /// Gets collection of annotations on a page.
    /// </summary>
    /// <param name="pageIndex"> The page number from which the annotations data is to be extracted. </param>
    /// <returns></returns>
    public IList<BaseAnnotation> GetAnnotations(int pageIndex)
    {
        return GetAnnotations(pageIndex, contentHandler.ExtractedAnnotations[pageIndex]);
    }

    private IList<IDictionary<int, ExtractedAnnotationData>> ExtractAnnotations(IList<IList<ExtractedShapeData>> extractedShapes)
    {
        var documentAnnotations = new List<IDictionary<int, ExtractedAnnotationData>>();
        for (int i = 0; i < GetNumPages(); ++i)
        {
            documentAnnotations.Add(ExtractAnnotations(docProxy.Pages[i], extractedShapes[i]));
        }
        return documentAnnotations;
    }

    private IDictionary<int, ExtractedAnnotationData> ExtractAnnotations(Page page, IList<ExtractedShapeData> extractedShapes)
    {
        var extractedAnnotations = new Dictionary<int, ExtractedAnnotationData>();

        //Replies with the same text, author, target and creation date as one already extracted are skipped.
        var extractedReplyKeys = new HashSet<string>();

        // Collects the annotations of one source, then follows the annotations they reference
        // under the same source until no new ones appear. An ID already collected is skipped,
        // which also ends the walk on cycles.
        void extractAnnotations(AnnotationSource annotationSource, IEnumerable<Annotation> annotations = null)
        {
            var searchAnnotations = new List<Annotation>();

            if (annotations == null)
            {
                annotations = annotationSource.GetAnnotations(page.Index);
            }

            foreach (var annotation in annotations)
            {
                if (annotation == null)
                    continue;

                //Use the provider's id, so the key matches the id the annotation was sent with.
                var hash = annotationIDProvider.GetID(annotation);

                // The first source to claim an ID keeps it, so the call order below decides which
                // source is recorded for an annotation seen twice.
                if (extractedAnnotations.ContainsKey(hash))
                    continue;

                if (annotation is Markup m && m.InReplyTo is not null)
                {
                    // Replies count as duplicates by text, author, target ID and creation ticks.
                    // The \0 separators keep the parts from running together, e.g. "ab" + "c"
                    // against "a" + "bc".
                    var replyKey = $"{m.Contents}\0{m.Author}\0{annotationIDProvider.GetID(m.InReplyTo)}\0{m.CreationDate.Ticks}";
                    if (!extractedReplyKeys.Add(replyKey))
                        continue;
                }

                // Only types with a registered creator are kept and followed. The lookup is by
                // exact runtime type, so a subclass of a registered type is not found.
                if (annotationCreators.TryGetValue(annotation.GetType(), out var annotationCreator))
                {
                    extractedAnnotations[hash] = new ExtractedAnnotationData { Annotation = annotation, AnnotationSource = annotationSource };
                    var references = annotationCreator.ExtractReferences(annotation);
                    searchAnnotations.AddRange(references);
                }
            }
            if (searchAnnotations.Count > 0)
            {
                extractAnnotations(annotationSource, searchAnnotations);
            }
        }

        //Markup or custome annotations can create dependencies on other annotations - e.g. popups, so exctract from them as well
        extractAnnotations(markupAnnotationSource);
        extractAnnotations(linkAnnotationSource);
        extractAnnotations(customAnnotationSource);

        //Shapes can create annotations - those annotations can create dependencies on other annotations like other shapes

        extractAnnotations(new ShapeAnnotationSource(this, extractedShapes));

        return extractedAnnotations;
    }

    /// <summary>
    /// Gets a collection of annotations on a page.
    /// </summary>
    /// <param name="pageIndex">The page number on which the annotation exist.</param>
    /// <param name="tcAnnotations">Extracted annotation data.</param>
    /// <returns>A collection of annotations on a page.</returns>
    private IList<BaseAnnotation> GetAnnotations(int pageIndex, IDictionary<int, ExtractedAnnotationData> tcAnnotations)
    {
        if (!docProxy.HasDocument() || docProxy.Pages.Count <= pageIndex)
        {
            throw new ArgumentOutOfRangeException();
        }
        return GetAnnotations(docProxy.Pages[pageIndex], tcAnnotations, this);
    }

    /// <summary>
    /// Gets a collection of annotations on a page.
    /// </summary>
    /// <param name="page">The page on which the annotation exist.</param>
    /// <param name="tcAnnotations">Extracted annotation data.</param>
    /// <returns>A collection of annotations on a page.</returns>
    private static IList<BaseAnnotation> GetAnnotations(Page page, IDictionary<int, ExtractedAnnotationData> tcAnnotations, XfaDocument document)
    {
        var annotations = new List<BaseAnnotation>();
        foreach (var annotation in tcAnnotations.Values)
        {
            // Annotations whose creator returns null are left out.
            if (document.annotationCreators.TryGetValue(annotation.Annotation.GetType(), out var annotationCreator))
            {
                var createAnnotation = annotationCreator.Create(page, annotation.Annotation, document);
                if (createAnnotation != null)
                {
                    annotations.Add(createAnnotation);
                }
            }
        }
        return annotations;
    }

    public void DeleteAnnotation(int pageIndex, string id)
    {
        bool result = int.TryParse(id, out int intId);

        if (!result)
        {
            Log.Error($"Cannot delete annotation - ID cannot be parsed [{id}]");
            return;
        }

        var annotations = contentHandler.ExtractedAnnotations[pageIndex];
        if (annotations.TryGetValue(intId, out var annot))
        {
            annot.AnnotationSource.DeleteAnnotation(pageIndex, annot.Annotation);
            // The page counts as edited, so a reset keeps its comments as they are now.
            UpdateContentIfDifferent(new[] { pageIndex });
        }
        else
        {
            Log.Error($"Cannot delete annotation - ID not found [{id}]");
        }
    }

    private bool FindAnnotationData(int pageIndex, string id, out ExtractedAnnotationData annotationData)
    {
        bool result = int.TryParse(id, out int intId);

        if (!result)
        {
            Log.Error($"Cannot find annotation - ID cannot be parsed [{id}]");
            annotationData = default;
            return false;
        }

        if (pageIndex >= contentHandler.ExtractedAnnotations.Count)
        {
            Log.Error($"Cannot find annotation - page index out of range [{pageIndex}]");
            annotationData = default;
            return false;
        }
        var annotations = contentHandler.ExtractedAnnotations[pageIndex];
        bool found = annotations.TryGetValue(intId, out annotationData);
        if (!found)
        {
            Log.Error($"Cannot find annotation - ID cannot be found [{id}]");
            annotationData = default;
        }

        return found;
    }

    public void FlattenAnnotation(int pageIndex, string id)
    {
        if (FindAnnotationData(pageIndex, id, out var annotationData)
            && annotationData.Annotation is Markup markup
            && CanFlatten(markup))
        {
            FlattenMarkup(pageIndex, markup);
            UpdateContentIfDifferent(new[] { pageIndex });
        }
        else if (annotationData.Annotation is not null)
            Log.Error($"Cannot flatten annotation [{id}] of type {annotationData.Annotation.GetType().Name}");
    }

    /// <summary>
    /// Bakes all comments that can be flattened into the page contents and removes them
    /// from the live document.
    /// </summary>
    public void FlattenAllAnnotations()
    {
        var edited = new List<int>();
        foreach (var page in docProxy.Pages)
        {
            // Copied to a list because flattening removes markups from the collection being read.
            var markups = page.Markups.Where(CanFlatten).ToList();
            foreach (var markup in markups)
            {
                FlattenMarkup(page.Index, markup);
            }
            // Only pages where something was flattened have their edit counter raised.
            if (markups.Count > 0)
                edited.Add(page.Index);
        }
        UpdateContentIfDifferent(edited);
    }

    /// <summary>
    /// Puts the top-level comments of the given pages of a source document onto the same pages
    /// of the reloaded document, replacing the comments there.
    /// </summary>
    private void KeepMarkups(Document source, IEnumerable<int> pageIndexes)
    {
        var pages = docProxy.Pages;
        // Pages beyond the source document are skipped.
        foreach (var index in pageIndexes.Where(index => index < source.Pages.Count))
        {
            var markups = source.Pages[index].Markups.Where(m => m.InReplyTo == null).ToList();
            if (index >= pages.Count)
            {
                if (markups.Count > 0)
                    Log.Warning("Page {PageIndex} is gone after the reset, so its {Count} annotations are too", index, markups.Count);
                continue;
            }

            var collection = pages[index].Markups;
            // The reloaded page's comments are replaced, not merged, by the source's top-level
            // ones.
            collection.Clear();
            foreach (var markup in markups)
            {
                collection.Add(markup);
            }
        }
    }

    /// <summary>
    /// Makes again, on the reloaded document, the edits to pages that were made after the
    /// given ones.
    /// </summary>
    private void RedoPageEdits(ImmutableList<PageEdit> madeBefore)
    {
        // Edits are matched by reference, so only those missing from the original state's list are
        // replayed, in the order they were made. Except also skips an instance listed twice.
        foreach (var edit in pageEdits.Except<PageEdit>(madeBefore, ReferenceEqualityComparer.Instance))
        {
            if (edit.PageIndex < docProxy.Pages.Count)
            {
                edit.ApplyTo(docProxy.Pages[edit.PageIndex]);
            }
            else
            {
                Log.Warning("Page {PageIndex} is gone after the reset, so is the {Edit} made on it", edit.PageIndex, edit.GetType().Name);
            }
        }
    }

    /// <summary>
    /// A comment that is no reply and not invisible.
    /// </summary>
    private static bool CanFlatten(Markup markup) => markup.InReplyTo == null && !markup.Invisible;

    /// <summary>
    /// Bakes one comment's appearance into the page contents, then removes the comment. The
    /// appearance is fitted over the comment's own rectangle.
    /// </summary>
    private void FlattenMarkup(int pageIndex, Markup markup)
    {
        var page = docProxy.Pages[pageIndex];
        ShapeCollection appearance = null;
        try
        {
            appearance = markup.CreateShapes()?.Clone() as ShapeCollection;
        }
        catch (Exception ex)
        {
            // A comment without an appearance is still removed.
            Log.Warning(ex, "Could not create the appearance of {AnnotationType} for flattening; it is removed without content", markup.GetType().Name);
        }

        if (appearance != null)
        {
            // Fits the appearance onto the comment's rectangle and moves it to the comment's lower
            // left corner. Example: a 100 x 50 comment with a 200 x 100 appearance gives sx = sy =
            // 0.5. An appearance with no width or height is not scaled on that axis.
            var sx = appearance.Width > 0 ? markup.Width / appearance.Width : 1;
            var sy = appearance.Height > 0 ? markup.Height / appearance.Height : 1;

            var flattened = new ShapeCollection(markup.Width, markup.Height)
            {
                Transform = new MatrixTransform(sx, 0, 0, sy, markup.Left, markup.Bottom),
                Clip = false
            };
            flattened.Add(appearance);

            //A clone is recorded as page edit, so the edit can be replayed on a reloaded document.
            pageEdits = pageEdits.Add(new FlattenedMarkup(pageIndex, (ShapeCollection)flattened.Clone()));
            // The underlay is read back by ExtractShapesStatic as shapes with the "underlay_"
            // prefix.
            page.Underlay.Add(flattened);
        }

        // Runs whether or not an appearance was made.
        RemoveMarkupWithDependents(page, markup);
    }

    /// <summary>
    /// Removes a comment together with the comments that reply to it - left behind, a reply
    /// points at a markup that is gone.
    /// </summary>
    private static void RemoveMarkupWithDependents(Page page, Markup markup)
    {
        // Replies are found by hash code and removed first, recursively, so replies to replies go
        // too. The list is copied before the page collection changes.
        foreach (var reply in page.Markups.Where(m => Equals(m.InReplyTo?.GetHashCode(), markup.GetHashCode())).ToList())
        {
            RemoveMarkupWithDependents(page, reply);
        }

        page.Markups.Remove(markup);
    }

    /// <summary>
    /// Gets the annotation creator registered for an annotation type.
    /// </summary>
    /// <returns>The creator registered for the annotation type, or null.</returns>
    public CreatorType GetCreator<AnnotationType, CreatorType>()
        where CreatorType : AnnotationCreator
    {
        if (!annotationCreators.TryGetValue(typeof(AnnotationType), out var creator))
        {
            Log.Error("Could not find annotation creator.");
            return default;
        }

        // Also null when the registered creator is of another type.
        return creator as CreatorType;
    }

    public void OpenFileAttachmentAnnotation(int pageIndex, string id, FileLaunchType launchType, bool serialize)
    {
        if (FindAnnotationData(pageIndex, id, out var annotationData))
        {
            var page = docProxy.Pages[pageIndex];
            var fileAttachmentAnnotationCreator = GetCreator<FileAttachmentAnnotation, FileAttachmentAnnotationCreator>();
            if (fileAttachmentAnnotationCreator == null)
            {
                Log.Error("Cannot cast to FileAttachmentAnnotationCreator.");
                return;
            }
            var fileAttachmentAnnotation = annotationData.Annotation as TallComponents.PDF.Annotations.Markups.FileAttachment;
            if (fileAttachmentAnnotation == null)
            {
                Log.Error("Cannot cast to FileAttachmentAnnotation.");
                return;
            }
            fileAttachmentAnnotationCreator.OpenAttachment(fileAttachmentAnnotation, this, launchType, serialize);
        }
    }

    public void UpdateAnnotation(int pageIndex, BaseAnnotation annotation)
    {
        if (FindAnnotationData(pageIndex, annotation.UID, out var annotationData))
        {
            var page = docProxy.Pages[pageIndex];
            // Looked up by the host model type, which RegisterCreator registered alongside the
            // document type.
            if (!annotationCreators.TryGetValue(annotation.GetType(), out var annotationCreator))
            {
                Log.Error("Could not find annotation creator to update an annotation.");
                return;
            }
            annotationCreator.UpdateImplementation(page, annotation, annotationData.Annotation);
            UpdateContentIfDifferent(new[] { pageIndex });
        }
    }

    private bool PageExists<Value>(IEnumerable<Value> elementsPerPage, DocumentAppearanceSource appearanceSource)
        {
        // The index must be below the page count.
        var pageExists = elementsPerPage.Count() > appearanceSource.PageIndex;
        if (!pageExists)
            {
            Log.Error($"Page doesn't exists in annotation source. File path: [{appearanceSource?.SourcePdf ?? "{dynamic}"}]" + $" Page: [{appearanceSource.PageIndex}]");
            }
        return pageExists;
        }

    public ShapeCollection CreateAppearance(DocumentAppearanceSource appearanceSource)
    {
        ShapeCollection appearance = null;

        if (appearanceSource?.Document is XfaDocument xfaDoc)
        {
            if (!PageExists(xfaDoc.docProxy.Pages, appearanceSource))
                return null;

            var page = xfaDoc.docProxy.Pages[appearanceSource.PageIndex];

            // Uses the source page's first markup, or its first custom annotation when the page
            // has no markups.
            var annotation = (page.Markups.Count > 0 ? page.Markups.Cast<Annotation>() :
                              page.CustomAnnotations).FirstOrDefault();

            if (annotation is null)
                {
                Log.Error($"Annotation doesn't exists in document: [{appearanceSource?.SourcePdf ?? "{dynamic}"}]" +
                          $" Page: [{appearanceSource.PageIndex}]");
                }

            appearance = annotation?.CreateShapes()?.Clone() as ShapeCollection;
        }
        return appearance;
    }

    public void AddMarkup(int pageIndex, MarkupAnnotation markup, PopupAnnotation popup, DocumentAppearanceSource appearanceSource)
    {
        var page = docProxy.Pages[pageIndex];
        Popup popup1 = null;
        // The popup is built first; an unknown popup type ends the call before any markup is
        // created.
        if (popup != null)
        {
            if (annotationCreators.TryGetValue(popup.GetType(), out var annotationCreator)
            && annotationCreator is PopupImplementationCreator popupImplementationCreator)
            {
                popup1 = popupImplementationCreator.CreatePopupImplementation(page, popup);
            }
            else
            {
                Log.Error("Could not find popup creator.");
                return;
            }
        }
        if (markup != null)
        {
            if (annotationCreators.TryGetValue(markup.GetType(), out var upBaseAnn)
            && upBaseAnn is MarkupImplementationCreator markupCreator)
            {
                Markup createdMarkup;

                if (markup is LineAnnotation lineAnnotation)
                {
                    try
                    {
                        var x = 0.0;
                        var y = 0.0;
                        var endX = 1.0;
                        var endY = 1.0;
                        // Y is flipped against the page height: on a page 792 high, Y = 100
                        // becomes 692. Without both points the line runs from (0, 0) to (1, 1).
                        if (lineAnnotation.Start.HasValue && lineAnnotation.End.HasValue)
                        {
                            x = lineAnnotation.Start.Value.X;
                            y = page.Height - lineAnnotation.Start.Value.Y;
                            endX = lineAnnotation.End.Value.X;
                            endY = page.Height - lineAnnotation.End.Value.Y;
                        }

                        var line = new Line(x, y, endX, endY);
                        // Lines, polygons and polylines are added to the page before their
                        // properties are set, so the steps below must not add them a second time.
                        page.Markups.Add(line);
                        ((AnnotationCreator)markupCreator).UpdateImplementation(page, lineAnnotation, line);
                        createdMarkup = line;
                    }
                    catch (Exception e)
                    {
                        Log.Error(e, "Failed to create line annotation");
                        return;
                    }
                }
                else if (markup is PolygonAnnotation || markup is PolylineAnnotation)
                {
                    try
                    {
                        var newPoly = markup is not PolygonAnnotation ? (Markup) new Polyline() : new Polygon();
                        page.Markups.Add(newPoly);
                        ((AnnotationCreator)markupCreator).UpdateImplementation(page, markup, newPoly);
                        createdMarkup = newPoly;

                    }
                    catch (Exception polyException)
                    {
                        Log.Error(polyException, "Failed to create polygon/polyline annotation");
                        return;
                    }
                }
                else
                {
                    // Other markup types are built by their creator, with the appearance of the
                    // given source document, if any.
                    var annotAppearance = CreateAppearance(appearanceSource);
                    createdMarkup = markupCreator.CreateMarkupImplementation(page, markup, annotAppearance);
                }

                //Could not create annotation, skip
                if (createdMarkup == default)
                {
                    return;
                }

                if (popup1 != null)
                {
                    createdMarkup.Popup = popup1;
                }
                // A reply joins the replies of its target, which must be an extracted markup on
                // the same page. For types other than line, polygon and polyline, a reply whose
                // target ID does not parse or is not found is not added to the page.
                if (!string.IsNullOrEmpty(markup.InReplyToID))
                {
                    if (!int.TryParse(markup.InReplyToID, out var replyToId))
                    {
                        Log.Error($"Cannot delete annotation - ID cannot be parsed [{markup.InReplyToID}]");
                    }
                    else if (contentHandler.ExtractedAnnotations[pageIndex].TryGetValue(replyToId, out var replyToMarkup))
                    {
                        if (replyToMarkup.Annotation is not Markup replyTarget)
                        {
                            Log.Error($"In reply to annotation [{replyToId}] is not a markup.");
                        }
                        else
                        {
                            if (!(markup is LineAnnotation || markup is PolygonAnnotation || markup is PolylineAnnotation))
                            {
                                page.Markups.Add(createdMarkup);
                            }
                            // Ink takes the border width from the host model after creation.
                            if (markup is InkAnnotation)
                            {
                                createdMarkup.BorderWidth = markup.BorderWidth;
                            }
                            replyTarget.Replies.Add(createdMarkup);
                        }
                    }
                    else
                    {
                        Log.Error($"Cannot find in reply to ID [{replyToId}].");
                    }
                }
                else
                {
                    if (!(markup is LineAnnotation || markup is PolygonAnnotation || markup is PolylineAnnotation))
                    {
                        page.Markups.Add(createdMarkup);
                    }

                    if (markup is InkAnnotation)
                    {
                        createdMarkup.BorderWidth = markup.BorderWidth;
                    }
                }
                UpdateContentIfDifferent(new[] { pageIndex });
            }
            else
            {
                Log.Error("Unknown markup type.");
            }
        }
        else
        {
            Log.Error("Markup was null");
        }
    }

    /// <summary>
    /// The documents files, in document order. Only readable files are listed.
    /// </summary>
    public IList<AttachmentInfo> GetAttachments() => ReadAttachments().ToList();

    /// <summary>
    /// True if the document can take new attachments. A signed signature locks the
    /// document down completely - adding one would break every signature over it.
    /// </summary>
    public bool CanModifyAttachments() => !docProxy.HasDocument() || !HasSignedSignature(docProxy.UnderlyingDocument);

    /// <summary>
    /// Adds a file to the document's files. With Replace an existing file of the same name
    /// is overwritten; without it the new file is stored under a free name.
    /// </summary>
    /// <returns>Null on success.</returns>
    public AttachmentErrorReason? AddAttachment(string fileName, string fileData, bool replace)
    {
        if (!docProxy.HasDocument())
        {
            Log.Warning("Cannot attach {FileName}: no document is open.", fileName);
            return AttachmentErrorReason.NoDocument;
        }

        if (!CanModifyAttachments())
        {
            Log.Warning("Refusing to attach {FileName}: the document is signed.", fileName);
            return AttachmentErrorReason.DocumentSigned;
        }

        var files = docProxy.UnderlyingDocument.EmbeddedFiles;
        var error = TryCreateEmbeddedFile(
            fileName,
            fileData,
            baseName => replace ? baseName : UniqueAttachmentName(files, baseName),
            out var embeddedFile);
        if (error != null)
            return error;

        files.Add(embeddedFile);
        Log.Information("Attachment {Name} added", embeddedFile.Name);
        OnAttachmentsChanged();
        return null;
    }

    /// <summary>
    /// Removes a file from the document's files.
    /// </summary>
    /// <returns>Null on success.</returns>
    public AttachmentErrorReason? DeleteAttachment(string name)
    {
        if (!docProxy.HasDocument())
        {
            Log.Warning("Cannot delete attachment {Name}: no document is open.", name);
            return AttachmentErrorReason.AttachmentNotFound;
        }

        if (!CanModifyAttachments())
        {
            Log.Warning("Refusing to delete attachment {Name}: the document is signed.", name);
            return AttachmentErrorReason.DocumentSigned;
        }

        var files = docProxy.UnderlyingDocument.EmbeddedFiles;
        var file = files[name];
        if (file == null)
        {
            Log.Warning("Cannot delete attachment {Name}: there is no such attachment.", name);
            return AttachmentErrorReason.AttachmentNotFound;
        }

        files.Remove(file);
        Log.Information("Attachment {Name} deleted", name);
        OnAttachmentsChanged();
        return null;
    }

    /// <summary>
    /// Opens a document's file the way a form action would.
    /// </summary>
    /// <returns>Null once the file has been handed off.</returns>
    public AttachmentErrorReason? OpenAttachment(string name, FileLaunchType launchType, bool serialize)
    {
        if (!docProxy.HasDocument())
        {
            Log.Warning("Cannot open attachment {Name}: no document is open.", name);
            return AttachmentErrorReason.AttachmentNotFound;
        }

        var embeddedFile = docProxy.UnderlyingDocument.EmbeddedFiles[name];
        if (embeddedFile == null)
        {
            Log.Warning("Cannot open attachment {Name}: there is no such attachment.", name);
            return AttachmentErrorReason.AttachmentNotFound;
        }

        if (IsBlockedAttachment(embeddedFile))
        {
            Log.Warning("Refusing to open attachment {Name}: its file type is blocked by policy.", name);
            return AttachmentErrorReason.TypeNotAccepted;
        }

        // Authorization is allowed only for the Authorize launch type; the PDF warning is never
        // asked for from here.
        OpenAttachment(embeddedFile, launchType == FileLaunchType.Authorize, false, launchType, serialize);
        return null;
    }

    /// <summary>
    /// Whether the file type of an attachment is blocked by policy.
    /// </summary>
    internal static bool IsBlockedAttachment(EmbeddedFile embeddedFile) => BlockedAttachmentExtensions.IsBlocked(Path.GetFileName(embeddedFile.FileName) ?? "embedded");

    /// <summary>
    /// True if any signature field of the document is signed.
    /// </summary>
    internal static bool HasSignedSignature(Document document) => document.Fields.OfType<SignatureField>().Any(signature => signature.IsSigned);

    /// <summary>
    /// Decodes the contents of a form data URL into an embedded file, with the data url's
    /// MIME type kept when the file name does not give one.
    /// A rejected file's type is a security block; malformed input is a data error.
    /// </summary>
    internal static AttachmentErrorReason? TryCreateEmbeddedFile(string fileName, string fileData, Func<string, string> storedName, out EmbeddedFile embeddedFile)
    {
        embeddedFile = null;

        var baseName = FileAttachmentAnnotationCreator.BaseFileName(fileName);
        if (string.IsNullOrEmpty(baseName))
        {
            Log.Error("Cannot attach a file: no file name provided.");
            return AttachmentErrorReason.InvalidData;
        }

        if (BlockedAttachmentExtensions.IsBlocked(baseName))
        {
            Log.Warning("Refusing to attach {FileName}: its file type is blocked by policy.", baseName);
            return AttachmentErrorReason.TypeNotAccepted;
        }

        var bytes = FileAttachmentAnnotationCreator.DecodeDataUrl(fileData, out var mimeType);
        if (bytes == null)
        {
            Log.Error("Cannot attach {FileName}: invalid file data.", baseName);
            return AttachmentErrorReason.InvalidData;
        }

        // storedName runs only after the name and data were accepted.
        embeddedFile = new EmbeddedFile(new MemoryStream(bytes), baseName, storedName(baseName));
        mimeType = FileAttachmentAnnotationCreator.ResolveMimeType(baseName, mimeType);
        if (!string.IsNullOrEmpty(mimeType))
            embeddedFile.MimeType = mimeType;
        return null;
    }

    /// <summary>
    /// The embedded files the document exposes as attachments. A file is left out when any of
    /// its metadata cannot be read, rather than failing the whole listing.
    /// </summary>
    private IReadOnlyList<AttachmentInfo> ReadAttachments()
    {
        if (!docProxy.HasDocument())
            return Array.Empty<AttachmentInfo>();

        var infos = new List<AttachmentInfo>();
        foreach (var embeddedFile in docProxy.UnderlyingDocument.EmbeddedFiles)
        {
            try
            {
                // Read before the entry is built, so a failing read leaves the entry out.
                // DateTime.MinValue means no date and is sent as null.
                var modificationDate = embeddedFile.ModificationDate;
                infos.Add(new AttachmentInfo
                {
                    Name = embeddedFile.Name,
                    FileName = embeddedFile.FileName ?? "",
                    Description = embeddedFile.Description,
                    Size = embeddedFile.Size,
                    MimeType = embeddedFile.MimeType,
                    // Sent as ISO 8601 so the host can parse it into a real date instead of ticks.
                    ModificationDate = modificationDate == DateTime.MinValue ? null : modificationDate.ToString("o", System.Globalization.CultureInfo.InvariantCulture),
                    Source = AttachmentSource.Document,
                });
            }
            catch (Exception ex)
            {
                Log.Warning(ex, "Leaving out attachment {Name}: it could not be read", embeddedFile.Name);
            }
        }
        return infos;
    }

    /// <summary>
    /// Whether the documents files differ from those of the state being displayed. Attachments
    /// can change without the markups and so are not part of the content change count.
    /// </summary>
    private bool AttachmentsChanged()
    {
        var current = history?.CurrentState?.DataSpecific;
        // False while there is no history, i.e. before a document is opened or after Close.
        return current != null && !ReadAttachments().SequenceEqual(current.Attachments);
    }

    /// <summary>
    /// Gives history to the change and announces it. A changed attachment does not touch the
    /// content handler, and without this the state would never be remembered nor come back.
    /// </summary>
    private void OnAttachmentsChanged()
    {
        history.OnDocumentChanged();
        DocumentStateChanged?.Invoke(this, new DocumentUpdatedEventArgs(false));
    }

    /// <summary>
    /// The first name of the pattern 'name (2).ext', 'name (3).ext' that no file has yet.
    /// </summary>
    private static string UniqueAttachmentName(EmbeddedFileCollection embeddedFiles, string fileName)
    {
        var name = fileName;
        var baseName = Path.GetFileNameWithoutExtension(fileName);
        var extension = Path.GetExtension(fileName);

        // Example: with "report.pdf" and "report (2).pdf" taken, "report (3).pdf" is returned;
        // "notes" without extension gives "notes (2)".
        for (var index = 2; embeddedFiles[name] != null; index++)
        {
            name = $"{baseName} ({index}){extension}";
        }
        return name;
    }


    private void RegisterShapeCreators()
    {
        DocumentStateChanged += ClearCaches;
    }

    private void ClearCaches(Object sender, DocumentUpdatedEventArgs e)
    {
        // The creators are static, so a state change of any document clears the caches that all
        // instances share.
        foreach (var creator in shapeCreators)
        {
            creator.Value.ClearCache();
        }
    }

    /// <summary>
    /// Attempts to generate the generic shape id for a TallComponents shape.
    /// </summary>
    private static string GenerateShapeID(Shape shape, int index)
    {
        // Get Shape type name.
        var shapeType = Regex.Replace(shape.GetType().Name, @"[a-z]", "");

        // Only ASCII lower-case letters are removed, so "TextShape" with index 3 gives "TS3".
        // Types with the same capitals give the same prefix.
        return shapeType + index;
    }
    /// <summary>
    /// Extracts the given shape(s).
    /// </summary>
    /// <param name="shapeTree">The tallcomponents shapes to extract.</param>
    /// <param name="shapeList">The list to which to add this object for later output.</param>
    public static void ExtractShapes(IEnumerable<Shape> shapeTree, List<ExtractedShapeData> shapeList, string rootId, int pageIdx, int? zIndex, string widgetID = null)
    {
        var idx = 0;
        foreach (var shape in shapeTree)
        {
            // Ids join the root and each level with "_". Example: in root "shape_0_2", a
            // collection listed first holding a text shape second gives "shape_0_2_SC0_TS1".
            // Collections are never listed themselves, only their leaves.
            var id = rootId + (String.IsNullOrEmpty(rootId) ? "" : "_") + GenerateShapeID(shape, idx);
            if (shape is IEnumerable<Shape> shapeCollection)
            {
                ExtractShapes(shapeCollection, shapeList, id, pageIdx, zIndex, widgetID);
            }
            else
            {
                // The parent is the enclosing collection, or null when the given tree is no
                // ShapeCollection.
                var extractedShape = new ExtractedShapeData() { shape = shape, id = id, parent = shapeTree as ShapeCollection, pageIdx = pageIdx, ZIndex = zIndex, widgetID = widgetID };
                shapeList.Add(extractedShape);
            }
            ++idx;
        }
    }

    /// <summary>
    /// Extracts shapes on a page.
    /// Used to determine if shapes that appear on page have changed.
    /// </summary>
    private IList<ExtractedShapeData> ExtractShapes(int pageIndex)
    {
        if (docProxy.DocumentType == DocumentType.XFADocument)
        {
            return ExtractShapesDynamic(pageIndex);
        }
        else
        {
            return ExtractShapesStatic(pageIndex);
        }
    }

    /// <summary>
    /// Draws a widget and extracts its shapes with the given id root and z-index, and the
    /// widget's field name as source.
    /// </summary>
    private List<ExtractedShapeData> ExtractShapesFromWidget(Widget widget, string currentIDRoot, int pageIndex, int currentZIndex)
    {
        List<ExtractedShapeData> list = new List<ExtractedShapeData>();
        ShapeCollection dynamicWidgetShapes = widgetAppearanceDrawings != null
            ? widgetAppearanceDrawings.DrawForPage(widget)
            : widget.CreateShapes();

        if (dynamicWidgetShapes != null)
        {
            // Widget shapes are drawn in widget space; the transform moves them to the widget's
            // lower left corner on the page.
            Transform oldTransform = new MatrixTransform(1, 0, 0, 1, widget.Left, widget.Bottom);
            dynamicWidgetShapes.Transform = oldTransform;
            // Every shape records the field's full name, so it can be traced back to its widget.
            ExtractShapes(dynamicWidgetShapes, list, currentIDRoot, pageIndex, currentZIndex, widget.Field.FullName);
        }

        return list;
    }

    /// <summary>
    /// Whether a dynamic xfa widget is to be drawn as shapes: signature widgets always,
    /// push buttons when their caption needs rendering by the backend.
    /// </summary>
    private bool ShouldGenerateShapesForWidget(Widget widget)
    {
        // Matched by simple type name only.
        return widget.GetType().Name switch
        {
            nameof(SignatureWidget) => true,
            nameof(PushButtonWidget) => RichTextUtils.NeedsBackendCaptionRendering((widget as TallComponents.PDF.Annotations.Widgets.PushButtonWidget)?.Label),
            _ => false
        };
    }

    /// <summary>
    /// Extracts shapes of a page in a dynamic xfa document, in z-order.
    /// </summary>
    private IList<ExtractedShapeData> ExtractShapesDynamic(int pageIndex)
    {
        var extractedShapes = new List<ExtractedShapeData>();
        var xfaPageObjects = docProxy.XfaInfo.GetPageObjectsInZOrder(pageIndex);

        var rootIDRoot = "shape_" + pageIndex + "_";
        var zIndex = 0;

        foreach (var pageObject in xfaPageObjects)
        {
            var currentIDRoot = rootIDRoot + zIndex;
            if (pageObject.Shape is not null)
            {
                if (pageObject.Shape is ShapeCollection shapeCollection)
                {
                    ExtractShapes(shapeCollection, extractedShapes, currentIDRoot, pageIndex, zIndex);
                }
                else
                {
                    // Example: a single text shape at z-index 3 on page 0 gets the id
                    // "shape_0_3TS3".
                    extractedShapes.Add(new ExtractedShapeData() { shape = pageObject.Shape, id = currentIDRoot + GenerateShapeID(pageObject.Shape, zIndex), ZIndex = zIndex, parent = pageObject.Shape.Parent, pageIdx = pageIndex });
                }
            }
            else if (ShouldGenerateShapesForWidget(pageObject.Widget))
            {
                // Widgets that must be drawn as shapes get the same id root and z-index as other page objects.
                var widgetShapes = ExtractShapesFromWidget(pageObject.Widget, currentIDRoot, pageIndex, zIndex);
                extractedShapes.AddRange(widgetShapes);
            }

            // Raised for every page object, even one that yields no shapes, so z-indexes stay
            // aligned with the widget index counted in GetWidgetsDynamic over the same page
            // objects.
            zIndex++;
        }

        return extractedShapes;
    }

    /// <summary>
    /// Extracts shapes in static xfa document.
    /// </summary>
    private IList<ExtractedShapeData> ExtractShapesStatic(int pageIndex)
    {
        var page = docProxy.Pages[pageIndex];
        var extractedShapes = new List<ExtractedShapeData>();

        // Signature widgets are not part of the page shapes, thus we must extract widgets
        // with signatures specifically to be manually drawn by host
        foreach (var widget in page.Widgets)
        {
            if (widget is TallComponents.PDF.Annotations.Widgets.SignatureWidget) // Only signature widgets are extracted here, because others will be extracted from page shapes. Extracting them here again would cause the shapes to count as doubled in the extraction compare.
            {
                var dynamicWidgetShapes = widget.CreateShapes();
                if (dynamicWidgetShapes != null)
                {
                    Transform oldTransform =
                        new MatrixTransform(1, 0, 0, 1, widget.Left, widget.Bottom);
                    dynamicWidgetShapes.Transform = oldTransform;
                    ExtractShapes(dynamicWidgetShapes, extractedShapes, widget.Field.FullName + "_", pageIndex, null);
                }
            }
        }
        // The prefixes keep ids of page content and underlay apart; the underlay also holds
        // comments baked in by FlattenMarkup.
        ExtractShapes(page.CreateShapes(), extractedShapes, "cs_", pageIndex, null);
        ExtractShapes(page.Underlay, extractedShapes, "underlay_", pageIndex, null);
        return extractedShapes;
    }

    /// <summary>
    /// Extracts all the shapes on all the pages in the document.
    /// </summary>
    private IList<IList<ExtractedShapeData>> ExtractShapes()
    {
        var extractedShapes = new List<IList<ExtractedShapeData>>();
        for (int i = 0; i < GetNumPages(); ++i)
        {
            extractedShapes.Add(ExtractShapes(i));
        }
        return extractedShapes;
    }

    /// <summary>
    /// Gets a collection of shapes on a page.
    /// </summary>
    /// <param name="pageIndex">The page number on which the shapes exist.</param>
    /// <returns>A collection of shapes on a page.</returns>
    public IList<BaseShape> GetShapes(int pageIndex)
    {
        if (!docProxy.HasDocument() || docProxy.Pages.Count <= pageIndex)
        {
            throw new ArgumentOutOfRangeException();
        }

        var context = new SpatialContext
        {
            PageHeight = (float)docProxy.Pages[pageIndex].Height,
            RootShape = null,
            Rectangle = null
        };

        return GetShapes(context, contentHandler.ExtractedShapes[pageIndex]);
    }

    /// <summary>
    /// Creates a collection of shapes from a collection of extracted shapes.
    /// </summary>
    /// <param name="extractedShapes"> Collection of extracted shape data. </param>
    /// <returns>Collection of shapes.</returns>
    public static IList<BaseShape> GetShapes(SpatialContext spatialContext, IList<ExtractedShapeData> extractedShapes)
    {
        return (GetShapesInternal(spatialContext, extractedShapes, null, false));
    }
    public static IList<BaseShape> GetShapes(SpatialContext spatialContext, IList<ExtractedShapeData> extractedShapes, XfaDocument xfaDoc)
    {
        return (GetShapesInternal(spatialContext, extractedShapes, xfaDoc, false));
    }

    /// <summary>
    /// Creates shapes from an annotation's own appearance stream; fonts are registered as
    /// appearance fonts.
    /// </summary>
    public static IList<BaseShape> GetAppearanceShapes(SpatialContext spatialContext, IList<ExtractedShapeData> extractedShapes, XfaDocument xfaDoc)
    {
        return (GetShapesInternal(spatialContext, extractedShapes, xfaDoc, true));
    }

    private static IList<BaseShape> GetShapesInternal(SpatialContext spatialContext, IList<ExtractedShapeData> extractedShapes, XfaDocument xfaDoc, bool fromAppearance)
    {
        var shapes = new List<BaseShape>();
        foreach (var extracted in extractedShapes)
        {
            var shapeName = extracted.shape.GetType().Name;
            // Shape types without a creator are left out of the output.
            if (shapeCreators.ContainsKey(shapeName))
            {
                var newShape = shapeCreators[shapeName]?.Create(spatialContext, extracted);
                if (newShape != null)
                {
                    // Text shapes carry the internal name of their embedded font, so the host
                    // can draw them with it.
                    if (xfaDoc != null && newShape is TextShape textShape && !string.IsNullOrEmpty(textShape.FontFamily))
                    {
                        // Registered as an appearance font when called through
                        // GetAppearanceShapes.
                        textShape.EmbeddedFontId = xfaDoc.RegisterEmbeddedFont(((TallComponents.PDF.Shapes.TextShape)extracted.shape).Font, fromAppearance);

                        // An embedded font carries its own bold and italic; drawing with
                        // host-supplied synthesized weights on top deforms the glyphs.
                        if (!string.IsNullOrEmpty(textShape.EmbeddedFontId))
                        {
                            textShape.Bold = false;
                            textShape.Italic = false;
                        }
                    }
                    shapes.Add(newShape);
                }
            }
        }
        return shapes;
    }

    /// <summary>
    /// Gets the widget creator registered for the type of a field.
    /// </summary>
    /// <param name="field"> The field that shall get a creator. </param>
    /// <returns>The creator registered for the field's type, or null.</returns>
    private static WidgetCreator GetCreator(Field field)
    {
        string namedField = null;
        if (field is BarcodeField)
        {
            namedField = typeof(BarcodeField).Name; // All barcode field types share one creator
        }
        else
        {
            namedField = field.GetType().Name;
        }

        // Unsupported field types give null, which callers have to check.
        if (!widgetCreators.ContainsKey(namedField))
        {
            Log.Warning(namedField + " is not currently supported!");
            return null;
        }
        return widgetCreators[namedField];
    }


    /// <summary>
    /// Given text change supports live time editing of form fields, it can only be calculated by
    /// native framework, so we invoke event action to get a result (new value for text/selection etc.)
    /// </summary>
    public string OnFieldEdit(string name, ref string change, string previousValue, ref int startSelection, ref int endSelection)
    {
        var newValue = previousValue;

        try
        {
            if (docProxy.HasDocument() && GetField(name, out var fd, out var widget))
            {
                var args = new XfaActionArgs
                {
                    Change = change,
                    SelStart = startSelection,
                    SelEnd = endSelection,
                    PrevText = previousValue
                };
                var res = ActionExecutor.ExecuteAction(fd, UpdateEventType.Change, widget, args);

                // The ref parameters and the new value are written back only when the action
                // changed something; otherwise the caller keeps its own values and gets
                // previousValue.
                if (res != ChangeState.Unchanged)
                {
                    change = args.Change;
                    startSelection = args.SelStart;
                    endSelection = args.SelEnd;
                    newValue = args.NewText;

                    // Change events may alter content or attachments too, and the model has to follow.
                    if (ContentMayHaveChanged() || AttachmentsChanged())
                    {
                        UpdateContentIfDifferent();
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // Errors are logged, and the previous value is returned.
            Log.Error(ex, ex.Message);
        }
        return newValue;
    }

    /// <summary>
    /// Gets a collection of widgets on a page.
    /// </summary>
    /// <param name="pageIndex">The page number on which the widgets exist.</param>
    /// <returns>A collection of widgets on a page.</returns>
    public IList<BaseWidget> GetWidgets(int pageIndex)
    {
        if (!docProxy.HasDocument() || docProxy.Pages.Count <= pageIndex)
        {
            throw new ArgumentOutOfRangeException();
        }
        return GetWidgets(docProxy.Pages[pageIndex]);
    }

    /// <summary>
    /// Gets a collection of widgets on a page.
    /// </summary>
    /// <param name="page">The page on which the widgets exist.</param>
    /// <returns>A collection of widgets on a page.</returns>
    public IList<BaseWidget> GetWidgets(Page page)
    {
        if (docProxy.DocumentType == DocumentType.XFADocument)
        {
            return GetWidgetsDynamic(page);
        }
        else
        {
            return GetWidgetsStatic(page);
        }
    }

    /// <summary>
    /// Gets a collection of widgets on a page for a dynamic xfa document.
    /// </summary>
    /// <param name="page">The page on which the widgets exist.</param>
    /// <returns>A collection of widgets on a page.</returns>
    public IList<BaseWidget> GetWidgetsDynamic(Page page)
    {
        var list = new List<BaseWidget>();
        var index = 0;
        var keys = new WidgetIdentities.PageKeys(page.Index);

        foreach (var pageObject in docProxy.XfaInfo.GetPageObjectsInZOrder(page.Index))
        {
            if (pageObject.Widget != null)
            {
                var creator = GetCreator(pageObject.Widget.Field);
                var convertedField = creator?.Create(page, pageObject.Widget, index, widgetAppearanceDrawings);
                if (convertedField != null)
                {
                    // The id comes from widgetIdentities, keyed per page in the order the widgets
                    // are created here.
                    convertedField.Uid = widgetIdentities.IdOf(pageObject.Widget, keys.Next(convertedField));
                    ApplyEmbeddedFontToWidget(convertedField, pageObject.Widget.Font);
                    list.Add(convertedField);
                }
            }
            // Counts every page object, widget or not, just as the z-index in ExtractShapesDynamic
            // does, so both number the same objects alike.
            index++;
        }
        return list;
    }

    /// <summary>
    /// Gets a collection of widgets on a page for a static xfa document.
    /// </summary>
    /// <param name="page">The page on which the widgets exist.</param>
    /// <returns>A collection of widgets on a page.</returns>
    public IList<BaseWidget> GetWidgetsStatic(Page page)
    {
        var list = new List<BaseWidget>();
        var keys = new WidgetIdentities.PageKeys(page.Index);
        foreach (var w in page.Widgets)
        {
            // Invisible widgets are left out.
            if (w.Invisible)
                continue;

            var creator = GetCreator(w.Field);
            var convertedField = creator?.Create(page, w);
            if (convertedField != null)
            {
                convertedField.Uid = widgetIdentities.IdOf(w, keys.Next(convertedField));
                ApplyEmbeddedFontToWidget(convertedField, w.Font);
                list.Add(convertedField);
            }
        }
        return list;
    }

    public void ExtractImage(string name, ImageFormat format, bool serialize)
    {
        if (!GetField(name, out var field, out _))
        {
            Log.Error("ExtractImage - widget not found: " + name);
            return;
        }
        if (field is not ImageField imageField)
        {
            Log.Error("ExtractImage - field is not image field: " + name);
            return;
        }
        if (GetCreator(field) is not ImageWidgetCreator creator)
        {
            Log.Error("ExtractImage - internal error (wrong creator type)");
            return;
        }
        var image = creator.ExtractImageBytes(imageField, format);
        if (image == null)
        {
            Log.Error("ExtractImage - image field holds no image: " + name);
            return;
        }
        var fileName = ImageFileName(name) + ImageWidgetCreator.FileExtension(format);
        SendFile(fileName, stream => stream.Write(image), false, false, FileLaunchType.Open, serialize);
    }

    private static string ImageFileName(string widgetName)
    {
        // A table row widget extracts as ImageTable[1].ImageRef; only the field part gets saved.
        var name = widgetName[(widgetName.LastIndexOf('.') + 1)..];
        // Example: "form1.Photo[0]" gives "Photo". A name left empty once characters invalid in
        // file names are removed becomes "image".
        var bracket = name.IndexOf('[');
        if (bracket >= 0)
            name = name[..bracket];

        var invalidChars = Path.GetInvalidFileNameChars();
        var safe = new string(name.Where(c => !invalidChars.Contains(c)).ToArray());
        return string.IsNullOrEmpty(safe) ? "image" : safe;
    }

    /// <summary>
    /// Updates the widget, then raising necessary events.
    /// </summary>
    /// <param name="updateParameters">Paramaters indicating which field to update and how.</param>
    /// <returns>Indicates whether there was a chance that the content was changed.</returns>
    private ChangeState UpdateWidget(UpdateParamaters updateParameters, Field field, Widget widget = null)
    {
        var creator = GetCreator(field);

        var result = ChangeState.Uncertain;

        if (updateParameters.EventType == UpdateEventType.Update)
        {
            result = creator.Update(field, updateParameters) ? ChangeState.Changed : ChangeState.Unchanged;
        }
        else if (updateParameters.EventType == UpdateEventType.Change)
        {
            Log.Warning("Change events must be raised through OnFieldEdit");
            result = ChangeState.Unchanged;
        }
        else
        {
            result = ActionExecutor.ExecuteAction(field, updateParameters.EventType, widget);
            // A click on an unsigned signature field lists the digital IDs it can be signed with.
            if (updateParameters.EventType == UpdateEventType.Click && field is SignatureField { IsSigned: false } && creator is SignatureWidgetCreator signer)
                SignaturesListed?.Invoke(this, new SignaturesListArgs { Signatures = signer.ListSignatures() });
        }

        return result;
    }

    /// <summary>
    /// Whether a widget still belongs to the document: its field is found under its full name
    /// and still holds the widget.
    /// </summary>
    private bool IsInDocument(Widget widget)
    {
        try
        {
            var field = widget.Field;
            // The field found under the full name must be the same instance, so a widget whose
            // field was replaced no longer counts.
            return field != null
                && docProxy.Fields[field.FullName] == field
                && field.Widgets.Contains(widget);
        }
        catch (Exception exception)
        {
            Log.Debug(exception, "Could not check whether a widget is still in the document");
            return false;
        }
    }

    private bool GetField(string name, out Field field, out TallComponents.PDF.Annotations.Widgets.Widget widget)
    {
        field = docProxy.Fields[name];
        widget = null;

        // Backend passes radio button names with widget names for export, e.g. Field1.Option1,
        // we then must match widget with option name to change selected option.
        if (field == null)
        {
            // Example: "Form.Gender.Male" is split at the last dot into field "Form.Gender" and
            // option "Male".
            int optionSeparatedAt = name.LastIndexOf('.');
            if (optionSeparatedAt == -1)
            {
                return false;
            }
            string radioButtonName = name.Substring(0, optionSeparatedAt);

            field = docProxy.Fields[radioButtonName];

            // Only radio button fields are addressed this way; any other field under the shorter
            // name is no match.
            if (field is not TallComponents.PDF.Forms.Fields.RadioButtonField radioButtonField)
            {
                return false;
            }

            // Unfortunately we need to iterate widgets since apparently there is no way to individually
            // get indexed widget from fields, only the whole collection.
            string radioButtonOption = name.Substring(optionSeparatedAt + 1);
            foreach (var radioButtonWidget in radioButtonField.Widgets.OfType<TallComponents.PDF.Annotations.Widgets.RadioButtonWidget>())
            {
                if (radioButtonWidget.Option.ExportName == radioButtonOption)
                {
                    widget = radioButtonWidget;
                    break;
                }
            }

            if (widget == null)
            {
                Log.Error("Radio button widget cannot be found: " + name);
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Finds the widget a change refers to, preferring the native identifier the host sent and
    /// the wire name when the identifier is gone.
    ///
    /// Returns false when the change refers to a widget that no longer exists.
    /// </summary>
    private bool ResolveWidget(UpdateParamaters updateParameters, out Field field, out Widget widget)
    {
        if (updateParameters.Uid is int uid
            && widgetIdentities.Find(uid) is Widget byIdentity)
        {
            if (IsInDocument(byIdentity))
            {
                field = byIdentity.Field;
                // Only radio button widgets are passed on. For any other type the widget stays
                // null and the update applies to the field.
                widget = byIdentity as TallComponents.PDF.Annotations.Widgets.RadioButtonWidget;

                // The widget may carry another name than the update; the identity wins and the
                // difference is only logged.
                if (!string.Equals(field.FullName, updateParameters.Name, StringComparison.Ordinal)
                    && !updateParameters.Name.StartsWith(field.FullName + ".", StringComparison.Ordinal))
                {
                    Log.Information("Widget {Uid} is now {CurrentName}; the update named it {Name}", uid, field.FullName, updateParameters.Name);
                }
                return true;
            }

            // Fall back to the name.
            Log.Debug("Widget {Uid} is no longer in the document; resolving {Name} by name", uid, updateParameters.Name);
        }

        // A stale or missing identifier falls back to the name given in the update.
        if (GetField(updateParameters.Name, out field, out widget))
        {
            return true;
        }

        Log.Warning("No widget named {Name}; the {EventType} is dropped", updateParameters.Name, updateParameters.EventType);
        return false;
    }

    /// <summary>
    /// Event handler used to update a widget.
    /// Calls to this method causes CaldaTra's widget/field/document states to be updated.
    /// </summary>
    /// <param name="updateParameters">Paramaters indicating which field to update and how.</param>
    public void UpdateWidgets(UpdateParamaters updateParameters)
    {
        var result = ChangeState.Uncertain;

        try
        {
            if (docProxy.HasDocument())
            {
                if (ResolveWidget(updateParameters, out var field, out Widget widget))
                {
                    result = UpdateWidget(updateParameters, field, widget);

                    //Detect the change here by generating the content again, instead of waiting for ordinary update events.
                    if (result == ChangeState.Changed ||
                       (result == ChangeState.Uncertain && (ContentMayHaveChanged() || AttachmentsChanged())))
                    {
                        // Reloaded before the content is generated, so the content shows the
                        // cleared signature.
                        ReloadIfSignatureCleared(field, updateParameters);
                        UpdateContentIfDifferent();
                    }
                }
            }
        }
        catch (Exception e)
        {
            Log.Error(e, e.Message);
        }
        finally
        {
            //clear the widget record, which is no longer needed.
            changedWidgetNames.Clear();
        }
    }

    /// <summary>
    /// Signs a signature field with the given parameters and tells the person when it was not signed.
    /// </summary>
    public bool SignWidget(SignParameters signParameters)
    {
        var changed = false;

        try
        {
            if (!docProxy.HasDocument())
            {
                Log.Error("Cannot sign {Name}: no document is open", signParameters.Name);
                return NotSigned("The form is no longer open, so it was not signed.");
            }

            if (!GetField(signParameters.Name, out var field, out var widget)
                || GetCreator(field) is not SignatureWidgetCreator signer)
            {
                Log.Error("Cannot sign {Name}: it is not a signature field", signParameters.Name);
                return NotSigned("The signature field is no longer in the form, so the form was not signed.");
            }

            // An already signed field is refused before anything changes.
            if (field is SignatureField sigField && sigField.IsSigned)
            {
                Log.Warning("Cannot sign {Name}: it is already signed", signParameters.Name);
                return NotSigned("The signature field is already signed. Clear the signature to sign it again.");
            }

            // Keep a copy so the form can be put back as it was if applying the signature fails.
            var beforeSigning = docProxy.GetBinary();

            if (!signer.Sign(field, signParameters))
            {
                Log.Error("Signing {Name} failed: the field did not take the signature", signParameters.Name);
                return NotSigned("Something went wrong while signing, so the form was not signed.");
            }

            // Only after this call succeeds does the flag mark the form as signed; a failure
            // before it is reported as not signed.
            ApplySignature(beforeSigning);
            changed = true;

            //Render the widget as actually signed, so the screen matches what the form now contains.
            UpdateContentIfDifferent();

            return true;
        }
        catch (SignatureWidgetCreator.SigningFailedException ex)
        {
            // ApplySignature throws this after putting the document back; its message is shown as
            // it stands. This clause must stay before the general ones.
            Log.Error(ex, "Signing {Name} failed", signParameters.Name);
            return NotSigned(ex.Message);
        }
        catch (Exception ex) when (changed)
        {
            // Signed fine - only refreshing the page after went wrong. Do not tell the person
            // the signing failed when it did not.
            Log.Error(ex, "Signed {Name}, but the page could not be refreshed", signParameters.Name);
            return true;
        }
        catch (Exception ex)
        {
            Log.Error(ex, "Signing {Name} failed", signParameters.Name);
            return NotSigned("Something went wrong while signing, so the form was not signed.");
        }
        finally
        {
            //clear the widget record, which is no longer needed.
            changedWidgetNames.Clear();
        }
    }

    /// <summary>
    /// Tells the person the form was not signed, and why, by the host's usual message dialog,
    /// then answers the caller.
    /// </summary>
    private bool NotSigned(string message)
    {
        ShowMessage(message, "Signing Error", MessageType.Error);
        return false;
    }

    /// <summary>
    /// Reloads the document when a signature field was cleared, so the document reflects the
    /// cleared signature.
    /// </summary>
    private void ReloadIfSignatureCleared(Field field, UpdateParamaters updateParameters)
    {
        // Only an Update with a null or empty value on a signature field reloads.
        if (field is SignatureField && updateParameters.EventType == UpdateEventType.Update && string.IsNullOrEmpty(updateParameters.Value))
        {
            docProxy.Reload();
        }
    }

    /// <summary>
    /// Applies the signature the field was given by reloading the document; when that fails,
    /// the document is put back as it was before signing.
    /// </summary>
    private void ApplySignature(byte[] beforeSigning)
    {
        try
        {
            docProxy.Reload();
        }
        catch (Exception exception)
        {
            // Put the document back where it was, and tell the person plainly.
            docProxy.LoadBinary(beforeSigning, forceReload: true);
            throw new SignatureWidgetCreator.SigningFailedException(
                "The digital ID could not be used, so the form was not signed. Check that it is available and try again.",
                exception);
        }
    }

    /// <summary>
    /// Detects changes between colletions of widgets.
    /// </summary>
    /// <param name="before">Collection of widgets before the update.</param>
    /// <param name="after">Collection of widgets after the update.</param>
    /// <returns>Object that describes the change that has taken place.</returns>
    public ChangeCollections.GenericChangesWithUpdates<BaseWidget> DetectChanges(IList<BaseWidget> before, IList<BaseWidget> after)
    {
        Func<HashSet<string>, IList<BaseWidget>, IList<BaseWidget>> getExplicitWidgets = (names, source) =>
        {
            IList<BaseWidget> updatedWidgets = new List<BaseWidget>();

            foreach (var w in source)
            {
                //Radio button(root) should not be processed as an update. Just like addition/deletion, only the inner widgets
                //reports changes, with changedWidgetNames to actually identify a update event.
                if (names.Contains(w.Name) && w is not RadioButtonWidget)
                {
                    updatedWidgets.Add(w);
                }
            }
            return updatedWidgets;
        };

        // Widgets present on both sides under the shallow comparison. Those of after without a
        // constrained match in before changed in position, size, z-index, read-only state, split
        // start, or radio, signature or push button data.
        var intersectAfter = after.Intersect(before, widgetShallowComparer).ToList();
        var intersectBefore = before.Intersect(after, widgetShallowComparer).ToList();
        var intersectUpdates = intersectAfter.Except(intersectBefore, constrainedComparer);

        //Added widgets are not reported as updated.
        var added = after.Except(before, widgetShallowComparer);
        // Added widgets are taken out of the recorded names, so they show up only in Added and
        // never in Updated as well.
        foreach (var widget in added.ToList())
        {
            changedWidgetNames.Remove(widget.Name);
        }

        return new ChangeCollections.GenericChangesWithUpdates<BaseWidget>
        {
            Added = after.Except(before, widgetShallowComparer).ToList(),
            Removed = before.Except(after, widgetShallowComparer).ToList(),
            Updated = getExplicitWidgets(changedWidgetNames, after).Union(intersectUpdates).ToList()
        };
    }

    /// <summary>
    /// Registers a widget's font as embedded font and gives the widget its id.
    /// </summary>
    private void ApplyEmbeddedFontToWidget(BaseWidget widget, Font font)
    {
        widget.EmbeddedFontId = RegisterEmbeddedFont(font, fromAppearance: false);
        if (!string.IsNullOrEmpty(widget.EmbeddedFontId) && widget.Visuals != null)
        {
            // An embedded font brings its own bold/italic; synthesizing on top deforms the glyphs.
            widget.Visuals.Bold = false;
            widget.Visuals.Italic = false;
        }
    }
}
