/*
 * Wraps a PDFKit Document and loads it from bytes, wiring in the host manager's JavaScript
 * factory, font substitution and change callbacks. Each load and each field or XFA change raises
 * changeCount, and callers compare readings of it to tell whether earlier output is stale. Field
 * and widget changes go out as WidgetsChanged with the affected names, and each load raises
 * DocumentLoaded. The document can be written back to bytes or streams. Print copies are built
 * into a new Document between the XFA pre-print and post-print actions.
 */
using CaldaTra.Messages;
using Serilog;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using TallComponents.PDF;
using TallComponents.PDF.Actions;
using TallComponents.PDF.Annotations.Markups;
using TallComponents.PDF.DynamicXfa;
using TallComponents.PDF.Forms.Data;
using TallComponents.PDF.Forms.Fields;
using TallComponents.PDF.TextExtraction;

namespace CaldaTra
{
    public class PdfKitDocProxy
    {
        private Document document;
        private global::TallComponents.PDF.OpenOptions openOptions;
        /// <summary>
        /// Created on the first load and reused by every later load.
        /// </summary>
        private global::TallComponents.PDF.JavaScript.Scripting.JavaScriptFactory javascriptFactory;
        private WelvitorHostManager hostManager;
        private readonly FontSubstitutionRegistry _fontRegistry;
        // Bumped on every PDFKit mutation source (field changes, XFA updates, LoadBinary).
        private int changeCount;
        /// <summary>
        /// The volatile read pairs with the Interlocked increments, so readers on other threads see
        /// the latest count.
        /// </summary>
        internal int ChangeCount => Volatile.Read(ref changeCount);
        public DocumentType DocumentType => document.DocumentType;

        internal Document UnderlyingDocument => document;

        public FieldCollection Fields => document.Fields;
        public PageCollection Pages => document.Pages;
        public XfaInfo XfaInfo => document.XfaInfo;

        public byte[] GetBinary()
        {
            byte[] retVal = null;
            if (document != null)
            {
                MemoryStream stream = new MemoryStream();
                // When a signature is already signed, the document is saved only as an appended
                // update, so the signed bytes stay unchanged. Otherwise PDFKit may choose an
                // append or a full rewrite.
                bool saveForSignature = XfaDocument.HasSignedSignature(document);
                document.Write(stream, saveForSignature ? DocumentWriteMode.Append : DocumentWriteMode.AppendOrFull, true);
                retVal = stream.ToArray();
            }
            return retVal;
        }

        public void Reload()
        {
            // Expects a loaded document, because GetBinary yields null without one. With the
            // default overwrite this always rebuilds the document, raises DocumentLoaded and
            // raises changeCount.
            LoadBinary(GetBinary());
        }

        public bool HasDocument()
        {
            return document != null;
        }

        public event System.EventHandler<DocumentLoadedEventArgs> DocumentLoaded;
        public event System.EventHandler<WidgetsChangedEventArgs> WidgetsChanged;

        public class DocumentLoadedEventArgs
        {
        }

        public class WidgetsChangedEventArgs
        {
            public HashSet<string> ChangedWidgetNames { get; set; } = new HashSet<string>();
        }

        /// <summary>
        /// Uses the shared font registry.
        /// </summary>
        public PdfKitDocProxy(WelvitorHostManager hostManager, byte[] binary = null) : this(hostManager, FontSubstitutionRegistry.Instance, binary) { }
        public PdfKitDocProxy(WelvitorHostManager hostManager, FontSubstitutionRegistry fontRegistry, byte[] binary = null)
        {
            this.hostManager = hostManager;
            // A null registry falls back to the shared instance as well.
            _fontRegistry = fontRegistry ?? FontSubstitutionRegistry.Instance;
            // Load new binary, if defined
            if (binary != null)
            {
                LoadBinary(binary);
            }
        }

        public void Clear()
        {
            // Raises no event and leaves changeCount as it is; HasDocument turns false.
            document = null;
        }

        public FormData Export(SubmitFormat submitFormat, bool exportEmpty)
        {
            return document.Export(submitFormat, exportEmpty);
        }

