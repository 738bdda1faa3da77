using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using CaldaTra.Native;
using TallComponents.PDF;
using TallComponents.PDF.Fonts;

namespace CaldaTra.Native.Pdfkit;

/// <summary>
/// Embedded-font manager: registers the document's embedded (non-Standard-14) fonts under
/// deterministic ids, serves their WOFF bytes, and — for a caller's own font that has
/// no embedded program of its own — substitutes the same-family embedded font.
/// <para>
/// <b>Not thread-safe</b>: an instance belongs to one document and holds no locks.
/// </para>
/// </summary>
public sealed class EmbeddedFontManager
{
    private readonly Document _doc;

    /// <summary>
    /// Yields a font's usable embedded program bytes, or null when it has none. Production calls
    /// <see cref="FontExporter"/>; tests may inject a fake.
    /// </summary>
    private readonly Func<Font, byte[]?> _program;
    private bool _documentFontsScanned;

    /// <summary>
    /// The document's fonts, keyed by <see cref="Font.Name"/>. Built on first use and kept
    /// for the lifetime of this manager.
    /// </summary>
    private Dictionary<string, Font>? _documentFontsByName;

    public EmbeddedFontManager(Document doc) : this(doc, EmbeddedFontProgram)
    {
    }

    /// <summary><paramref name="program"/> is injectable for tests; see <see cref="_program"/>.</summary>
    internal EmbeddedFontManager(Document doc, Func<Font, byte[]?> program)
    {
        // Both arguments are checked here so that later calls can use the fields without null
        // checks.
        _doc = doc ?? throw new ArgumentNullException(nameof(doc));
        _program = program ?? throw new ArgumentNullException(nameof(program));
    }

    /// <summary>A font's embedded program bytes, or null when the font cannot be exported.</summary>
    private static byte[]? EmbeddedFontProgram(Font font) =>
        FontExporter.CanExport(font) ? FontExporter.GetEmbeddedFontProgram(font) : null;

    private readonly Dictionary<string, FontEntry> _fonts = new(StringComparer.Ordinal);

    /// <summary>
    /// The resolved substitute for a caller's own font, keyed by the caller's font id and holding
    /// null when no same-family embedded font exists, so the family scan and matcher run once
    /// per font rather than once per appearance.
    /// </summary>
    private readonly Dictionary<string, EmbeddedFontInfo?> _substituteByFontId = new(StringComparer.Ordinal);
    private readonly Dictionary<string, byte[]> _woffCache = new(StringComparer.Ordinal);

    /// <summary>
    /// The appearance decision per font object. Keyed by identity and weakly held, so it is
    /// collected together with the font.
    /// </summary>
    private readonly ConditionalWeakTable<Font, Decision> _appearanceDecisions = new();

    /// <summary>
    /// Font names whose program proved unusable on the foreign-program path, so such a name
    /// is probed once per document rather than once per appearance.
    /// </summary>
    private readonly HashSet<string> _foreignMissByName = new(StringComparer.Ordinal);

    /// <summary>
    /// Registers <paramref name="font"/> and returns its metadata; the WOFF bytes are produced
    /// lazily by <see cref="GetWoff"/>. Returns null for Standard-14 fonts (no embedded
    /// program — the reader substitutes them locally). Idempotent: re-registering the same
    /// font name returns the same entry.
    /// </summary>
    public EmbeddedFontInfo? RegisterFont(Font font)
    {
        // A null font is treated like a font with nothing to serve.
        if (font == null) return null;

        // The subset prefix (ABCDEF+) is stripped for identity and lookup; the id is still
        // derived from the raw name.
        string rawName = font.Name ?? "";
        string strippedName = StripSubsetPrefix(rawName);

        // Standard 14 fonts: no embedded file — the reader substitutes them.
        if (Standard14.Contains(strippedName)) return null;

        // The id comes from the raw name, prefix included. Two subsets of one face therefore get
        // two ids and two entries.
        string fontId = GenerateFontId(rawName);
        // The program is read only the first time an id is seen. After that the stored entry
        // answers, even if a different Font object is passed with the same name.
        FontEntry entry = Probe(font, fontId, strippedName);

        // The caller's own font is embedded and reports its program: serve it as is.
        if (entry.IsEmbedded) return Serve(entry);

        // No program: serve the same-family embedded face where the document has one, or nothing.
        return ResolveFamilySubstitute(entry);
    }

