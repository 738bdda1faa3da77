using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace CaldaTra;

/// <summary>
/// Registry for font family mappings from source to target font files.
/// Thread-safe, with a shared instance for global font substitution management.
/// </summary>
public class FontSubstitutionRegistry
{
    private readonly ConcurrentDictionary<string, FontFamilyMapping> mappings;
    private readonly ConcurrentDictionary<string, string> familyNameCache;
    private readonly ConcurrentDictionary<(string FontName, FontStyle Style), FontStyle> enhancedStyleCache;

    /// <summary>
    /// Gets the single shared instance of the font substitution registry.
    /// </summary>
    public static FontSubstitutionRegistry Instance
    {
        get => instance.Value;
    }

    public FontSubstitutionRegistry()
    {
        // Keys are normalized and compared ignoring case, so lookups tolerate differences in
        // casing and separators.
        mappings = new ConcurrentDictionary<string, FontFamilyMapping>(StringComparer.OrdinalIgnoreCase);
        familyNameCache = new ConcurrentDictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        enhancedStyleCache = new ConcurrentDictionary<(string, FontStyle), FontStyle>();
    }

    /// <summary>
    /// Registers a font family mapping for global use.
    /// </summary>
    /// <param name="mapping">The font family mapping to register.</param>
    /// <exception cref="ArgumentNullException">Thrown when mapping is null.</exception>
    /// <exception cref="ArgumentException">Thrown when SourceFamilyName is empty.</exception>
    public void RegisterMapping(FontFamilyMapping mapping)
    {
        ArgumentNullException.ThrowIfNull(mapping);
        
        if (string.IsNullOrWhiteSpace(mapping.SourceFamilyName))
        {
            throw new ArgumentException("Source family name cannot be empty.", nameof(mapping));
        }

        // Normalize family name for consistent lookup
        var normalizedName = NormalizeFamilyKey(mapping.SourceFamilyName);
        // Last registration wins. Names that differ only by case, spaces, hyphens or underscores,
        // such as "Open Sans" and "open-sans", share one key.
        mappings[normalizedName] = mapping;
    }

    /// <summary>
    /// Removes a font family mapping from the registry.
    /// </summary>
    /// <param name="sourceFamilyName">The source family name to remove.</param>
    /// <returns>True if the mapping was removed, false if it wasn't found.</returns>
    public bool RemoveMapping(string sourceFamilyName)
    {
        return mappings.TryRemove(NormalizeFamilyKey(sourceFamilyName), out _);
    }

    /// <summary>
    /// Clears all registered font mappings.
    /// </summary>
    public void ClearMappings()
    {
        // All three are cleared together. RemoveMapping leaves the caches alone, since they hold
        // only name-derived values and no mapping data.
        mappings.Clear();
        familyNameCache.Clear();
        enhancedStyleCache.Clear();
    }

    /// <summary>
    /// Gets the count of registered mappings.
    /// </summary>
    public int Count => mappings.Count;

    /// <summary>
    /// Attempts to resolve a target font path for a given source font and style.
    /// </summary>
    /// <param name="sourceFontName">The original font name to look up.</param>
    /// <param name="style">The font style (bold, italic) to match.</param>
    /// <param name="substituteFontPath">The resolved target font path, or null if no mapping found.</param>
    /// <returns>True if a mapping was found, false otherwise.</returns>
    public bool TryResolveSubstitution(string sourceFontName, FontStyle style, out string? substituteFontPath)
    {
        substituteFontPath = null;

        if (string.IsNullOrWhiteSpace(sourceFontName))
        {
            return false;
        }

        // Extract base family name (remove style suffixes like "-Bold", "Italic")
        // Use cached extracted name for better performance
        var baseFamilyName = familyNameCache.GetOrAdd(sourceFontName, ExtractFamilyName);

        // Look up mapping, trying the full name first so families whose name ends in a style word still match
        if (mappings.TryGetValue(NormalizeFamilyKey(sourceFontName), out var mapping) ||
            mappings.TryGetValue(NormalizeFamilyKey(baseFamilyName), out mapping))
        {
            // Enhance style detection from font name itself, not just the style parameter
            // Cache enhanced styles for frequently looked-up fonts to avoid repeated string operations
            var cacheKey = (sourceFontName, style);
            // Keyed by the exact incoming name and style, so "Arial Bold" and "ARIAL BOLD" get
            // separate entries, unlike the case-insensitive family cache. The stored style depends
            // only on the name and style, never on the mappings, so entries stay valid after
            // registration changes.
            var enhancedStyle = enhancedStyleCache.GetOrAdd(cacheKey, key => EnhanceStyleFromFontName(key.FontName, key.Style));
            substituteFontPath = mapping.GetFontFileForStyle(enhancedStyle);
            // A mapping can exist with no file for the resolved style, and that case also returns
            // false.
            return substituteFontPath != null;
        }

        return false;
    }
    
