using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;

namespace CaldaTra
{
    /// <summary>
    /// Represents font style attributes (bold, italic, weight) for matching.
    /// </summary>
    public record FontStyle(bool IsBold = false, bool IsItalic = false, FontWeight Weight = FontWeight.Normal)
    {
        /// <summary>
        /// Returns a string representation of the font style (e.g., "Bold Italic", "Regular").
        /// </summary>
        public override string ToString()
        {
            // For example, Light italic gives "Light Italic", and Normal weight with no flags
            // gives "Regular".
            var parts = new List<string>();

            if (Weight != FontWeight.Normal)
            {
                parts.Add(Weight.ToString());
            }

            if (IsBold)
            {
                parts.Add("Bold");
            }

            if (IsItalic)
            {
                parts.Add("Italic");
            }

            return parts.Any() ? string.Join(" ", parts) : "Regular";
        }
    }

    /// <summary>
    /// Represents a mapping from a source font family to a target font family with available style variants.
    /// </summary>
    public class FontFamilyMapping
    {
        /// <summary>
        /// The source font family name to map from (e.g., "Atlas Grotesk", "Myriad Pro").
        /// </summary>
        public string SourceFamilyName { get; set; }

        /// <summary>
        /// The target font family name to map to (e.g., "Fira Sans", "Source Sans Pro").
        /// </summary>
        public string TargetFamilyName { get; set; }

        /// <summary>
        /// Dictionary mapping font styles to file paths in the target family.
        /// </summary>
        public Dictionary<FontStyle, string> StyleVariants { get; set; }

        /// <summary>
        /// Optional default font file path to use when requested style is not found.
        /// </summary>
        public string DefaultFontFile { get; set; }

        /// <summary>
        /// Gets or sets the base path from which target font files should be loaded relative to.
        /// If set, font file names will be combined with this path when GetFontFileForStyle is called.
        /// </summary>
        public string BasePath { get; set; }

        public FontFamilyMapping()
        {
            StyleVariants = new Dictionary<FontStyle, string>();
        }

        public FontFamilyMapping(string sourceFamilyName, string targetFamilyName)
        {
            SourceFamilyName = sourceFamilyName;
            TargetFamilyName = targetFamilyName;
            StyleVariants = new Dictionary<FontStyle, string>();
        }

        /// <summary>
        /// Adds a style variant mapping to this family.
        /// </summary>
        public FontFamilyMapping WithVariant(FontStyle style, string fontFileName)
        {
            // A duplicate style replaces the earlier file. Because FontStyle is a record, styles
            // that are equal in all three fields count as duplicates.
            StyleVariants[style] = fontFileName;
            return this;
        }

        /// <summary>
        /// Sets the default font file for this family.
        /// </summary>
        public FontFamilyMapping WithDefault(string fontFileName)
        {
            DefaultFontFile = fontFileName;
            return this;
        }

        /// <summary>
        /// Sets the base path for loading font files. All font file names will be combined with this path.
        /// </summary>
        public FontFamilyMapping WithBasePath(string basePath)
        {
            BasePath = basePath;
            return this;
        }

        /// <summary>
        /// Finds the appropriate font file for the requested style, or returns the closest match.
        /// </summary>
        public string GetFontFileForStyle(FontStyle requestedStyle)
        {
            // Exact match first
            if (StyleVariants.TryGetValue(requestedStyle, out var exactMatch))
            {
                // An exact match needs all three fields to be equal. For example, a Myriad Pro
                // bold request at Normal weight finds no entry.
                return CombinePath(exactMatch);
            }

            // Find closest match by prioritizing weight matches, then bold/italic
            var bestMatch = new KeyValuePair<FontStyle, string>();
            // Each unit of weight difference costs 10 and each bold or italic mismatch costs 1, so
            // the flags only decide between equal weight distances. A difference of 1 with both
            // flags wrong (score 12) still beats a difference of 2 with both flags right (score
            // 20). On a tie, the first variant enumerated is kept, since only a strictly lower
            // score replaces it.
            var bestScore = int.MaxValue;

            foreach (var variant in StyleVariants)
            {
                var score = 0;

                // Weight matching is most important
                var weightDiff = Math.Abs((int)variant.Key.Weight - (int)requestedStyle.Weight);
                score += weightDiff * 10;

                // Bold/Italic matching
                if (variant.Key.IsBold != requestedStyle.IsBold) score += 1;
                if (variant.Key.IsItalic != requestedStyle.IsItalic) score += 1;

                if (score < bestScore)
                {
                    bestScore = score;
                    bestMatch = variant;
                }
            }

            // The value stays null only when no variant is registered or the winning variant has a
            // null file name. Only then is the default file used.
            if (bestMatch.Value != null)
            {
                return CombinePath(bestMatch.Value);
            }

            return string.IsNullOrEmpty(DefaultFontFile) ? null : CombinePath(DefaultFontFile);
        }

        private string CombinePath(string fontFileName)
        {
            // Null or empty names give null, so callers never receive the bare base path.
            if (string.IsNullOrEmpty(fontFileName))
            {
                return null;
            }

            if (!string.IsNullOrEmpty(BasePath))
            {
                return System.IO.Path.Combine(BasePath, fontFileName);
            }

            return fontFileName;
        }
    }
}