    /// <summary>
    /// Registration for a font used by an appearance. The decision is a pure function of the
    /// font, so it is memoised per font object in <see cref="_appearanceDecisions"/>.
    /// </summary>
    public EmbeddedFontInfo? RegisterAppearanceFont(Font font)
    {
        if (font == null) return null;

        // The result is wrapped in a Decision so that a cached null answer (Standard-14 or no
        // program) can be told apart from "not decided yet".
        if (_appearanceDecisions.TryGetValue(font, out Decision? decision)) return decision.Info;

        EmbeddedFontInfo? info = Decide(font);
        // AddOrUpdate, not Add, so a second decision for the same object replaces the first
        // instead of throwing.
        _appearanceDecisions.AddOrUpdate(font, new Decision { Info = info });
        return info;
    }

    /// <summary>
    /// The appearance decision: null for a Standard-14 font; the regular registration when the
    /// document holds the same font under this name; otherwise the foreign-program registration.
    /// </summary>
    private EmbeddedFontInfo? Decide(Font font)
    {
        string rawName = font.Name ?? "";
        string strippedName = StripSubsetPrefix(rawName);
        // Standard-14 fonts are rejected before any document lookup or program read.
        if (Standard14.Contains(strippedName)) return null;

        Font? documentFont = DocumentFont(rawName);
        // Even when the names match, a font object holding a different program takes the foreign
        // path. Otherwise it would be served under the document font's id and bytes.
        if (documentFont is not null && IsSameFontAs(documentFont, font, rawName, strippedName))
            return RegisterFont(font);

        return RegisterForeignFont(font, rawName, strippedName);
    }

    /// <summary>
    /// Whether <paramref name="font"/> is the same font the document already holds under its
    /// name: the same object, or a program with the same SHA-256. Two fonts that both lack a
    /// usable program count as the same.
    /// </summary>
    private bool IsSameFontAs(Font documentFont, Font font, string fontName, string strippedName)
    {
        if (ReferenceEquals(documentFont, font)) return true;

        // This goes through Probe, so it also registers the document font under its name id and
        // caches the hash. Later lookups for that name do not read the program again.
        byte[]? documentHash = Probe(documentFont, GenerateFontId(fontName), strippedName).ProgramHash;
        byte[]? fontHash = ProgramHashOf(font);

        // Two fonts with no usable program count as the same, while a program on one side only
        // counts as different. For example, null and null gives true, and null against a hash
        // gives false.
        return documentHash is null ? fontHash is null : fontHash is not null && documentHash.AsSpan().SequenceEqual(fontHash);
    }

    /// <summary>
    /// Registers a usable embedded program that differs from the one the document holds under
    /// the same name. Its id is derived from the name and the program hash, so one name can
    /// serve several programs. A name whose program is missing is remembered in
    /// <see cref="_foreignMissByName"/> and not probed again.
    /// </summary>
    private EmbeddedFontInfo? RegisterForeignFont(Font font, string fontName, string strippedName)
    {
        // Misses are keyed by raw name, not stripped name. So "ABCDEF+Arial" and "GHIJKL+Arial"
        // are each probed once.
        if (_foreignMissByName.Contains(fontName)) return null;

        byte[]? program = ReadProgram(font);
        // Both null and zero-length programs count as missing.
        if (program is not { Length: > 0 })
        {
            // Only misses are remembered. A usable program is deduplicated by its id in _fonts
            // instead.
            _foreignMissByName.Add(fontName);
            return null;
        }

        byte[] programHash = SHA256.HashData(program);
        string fontId = GenerateForeignFontId(fontName, programHash);
        // The same name with the same program bytes yields the same id, so a repeat reuses the
        // existing entry.
        if (!_fonts.TryGetValue(fontId, out FontEntry? entry))
        {
            entry = new FontEntry
            {
                Id = fontId,
                Font = font,
                FamilyName = font.FamilyName ?? strippedName,
                ProgramSize = program.Length,
                ProgramHash = programHash,
                IsForeign = true,
            };
            _fonts[fontId] = entry;
        }

        return Serve(entry);
    }