        public void Flatten()
        {
            document.Flatten();
        }

        /// <summary>
        /// These overloads do not reset the stream's Position themselves.
        /// </summary>
        public MemoryStream Write(WriteOptions options)
        {
            MemoryStream stream = new MemoryStream();
            document.Write(stream, options);

            return stream;
        }

        public MemoryStream Write(bool keepOpen)
        {
            MemoryStream stream = new MemoryStream();
            document.Write(stream, keepOpen);

            return stream;
        }

        // Writes a copy of the current document for printing.
        public MemoryStream WriteForPrint(bool includeAnnotations = true)
        {
            // true flattens annotations and false omits them. Keeping live markups is only
            // possible through the other overload.
            return WriteForPrint(includeAnnotations ? PrintCopyAnnotations.Flatten : PrintCopyAnnotations.Omit);
        }

        public MemoryStream WriteForPrint(PrintCopyAnnotations annotations, bool keepAttachments = false, bool flattenWidgetsForXfa = true)
        {
            var xfa = document.XfaInfo;
            // XfaInfo can be null, which skips both action sets. The finally block runs the
            // post-print actions even when building the copy throws.
            xfa?.PrePrintActions.Execute(null);
            try
            {
                return BuildPrintCopy(annotations, keepAttachments, flattenWidgetsForXfa);
            }
            finally
            {
                xfa?.PostPrintActions.Execute(null);
            }
        }

        private MemoryStream BuildPrintCopy(PrintCopyAnnotations annotations, bool keepAttachments, bool flattenWidgetsForXfa)
        {
            var stream = new MemoryStream();
            // The copy goes into a new Document, so the loaded one keeps its live fields.
            var target = new Document();

            if (document.DocumentType == DocumentType.Xfa)
            {
                // Rebuilding these pages empty drops the XFA dynamic form behind them, which is what turns XFA into regular content.
                foreach (var page in document.Pages)
                {
                    var copy = new Page(page.Width, page.Height);
                    foreach (var shape in page.Overlay)
                    {
                        copy.Overlay.Add(shape);
                    }

                    // The predicate ignores the widget, so either every widget is flattened (flag
                    // true) or none is (flag false).
                    foreach (var widget in page.Widgets.Where(_ => flattenWidgetsForXfa))
                    {
                        widget.Flatten(copy.VisualOverlay);
                    }
                    CopyAnnotations(page, copy, annotations);
                    CopyPageOrientation(page, copy);
                    target.Pages.Add(copy);
                }
            }
            else
            {
                // The background keeps the original pixels as the base layer; the widget visuals go on top with PDFKit's own flatten.
                foreach (var page in document.Pages)
                {
                    var copy = new Page(page.Width, page.Height);
                    // flattenWidgetsForXfa does not apply on this path; widgets are always
                    // flattened.
                    copy.VisualOverlay.Add(new global::TallComponents.PDF.Shapes.PageShape(page));
                    foreach (var widget in page.Widgets)
                    {
                        widget.Flatten(copy.VisualOverlay);
                    }
                    CopyAnnotations(page, copy, annotations);
                    CopyPageOrientation(page, copy);
                    target.Pages.Add(copy);
                }
            }

            if (keepAttachments)
            {
                CopyAttachments(target);
            }

            target.Write(stream);
            // Rewound so the caller can read the copy from the start.
            stream.Position = 0;

            return stream;
        }