    /// <summary>
    /// Extracts base font family name by removing style suffixes like "-Bold", "Italic", etc.
    /// </summary>
    /// <param name="fontName">Original font name.</param>
    /// <returns>Base family name.</returns>
    private static string ExtractFamilyName(string fontName)
    {
        var result = fontName.Trim();
        
        // Common style suffixes to remove
        var changed = true;
        while (changed)
        {
            changed = false;
            foreach (var suffix in CommonSuffixes)
            {
                // Match both space-separated (FontName Bold) and hyphenated (FontName-Bold)
                var spaceSeparatedHyphenated = "-" + suffix.TrimStart();
                string? foundSuffix = null;
                
                if (result.EndsWith(suffix, StringComparison.OrdinalIgnoreCase))
                {
                    foundSuffix = suffix;
                }
                else if (result.EndsWith(spaceSeparatedHyphenated, StringComparison.OrdinalIgnoreCase))
                {
                    foundSuffix = spaceSeparatedHyphenated;
                }
                
                if (foundSuffix is not null)
                {
                    result = result[..^foundSuffix.Length].Trim();
                    changed = true;
                    // Restarting from the top of the list keeps the longest-first order in force
                    // for every pass. "Foo Bold Italic" therefore needs two passes.
                    break; // Restart loop to handle nested suffixes
                }
            }
        }

        return result;
    }
    
    /// <summary>
    /// Normalizes a font family name for consistent dictionary keys by removing whitespace, hyphens and underscores.
    /// </summary>
    /// <param name="familyName">Font family name to normalize.</param>
    /// <returns>Normalized family name (whitespace/hyphens/underscores removed).</returns>
    private static string NormalizeFamilyKey(string familyName)
    {
        if (string.IsNullOrEmpty(familyName))
        {
            // Null or empty input is returned unchanged.
            return familyName;
        }
        
        var result = new char[familyName.Length];
        var resultIndex = 0;
        foreach (var c in familyName)
        {
            if (!char.IsWhiteSpace(c) && c != '-' && c != '_')
            {
                result[resultIndex++] = c;
            }
        }

        // Returns the original string when nothing was removed, so no new string is allocated.
        // Example: "Open Sans" becomes "OpenSans".
        if (resultIndex != familyName.Length)
        {
            return new string(result, 0, resultIndex);
        }

        return familyName;
    }
    
    /// <summary>
    /// Common font weight/style suffixes to remove when extracting base family name.
    /// </summary>
    private static readonly string[] CommonSuffixes =
    [
        // Longer matches first to prevent partial stripping
        " Extra Light", " ExtraLight", " Extra Bold", " ExtraBold",
        " Semi Bold", " SemiBold",
        " Condensed", " Extended",
        " Black", " Bold", " Medium", " Regular", " Light", " Thin",
        " Italic", " Oblique"
    ];

    /// <summary>
    /// Lazy's default mode is thread-safe, so concurrent first accesses create only one instance.
    /// </summary>
    private static readonly Lazy<FontSubstitutionRegistry> instance = new(() => new FontSubstitutionRegistry());

    /// <summary>
    /// Enhances font style detection by examining the font name itself.
    /// Font names often contain style keywords that should override the generic style detection.
    /// </summary>
    private static FontStyle EnhanceStyleFromFontName(string fontName, FontStyle baseStyle)
    {
        var lowerName = fontName.ToLowerInvariant();
        
        // Check for italic keywords
        var isItalic = baseStyle.IsItalic || 
                      lowerName.Contains("italic") || 
                      lowerName.Contains("oblique");
        
        // Check for bold-related keywords
        var isBold = baseStyle.IsBold;
        var weight = baseStyle.Weight;
        
        // Specific checks for font weight keywords in the font name
        if (lowerName.Contains("black"))
        {
            weight = FontWeight.Black;
            isBold = true;
        }
        else if (lowerName.Contains("extrabold") || lowerName.Contains("extra bold"))
        {
            weight = FontWeight.ExtraBold;
            isBold = true;
        }
        else if (lowerName.Contains("semibold") || lowerName.Contains("semi bold"))
        {
            // SemiBold and lighter weights keep the caller's bold flag instead of forcing it on.
            weight = FontWeight.SemiBold;
        }
        else if (lowerName.Contains("bold"))
        {
            weight = FontWeight.Bold;
            isBold = true;
        }
        else if (lowerName.Contains("medium"))
        {
            weight = FontWeight.Medium;
        }
        else if (lowerName.Contains("extralight") || lowerName.Contains("extra light"))
        {
            weight = FontWeight.ExtraLight;
        }
        else if (lowerName.Contains("light"))
        {
            weight = FontWeight.Light;
        }
        else if (lowerName.Contains("thin"))
        {
            weight = FontWeight.Thin;
        }
        else if (baseStyle.IsBold)
        {
            weight = FontWeight.Bold;
        }
        
        return new FontStyle(isBold, isItalic, weight);
    }

    /// <summary>
    /// Gets all registered mapping family names.
    /// </summary>
    public IEnumerable<string> GetRegisteredFamilies()
    {
        // Copied into a list so callers get a snapshot, with names in the casing they were
        // registered with.
        return mappings.Values.Select(m => m.SourceFamilyName).ToList();
    }

    /// <summary>
    /// Checks if a mapping exists for a given source family name.
    /// </summary>
    public bool HasMapping(string sourceFamilyName)
    {
        return mappings.ContainsKey(NormalizeFamilyKey(sourceFamilyName));
    }

    /// <summary>
    /// Gets the mapping for a given source family name, or null if not found.
    /// </summary>
    public FontFamilyMapping? GetMapping(string sourceFamilyName)
    {
        mappings.TryGetValue(NormalizeFamilyKey(sourceFamilyName), out var mapping);
        return mapping;
    }
}