    /// <summary>
    /// The document's own font object for <paramref name="fontName"/>, or null when the
    /// document has none. The lookup is built once (<see cref="_documentFontsByName"/>);
    /// keyed by name, first hit wins.
    /// </summary>
    private Font? DocumentFont(string fontName)
    {
        // The field is assigned before enumeration starts, so a failed enumeration is not retried.
        // Whatever names were added before the failure stay usable.
        if (_documentFontsByName == null)
        {
            _documentFontsByName = new Dictionary<string, Font>(StringComparer.Ordinal);
            try
            {
                foreach (Font? documentFont in _doc.Fonts)
                {
                    // TryAdd keeps the first font seen for a duplicated name. Unnamed fonts share
                    // the key "".
                    if (documentFont != null) _documentFontsByName.TryAdd(documentFont.Name ?? "", documentFont);
                }
            }
            catch (Exception exception)
            {
                // A document whose fonts cannot be enumerated degrades to the
                // document-independent path; the warning keeps the failure visible.
                Serilog.Log.Warning(exception, "EmbeddedFontManager could not enumerate the document's fonts by name");
            }
        }

        return _documentFontsByName.GetValueOrDefault(fontName);
    }

    /// <summary>SHA-256 of <paramref name="font"/>'s usable embedded program, or null.</summary>
    private byte[]? ProgramHashOf(Font font)
    {
        byte[]? program = ReadProgram(font);
        return program is { Length: > 0 } ? SHA256.HashData(program) : null;
    }

    /// <summary>
    /// The entry for <paramref name="fontId"/>, created once and shared.
    /// </summary>
    private FontEntry Probe(Font font, string fontId, string strippedName)
    {
        if (_fonts.TryGetValue(fontId, out FontEntry? existing)) return existing;

        byte[]? program = ReadProgram(font);
        var entry = new FontEntry
        {
            Id = fontId,
            Font = font,
            FamilyName = font.FamilyName ?? strippedName,
            ProgramSize = program?.Length ?? 0,
            ProgramHash = program is { Length: > 0 } ? SHA256.HashData(program) : null,
        };
        _fonts[fontId] = entry;
        return entry;
    }

    /// <summary>Reads the font's embedded program, or null when it cannot be read.</summary>
    private byte[]? ReadProgram(Font font)
    {
        try
        {
            return _program(font);
        }
        catch (Exception exception)
        {
            // Fail-soft, but logged, so a read failure does not look identical to a
            // genuinely program-less font.
            Serilog.Log.Warning(exception, "Could not read the embedded program of {FontName}", font.Name);
            return null;
        }
    }

    /// <summary>The entry's served metadata, built once.</summary>
    private static EmbeddedFontInfo Serve(FontEntry entry) =>
        entry.Info ??= new EmbeddedFontInfo
        {
            Id = entry.Id,
            BaseName = entry.Font.Name ?? "",
            FamilyName = entry.FamilyName,
            Bold = entry.Font.Bold,
            Italic = entry.Font.Italic,
            Embedded = true,
        };

    /// <summary>
    /// A face for a caller's own font that has no embedded program: the same-family embedded
    /// font with matching bold/italic bits, or null when the document has none.
    /// </summary>
    private EmbeddedFontInfo? ResolveFamilySubstitute(FontEntry entry)
    {
        // Memoised per font, including the "no substitute" outcome.
        if (_substituteByFontId.TryGetValue(entry.Id, out EmbeddedFontInfo? cached))
            return cached;

        ScanDocumentFonts();
        string? substituteId = SelectSubstituteFontId(
            entry.FamilyName,
            entry.Font.Bold,
            entry.Font.Italic,
            entry.Id,
            Candidates(),
            id => _fonts[id].ProgramSize);
        // The indexer cannot miss here, because every candidate id was taken from _fonts.
        EmbeddedFontInfo? info = substituteId is null ? null : Serve(_fonts[substituteId]);

        // A null result is stored too, so a font with no substitute skips the scan and matcher
        // next time.
        _substituteByFontId[entry.Id] = info;
        if (info != null)
            Serilog.Log.Information(
                "Font {FontName} has no embedded program; reusing same-family embedded font {SubstituteName} (fontId={FontId})",
                entry.Font.Name, info.BaseName, info.Id);
        return info;
    }

    /// <summary>The registry's embedded, non-foreign faces, projected to the matcher's inputs.</summary>
    private IEnumerable<FontFace> Candidates() =>
        _fonts.Values.Where(e => e.IsEmbedded && !e.IsForeign).Select(e => e.Face);