        // Attachments live on the document rather than on its pages,
        // so they are copied across by hand when the printout is meant to keep them.
        private void CopyAttachments(Document target)
        {
            EmbeddedFileCollection embeddedFiles;
            try
            {
                // If the collection cannot be read, the copy gets no attachments at all. A failure
                // on a single file skips only that file.
                embeddedFiles = document.EmbeddedFiles;
            }
            catch (System.Exception exception)
            {
                Log.Warning(exception, "Leaving the attachments out of the flattened copy: they could not be read");
                return;
            }

            foreach (var embeddedFile in embeddedFiles)
            {
                try
                {
                    // Round-trip the payload so the copy owns its own stream.
                    using (var stream = new MemoryStream())
                    {
                        embeddedFile.Write(stream);
                        stream.Position = 0;

                        var copy = new EmbeddedFile(stream, embeddedFile.FileName, embeddedFile.Name);
                        copy.Description = embeddedFile.Description;
                        copy.MimeType = embeddedFile.MimeType;
                        // Dates are copied only when set, so an unset one keeps the new file's own
                        // default.
                        if (embeddedFile.CreationDate != default)
                        {
                            copy.CreationDate = embeddedFile.CreationDate;
                        }
                        if (embeddedFile.ModificationDate != default)
                        {
                            copy.ModificationDate = embeddedFile.ModificationDate;
                        }

                        target.EmbeddedFiles.Add(copy);
                    }
                }
                catch (System.Exception exception)
                {
                    Log.Warning(exception, "Leaving attachment {Name} out of the flattened copy: it could not be read", embeddedFile.Name);
                }
            }
        }

        private static void CopyPageOrientation(Page source, Page target)
        {
            _ = target.Overlay;
            _ = target.VisualOverlay;
            target.Orientation = source.Orientation;
        }

        // A reply belongs to its parent's thread and the parent draws it; flattening the
        // reply on its own stamps the comment a second time at the wrong spot.
        private static bool IsPrintableMarkup(Markup markup)
        {
            // The annotation must also have its Print flag set.
            return markup.InReplyTo == null && markup.Print;
        }

        private static void CopyAnnotations(Page source, Page target, PrintCopyAnnotations annotations)
        {
            // Any other value, such as Omit, copies no annotations.
            switch (annotations)
            {
                case PrintCopyAnnotations.Flatten:
                    FlattenAnnotations(source, target);
                    break;
                case PrintCopyAnnotations.Keep:
                    KeepAnnotations(source, target);
                    break;
            }
        }

        // Markups stay live annotations on the copy; custom annotations are flattened onto the page.
        private static void KeepAnnotations(Page source, Page target)
        {
            foreach (var markup in source.Markups.Where(IsPrintableMarkup))
            {
                // Markups are added to the copy as annotations rather than drawn onto the page.
                target.Markups.Add(markup);
            }

            foreach (var custom in source.CustomAnnotations)
            {
                if (custom.Print)
                {
                    Flatten(custom, target);
                }
            }
        }

        private static void FlattenAnnotations(Page source, Page target)
        {
            foreach (var markup in source.Markups.Where(IsPrintableMarkup))
            {
                Flatten(markup, target);
            }

            foreach (var custom in source.CustomAnnotations)
            {
                if (custom.Print)
                {
                    Flatten(custom, target);
                }
            }
        }

        // One bad annotation must not cost the whole print.
        private static void Flatten(global::TallComponents.PDF.Annotations.Annotation annotation, Page target)
        {
            try
            {
                annotation.Flatten(target.VisualOverlay);
            }
            catch (System.Exception exception)
            {
                Log.Warning(exception, "Could not flatten {AnnotationType} for printing; it will be missing from the printed page", annotation.GetType().Name);
            }
        }

        public bool LoadBinary(byte[] binary, bool overwriteExisting = true, bool forceReload = false)
        {
            // With the default arguments this always reloads. LoadBinary(bytes, false) on a loaded
            // document returns false and changes nothing, unless forceReload is true.
            if (overwriteExisting || forceReload || document == null)
            {
                // Fresh options are built for each load, so the handlers below are attached once
                // per document. Only the JavaScript factory carries over between loads.
                openOptions = new global::TallComponents.PDF.OpenOptions();
                if (javascriptFactory == null)
                {
                    javascriptFactory = hostManager.Create();
                }
                openOptions.JavaScriptFactory = javascriptFactory;
                openOptions.Xfa.XfaOpenOptions = new XfaOpenOptions()
                {
                    FontFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Fonts),
                    SimulateUserEvents = false
                };

                // attach the font substitution event handler to the XFA options
                openOptions.Xfa.XfaOpenOptions.ResolveFontSubstitution += ResolveFontSubstitution;
                openOptions.Xfa.XfaOpenOptions.DocumentChanged += OnDocumentChanged;
                openOptions.Xfa.XfaOpenOptions.FieldValueChanged += OnFieldValueChanged;

                var memoryStream = new MemoryStream(binary);
                Interlocked.Increment(ref changeCount); // Document recreated → prior render is now stale.
                document = new Document(memoryStream, openOptions);
                // Fields.Changed exists only on the constructed document, so it is subscribed
                // after construction.
                document.Fields.Changed += OnFieldsChanged;

                var pagesRead = document.Pages;
                // Fires after the new document is assigned, so handlers already see it through
                // this proxy.
                DocumentLoaded?.Invoke(this, new DocumentLoadedEventArgs());
                return true;
            }
            return false;
        }

