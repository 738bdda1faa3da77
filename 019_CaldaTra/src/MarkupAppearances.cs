/*
 * Keeps up to ten opened XFA documents, keyed by appearance source id in least-recently-used
 * order. It loads a document from a PDF file path or a base64 PDF data URI when the id is not
 * cached or the file's write time has changed. Dynamic sources are opened on every call and never
 * cached. When a load fails in a way the loaders mark as needing rendering, a per-id render budget
 * decides whether the caller is told to render. The public members take _gate, and the private
 * helpers that touch the shared dictionaries and lists expect it to be held.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using CaldaTra;
using Serilog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection.Metadata;
using System.Security.Cryptography;
using System.Threading;

public class MarkupAppearances
{
    #region Lifecycle
    /// <summary>
    /// Guards every dictionary and linked list below; C# lock is re-entrant, so AddDocument can
    /// take it again while GetOrOpenLocked already holds it.
    /// </summary>
    private readonly object _gate = new();

    /// <summary>
    /// Document ids in use order: the head is least recently used and evicted first.
    /// </summary>
    private LinkedList<string> _orderedDocumentKeys = new LinkedList<string>();
    private static readonly OpenOptions openWithoutWarning = new OpenOptions { WarnIfDocIsNotXFA = false };

    public MarkupAppearances()
    {
    }

    /// <summary>
    /// IDNode is the entry's own node in _orderedDocumentKeys, so MoveToTop unlinks it without
    /// searching.
    /// </summary>
    private class CacheEntry
    {
        public INativeXfaAPI api;
        public DateTime lastWriteTime;
        public LinkedListNode<string> IDNode;
    }

    public enum RenderRequestScope
    {
        Preview,
        Placement,
    }

    private class RenderBudget
    {
        public DateTime lastWriteTime;
        public int previewRequests;
        public int placementRequests;
        public LinkedListNode<string> IDNode;
    }

    /// <summary>
    /// NeedsRendering is true only when Api is null and the caller is allowed to render instead.
    /// </summary>
    public struct GetOrOpenResult
    {
        public INativeXfaAPI Api;
        public bool NeedsRendering;
    }

    // We cannot have unlimited cache sizes, so we store 10 documents in the cache
    private Dictionary<string, CacheEntry> _documents = new Dictionary<string, CacheEntry>();
    private LinkedList<string> _orderedBudgetKeys = new LinkedList<string>();
    private Dictionary<string, RenderBudget> _renderBudgets = new Dictionary<string, RenderBudget>();
    private const int MaxCachedDocuments = 10;
    private const int MaxTrackedBudgets = 64;
    /// <summary>
    /// Grants per scope for one id, until its write time changes or its budget is forgotten.
    /// </summary>
    private const int MaxRenderRequests = 2;

    /// <summary>
    /// Called only for ids not yet cached; with ten entries present the head is evicted before the
    /// new id is appended, so the count never passes ten.
    /// </summary>
    private void AddDocument(string key, INativeXfaAPI document, DateTime lastWriteTime)
    {
        lock (_gate)
        {
            if (_documents.Count >= MaxCachedDocuments)
            {
                string oldestKey = _orderedDocumentKeys.First.Value;
                _documents.Remove(oldestKey);
                _orderedDocumentKeys.RemoveFirst();
            }

            var cacheEntry = new CacheEntry
            {
                api = document,
                lastWriteTime = lastWriteTime,
                IDNode = _orderedDocumentKeys.AddLast(key)
            };
            _documents[key] = cacheEntry;
        }
    }

    /// <summary>
    /// Caller holds _gate and the key must be cached; relinking at the tail makes it the last
    /// eviction candidate.
    /// </summary>
    private void MoveToTop(string key)
    {
        _orderedDocumentKeys.Remove(_documents[key].IDNode);
        _documents[key].IDNode = _orderedDocumentKeys.AddLast(key);   
    }
    #endregion

    #region PDF Retrievals
    /// <summary>
    /// Blocks until DocumentOpened or DocumentFailedToOpen fires, for at most ten seconds, and
    /// returns null on failure or timeout.
    /// </summary>
    private INativeXfaAPI OpenDocumentSilent(byte[] data)
    {
        XfaDocument document = new XfaDocument();

        // A ManualResetEvent stays set, so an event raised synchronously inside Open is still seen
        // by WaitOne below.
        ManualResetEvent documentOpened = new ManualResetEvent(false);
        bool success = false;

        document.DocumentOpened += (object sender, DocumentOpenedEventArgs e) =>
        {
            success = true;
            documentOpened.Set();
        };

        document.DocumentFailedToOpen += (object sender, DocumentFailedToOpenEventArgs e) =>
        {
            documentOpened.Set();
        };

        var stopwatch_open = new System.Diagnostics.Stopwatch();
        stopwatch_open.Start();

        document.Open(data, "", openWithoutWarning);

        if (!documentOpened.WaitOne(TimeSpan.FromMilliseconds(10000)) || !success)
        {
            Log.Error("Couldn't open cached document.");
            return null;
        }

        return document;
    }

    /// <summary>
    /// UTC write time used for staleness checks, or DateTime.MinValue when the lookup throws.
    /// </summary>
    private DateTime GetLastWriteTime(string filePath)
    {
        try
        {
            return File.GetLastWriteTimeUtc(filePath);
        }
        catch (Exception ex)
        {
            Log.Error(ex, "Error getting last write time for file: {FilePath}", filePath);
            return DateTime.MinValue;
        }
    }

    /// <summary>
    /// needsRendering is true only for null or empty data; a wrong prefix, invalid base64 or a PDF
    /// that fails to open all give false.
    /// </summary>
    private (INativeXfaAPI document, bool needsRendering) GetDocumentFromBinary(string data)
    {
        if (string.IsNullOrEmpty(data))
            return (null, true);

        if (data.StartsWith("data:application/pdf;base64,"))
        {
            ReadOnlySpan<char> pdfSpan = data.AsSpan(("data:application/pdf;base64,").Length);

            // Three bytes per char is more than base64's three bytes per four chars: 8 chars get
            // 24 bytes but decode to at most 6, and Slice trims to decodedLength.
            var decodedPdf = new Span<byte>(new byte[pdfSpan.Length * 3]);
            if (Convert.TryFromBase64Chars(pdfSpan, decodedPdf, out int decodedLength))
            {
                return (OpenDocumentSilent(decodedPdf.Slice(0, decodedLength).ToArray()), false);
            }
            Log.Warning("Failed to convert base64 PDF data.");
            return (null, false);
        }
        Log.Warning("PDF binary does not start with expected prefix.");
        return (null, false);
    }

    /// <summary>
    /// A missing file gives (null, false); an unreadable file or one that won't open gives (null,
    /// true), so the caller may render instead.
    /// </summary>
    private (INativeXfaAPI document, bool needsRendering) GetDocumentFromPath(string path)
    {
        if (File.Exists(path))
        {
            byte[] fileData;
            try
            {
                fileData = File.ReadAllBytes(path);
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Unable to read PDF data for AppearanceSource: {path}", path);
                return (null, true);
            }

            var doc = OpenDocumentSilent(fileData);
            if (doc is null)
            {
                Log.Error("Unable to open PDF for AppearanceSource - it may be password protected: {path}", path);
            }
            return (doc, doc is null);
        }
        else
        {
            Log.Warning("PDF file not found: {path}", path);
            return (null, false);
        }
    }
    #endregion

    #region Render Budgeting

    /// <summary>
    /// Caller holds _gate. Touches the id's position, resets both counters when a given write time
    /// differs from the stored one, and then grants at most two requests per scope. Example: a file
    /// at time T that fails to open yields true, true, false for three preview calls, and after it
    /// changes to T2 the next call is true. Binary sources pass null, so their counts never reset
    /// by time.
    /// </summary>
    private bool TakeRenderRequest(string id, DateTime? fileWriteTime, RenderRequestScope scope)
    {
        RenderBudget budget;
        if (_renderBudgets.TryGetValue(id, out budget))
        {
            _orderedBudgetKeys.Remove(budget.IDNode);
            budget.IDNode = _orderedBudgetKeys.AddLast(id);
            if (fileWriteTime.HasValue && budget.lastWriteTime != fileWriteTime.Value)
            {
                budget.lastWriteTime = fileWriteTime.Value;
                budget.previewRequests = 0;
                budget.placementRequests = 0;
            }
        }
        else
        {
            if (_renderBudgets.Count >= MaxTrackedBudgets)
            {
                string oldestKey = _orderedBudgetKeys.First.Value;
                ForgetRenderBudget(oldestKey);
            }

            budget = new RenderBudget
            {
                lastWriteTime = fileWriteTime ?? DateTime.MinValue,
                IDNode = _orderedBudgetKeys.AddLast(id)
            };
            _renderBudgets[id] = budget;
        }

        if (scope == RenderRequestScope.Preview)
        {
            if (budget.previewRequests >= MaxRenderRequests)
                return false;
            budget.previewRequests++;
            return true;
        }

        if (budget.placementRequests >= MaxRenderRequests)
            return false;
        budget.placementRequests++;
        return true;
    }

    private void ForgetRenderBudget(string id)
    {
        RenderBudget budget;
        if (_renderBudgets.TryGetValue(id, out budget))
        {
            _orderedBudgetKeys.Remove(budget.IDNode);
            _renderBudgets.Remove(id);
        }
    }

    #endregion

    #region WithDocument
    /// <summary>
    /// Only looks in the cache: it never opens, checks staleness or changes use order, and returns
    /// null for an absent id.
    /// </summary>
    public INativeXfaAPI Get(string id)
    {
        lock (_gate)
        {
            return _documents.ContainsKey(id) ? _documents[id].api : null;
        }
    }

    public GetOrOpenResult GetOrOpen(AppearanceSource appearanceSource, RenderRequestScope scope = RenderRequestScope.Placement)
    {
        lock (_gate)
        {
            return GetOrOpenLocked(appearanceSource, scope);
        }
    }

    /// <summary>
    /// Runs <paramref name="use"/> with the retrieved or opened document while holding the
    /// document lock, so that work on a document is serialised. Use this rather than
    /// <see cref="GetOrOpen"/> when the document is handed to a renderer.
    /// </summary>
    public T WithDocument<T>(AppearanceSource appearanceSource, RenderRequestScope scope, Func<INativeXfaAPI, T> use, out bool needsRendering)
    {
        lock (_gate)
        {
            GetOrOpenResult result = GetOrOpenLocked(appearanceSource, scope);
            needsRendering = result.NeedsRendering;
            // With no document, use is not called and default(T) is returned, while needsRendering
            // is still set.
            return result.Api is not null ? use(result.Api) : default;
        }
    }

    public bool WithDocument(AppearanceSource appearanceSource, RenderRequestScope scope, Action<INativeXfaAPI> use, out bool needsRendering)
    {
        return WithDocument(appearanceSource, scope, api => { use(api); return true; }, out needsRendering);
    }

    // Caller must hold _gate.
    private GetOrOpenResult GetOrOpenLocked(AppearanceSource appearanceSource, RenderRequestScope scope)
    {
        bool needsRendering = false;
        DateTime fileWriteTime = appearanceSource.IsBinary ? DateTime.MinValue : GetLastWriteTime(appearanceSource.SourcePdf);
        bool staleDocument = false;

        // Dynamic sources skip the cache and the budgets and are opened anew on every call.
        if (!appearanceSource.IsDynamic && _documents.ContainsKey(appearanceSource.Id))
        {
            var existing = _documents[appearanceSource.Id];
            MoveToTop(appearanceSource.Id);
            // Stale when the current write time differs from the stored one; a binary source is
            // reused only if its entry was stored with MinValue.
            staleDocument = existing.lastWriteTime != fileWriteTime;

            if (!staleDocument)
            {
                RenderBudget budget;
                // A budget for the same write time is dropped, and one recorded against another
                // write time is kept; a fresh cached hit never asks for rendering.
                if (!_renderBudgets.TryGetValue(appearanceSource.Id, out budget) ||
                    budget.lastWriteTime == existing.lastWriteTime)
                {
                    ForgetRenderBudget(appearanceSource.Id);
                }

                return new GetOrOpenResult
                {
                    Api = existing.api,
                    NeedsRendering = needsRendering
                };
            }
        }

        INativeXfaAPI document = null;

        if (appearanceSource.IsBinary)
        {
            (document, needsRendering) = GetDocumentFromBinary(appearanceSource.Data);
            // The loader's request to render is honoured only while this id's budget for the scope
            // lasts.
            if (needsRendering && !appearanceSource.IsDynamic)
            {
                needsRendering = TakeRenderRequest(appearanceSource.Id, null, scope);
            }
        }
        else
        {
            var documentResult = GetDocumentFromPath(appearanceSource.SourcePdf);
            document = documentResult.document;
            if (documentResult.needsRendering && !appearanceSource.IsDynamic)
            {
                needsRendering = TakeRenderRequest(appearanceSource.Id, fileWriteTime, scope);
            }
        }
        // The returned needsRendering is, for dynamic sources, the loader's flag unchanged.
        if (document is null)
        {
            Log.Error("Document ID: {ID}", appearanceSource.Id);
            return new GetOrOpenResult { Api = null, NeedsRendering = needsRendering };
        }

        if (!appearanceSource.IsDynamic)
        {
            // For binary sources the stored write time comes from a budget holding a real write
            // time, else from an existing cache entry, else stays MinValue.
            if (appearanceSource.IsBinary)
            {
                RenderBudget budget;
                if (_renderBudgets.TryGetValue(appearanceSource.Id, out budget) &&
                    budget.lastWriteTime != DateTime.MinValue)
                {
                    fileWriteTime = budget.lastWriteTime;
                }
                else if (_documents.TryGetValue(appearanceSource.Id, out var existingDocument))
                {
                    fileWriteTime = existingDocument.lastWriteTime;
                }
            }

            // A successful open clears the id's budget, so later failures start with a full
            // allowance.
            ForgetRenderBudget(appearanceSource.Id);

            // A stale entry is updated in place; MoveToTop already put its node at the tail, so
            // nothing is evicted.
            if (staleDocument)
            {
                _documents[appearanceSource.Id].api = document;
                _documents[appearanceSource.Id].lastWriteTime = fileWriteTime;
            }
            else
            {
                AddDocument(appearanceSource.Id, document, fileWriteTime);
            }
        }

        // Both loaders ask for rendering only when they return no document, so needsRendering is
        // already false here.
        return new GetOrOpenResult
        {
            Api = document,
            NeedsRendering = false
        };
    }
    #endregion
}