    /// <summary>
    /// Which registry font stands in for a caller's own font — a pure function of its family
    /// name, its bold/italic bits, the requesting font's id (excluded), and the candidate set.
    /// Among matching candidates the largest program wins; on a size tie the ordinally lower
    /// font id wins, so the result does not depend on enumeration order.
    /// </summary>
    internal static string? SelectSubstituteFontId(
        string familyName, bool bold, bool italic, string requestingFontId,
        IEnumerable<FontFace> candidates, Func<string, int> programSize)
    {
        string? familyKey = FamilyKey(familyName, bold, italic);
        // A blank family name never matches anything, so there is no substitute.
        if (familyKey is null || candidates is null) return null;
        string? best = null;
        // Starting below zero lets the first matching candidate win even with a program size of 0.
        int bestSize = -1;
        foreach (FontFace candidate in candidates)
        {
            // The requesting font is skipped so it cannot substitute for itself. Family keys
            // compare case-insensitively, so "arial|True|False" matches "Arial|True|False".
            if (string.Equals(candidate.FontId, requestingFontId, StringComparison.Ordinal)
                || !string.Equals(FamilyKey(candidate.FamilyName, candidate.Bold, candidate.Italic),
                       familyKey, StringComparison.OrdinalIgnoreCase))
                continue;
            int size = programSize(candidate.FontId);
            // While best is still null, CompareOrdinal puts null before any string, so the tie
            // branch cannot fire. The first match wins through the size test. For example, sizes
            // 500 for "f1a" and 500 for "f0b" end with "f0b".
            if (size > bestSize || (size == bestSize && string.CompareOrdinal(candidate.FontId, best) < 0))
            {
                best = candidate.FontId;
                bestSize = size;
            }
        }
        return best;
    }

    /// <summary>
    /// Registers the document's non-Standard-14 fonts in the id-keyed registry. Lazy and one-shot.
    /// </summary>
    private void ScanDocumentFonts()
    {
        if (_documentFontsScanned) return;
        // The flag is set before the loop, so a throwing enumeration is attempted only once per
        // manager.
        _documentFontsScanned = true;
        try
        {
            foreach (Font? documentFont in _doc.Fonts)
            {
                if (documentFont == null) continue;
                string rawName = documentFont.Name ?? "";
                string strippedName = StripSubsetPrefix(rawName);
                if (Standard14.Contains(strippedName)) continue;
                // Probe registers each face without serving it. These entries stay out of
                // Enumerate and GetWoff until chosen as a substitute.
                Probe(documentFont, GenerateFontId(rawName), strippedName);
            }
        }
        catch (Exception exception)
        {
            // Enumeration failure only costs the substitute; the registry keeps whatever
            // was already read.
            Serilog.Log.Warning(exception, "EmbeddedFontManager could not enumerate the document's fonts for family substitution");
        }
    }

    /// <summary>
    /// Trimmed family name plus the bold/italic bits; null for a blank family name.
    /// </summary>
    private static string? FamilyKey(string familyName, bool bold, bool italic)
    {
        // Only the family name is trimmed. For example, " Arial " with bold and not italic gives
        // "Arial|True|False".
        return string.IsNullOrWhiteSpace(familyName) ? null : $"{familyName.Trim()}|{bold}|{italic}";
    }

    /// <summary>
    /// Only entries that have been served appear here, including substitutes and foreign fonts.
    /// Program-less entries do not.
    /// </summary>
    public IList<EmbeddedFontInfo> Enumerate() =>
        _fonts.Values.Where(e => e.Info != null).Select(e => e.Info).ToList()!;

    public byte[]? GetWoff(string fontId)
    {
        if (string.IsNullOrEmpty(fontId)) return null;
        // Only successful conversions are cached, so a font that failed is converted again on the
        // next call.
        if (_woffCache.TryGetValue(fontId, out byte[]? hit)) return hit;
        // An entry with no Info has never been served, such as a face seen only by the scan. It
        // gets no WOFF.
        if (!_fonts.TryGetValue(fontId, out FontEntry? entry) || entry.Info == null) return null;

        try
        {
            using var dest = new MemoryStream();
            // A false return is logged separately from an exception, so the two failure kinds stay
            // distinguishable in the log.
            if (!FontExporter.GenerateWoff(entry.Font, dest))
            {
                Serilog.Log.Warning("FontExporter.GenerateWoff returned false for font {FontName} (fontId={FontId})", entry.Font.Name, fontId);
                return null;
            }
            // The cached array is the same instance on every later call for this id.
            return _woffCache[fontId] = dest.ToArray();
        }
        catch (Exception ex)
        {
            Serilog.Log.Warning(ex, "EmbeddedFontManager.GetWoff({FontId}) failed", fontId);
            return null;
        }
    }