        private void OnFieldValueChanged(Document sender, XfaFieldValueChangedEventArgs e)
        {
            Interlocked.Increment(ref changeCount);
            var eventArgs = new WidgetsChangedEventArgs()
            {
                ChangedWidgetNames = new HashSet<string>()
                {
                    e.Field.FullName
                }
            };
            WidgetsChanged?.Invoke(this, eventArgs);
        }

        private void OnFieldsChanged(FieldCollection sender, FieldsChangedEventArgs e)
        {
            Interlocked.Increment(ref changeCount);
            // The count is raised even for an empty change, but no event is sent for one.
            if (e.Changed.Length == 0)
            {
                return;
            }

            WidgetsChangedEventArgs eventArgs = new WidgetsChangedEventArgs();
            foreach (Field field in e.Changed)
            {
                eventArgs.ChangedWidgetNames.Add(field.FullName);
            }
            WidgetsChanged?.Invoke(this, eventArgs);
        }

        private void OnDocumentChanged(Document sender, XfaDocumentChangedEventArgs e)
        {
            Interlocked.Increment(ref changeCount);
            var eventArgs = new WidgetsChangedEventArgs();
            foreach (var item in e.ChangedWidgets)
            {
                // The keys of ChangedWidgets serve as the widget names.
                eventArgs.ChangedWidgetNames.Add(item.Key);
            }
            WidgetsChanged?.Invoke(this, eventArgs);
        }

        private void ResolveFontSubstitution(Document sender, XfaFontSubstitutionEventArgs e)
        {
            Log.Information("Font substitution requested: '{FontName}' (Bold: {Bold}, Italic: {Italic}, TextLength: {TextLength})",
                e.FontName, e.Bold, e.Italic, e.Text?.Length ?? 0);

            // Without a font name there is nothing to look up; PDFKit falls back to its own resolution.
            if (string.IsNullOrWhiteSpace(e.FontName))
            {
                Log.Warning("Font substitution skipped: empty font name (Bold: {Bold}, Italic: {Italic})", e.Bold, e.Italic);
                return;
            }

            try
            {
                // Bold also sets the weight to Bold; otherwise the weight is Normal.
                var style = new FontStyle(false, false, FontWeight.Normal)
                {
                    IsBold = e.Bold,
                    IsItalic = e.Italic,
                    Weight = e.Bold ? FontWeight.Bold : FontWeight.Normal
                };

                if (_fontRegistry.TryResolveSubstitution(e.FontName, style, out string substitutePath))
                {
                    // FontPath is set only when the registry matches; otherwise PDFKit's own
                    // lookup applies.
                    e.FontPath = substitutePath;
                    Log.Information("Font substitution resolved from registry: '{FontName}' (Bold: {Bold}, Italic: {Italic}) -> '{SubstituteFontPath}'",
                        e.FontName, e.Bold, e.Italic, substitutePath);
                }
                else
                {
                    Log.Information("Font substitution not in registry: '{FontName}' (Bold: {Bold}, Italic: {Italic}); deferring to PDFKit's built-in font resolution",
                        e.FontName, e.Bold, e.Italic);
                }
            }
            catch (System.Exception ex)
            {
                // The error is logged and not rethrown, so the event returns without a substitute
                // path.
                Log.Warning(ex, "Font substitution error for '{FontName}' (Bold: {Bold}, Italic: {Italic})", e.FontName, e.Bold, e.Italic);
            }
        }
    }
}