    /// <summary>
    /// Removes a subset prefix of six uppercase ASCII letters followed by '+'; any other name
    /// is returned unchanged.
    /// </summary>
    private static string StripSubsetPrefix(string baseFont)
    {
        // The length must be above 7 so that at least one character follows the '+'.
        // "ABCDEF+Arial" becomes "Arial", while "ABCDEF+" and "AbCDEF+Arial" are returned
        // unchanged.
        if (baseFont.Length > 7 && baseFont[6] == '+')
        {
            for (int i = 0; i < 6; i++)
            {
                if (!char.IsAsciiLetterUpper(baseFont[i])) return baseFont;
            }
            return baseFont.Substring(7);
        }
        return baseFont;
    }

    // ISO 32000-1 §9.6.2.2 — fonts defined by reference, not by embedded file. The reader
    // substitutes these locally.
    private static readonly HashSet<string> Standard14 = new(StringComparer.Ordinal)
    {
        "Times-Roman", "Times-Bold", "Times-Italic", "Times-BoldItalic",
        "Helvetica", "Helvetica-Bold", "Helvetica-Oblique", "Helvetica-BoldOblique",
        "Courier", "Courier-Bold", "Courier-Oblique", "Courier-BoldOblique",
        "Symbol", "ZapfDingbats",
    };

    /// <summary>
    /// The four values the substitute matcher reads, projected out of <see cref="FontEntry"/> so
    /// the selection is unit-testable with no document and no font bytes.
    /// </summary>
    internal readonly record struct FontFace(string FontId, string FamilyName, bool Bold, bool Italic);

    /// <summary>
    /// The appearance decision for one font object, held weakly in <see cref="_appearanceDecisions"/>.
    /// </summary>
    private sealed class Decision
    {
        public EmbeddedFontInfo? Info { get; init; }
    }

    private sealed class FontEntry
    {
        /// <summary>
        /// Hash of the font's raw name, or — for a foreign entry — of the name and the
        /// program hash.
        /// </summary>
        public required string Id { get; init; }

        public required Font Font { get; init; }

        public required string FamilyName { get; init; }

        public required int ProgramSize { get; init; }

        /// <summary>
        /// True for a program that differs from the one the document holds under the same
        /// name; such entries are never offered as family substitutes.
        /// </summary>
        public bool IsForeign { get; init; }

        /// <summary>
        /// SHA-256 of the embedded program. Null when no program could be read.
        /// </summary>
        public byte[]? ProgramHash { get; init; }

        /// <summary>
        /// The served metadata, built once.
        /// </summary>
        public EmbeddedFontInfo? Info { get; set; }

        /// <summary>
        /// True when a non-empty program could be read from the font.
        /// </summary>
        public bool IsEmbedded => ProgramSize > 0;

        /// <summary>The matcher's projection of this entry.</summary>
        public FontFace Face => new(Id, FamilyName, Font.Bold, Font.Italic);
    }

    /// <summary>
    /// Deterministic id from the font name.
    /// </summary>
    private static string GenerateFontId(string fontName)
    {
        byte[] utf8 = Encoding.UTF8.GetBytes(fontName);
        return FontId(SHA256.HashData(utf8));
    }

    /// <summary>
    /// Id for a program-distinct entry: the document name plus the program hash, so one
    /// name can serve two programs under two ids.
    /// </summary>
    private static string GenerateForeignFontId(string fontName, byte[] programHash)
    {
        using IncrementalHash hash = IncrementalHash.CreateHash(HashAlgorithmName.SHA256);
        // The name bytes go in before the program hash. Changing this order changes every foreign
        // id.
        hash.AppendData(Encoding.UTF8.GetBytes(fontName));
        hash.AppendData(programHash);
        return FontId(hash.GetHashAndReset());
    }

    /// <summary>First 4 bytes of the hash, lowercase-hex with a leading "f" (9 chars total).</summary>
    private static string FontId(byte[] hash) => "f" + Convert.ToHexString(hash, 0, 4).ToLowerInvariant();
}
