/*
 * Builds a stylesheet of @font-face rules from the font files in one directory and writes it to
 * fonts.css only when its text has changed. GenerateFontsCssIfNeeded checks the directories, asks
 * GenerateFontsCss for the full text, compares it with the existing file and moves a temporary
 * file into place. GenerateFontsCss derives each file's family, weight and style from its file
 * name through ParseFontInfo, groups and sorts them, and picks a format() hint with GetFontFormat.
 * It then appends twelve fixed rules that point the Standard 14 PDF family names at local()
 * substitutes. The directory is scanned again on every call.
 */
using System.IO;
using System.Linq;
using System.Text;

namespace CaldaTra.Server
{
    /// <summary>
    /// Generates a fonts.css file dynamically from fonts in the fonts directory.
    /// Parses font file names to detect font weight and style variants
    /// (e.g. "OpenSans-Bold.ttf" → weight 700; "OpenSans-Thin.ttf" → weight 100)
    /// and produces <c>@font-face</c> rules for every family/weight/style combination.
    /// </summary>
    public static class FontsCssGenerator
    {
        /// <summary>
        /// Writes fonts.css for the fonts directory when it is missing or out of date.
        /// Returns the path of the file, or null if it could not be generated.
        /// </summary>
        public static string GenerateFontsCssIfNeeded(string fontsDirectory, string baseUrl, string outputDirectory = null)
        {
            // Every failure below, from directory access to writing, ends in the outer catch,
            // which logs and returns null instead of throwing.
            try
            {
                // A missing fonts directory returns null before any output directory is created.
                if (!Directory.Exists(fontsDirectory))
                {
                    Serilog.Log.Warning("Fonts directory not found at {FontsDirectory}", fontsDirectory);
                    return null;
                }

                // With no output directory given, the file goes in a CaldaTra/fonts subfolder of
                // the user's local application data folder.
                if (string.IsNullOrWhiteSpace(outputDirectory))
                {
                    var localAppData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
                    outputDirectory = Path.Combine(localAppData, "CaldaTra", "fonts");
                }

                if (!Directory.Exists(outputDirectory))
                {
                    // CreateDirectory also creates any missing parent folders.
                    Directory.CreateDirectory(outputDirectory);
                    Serilog.Log.Information("Created fonts CSS output directory at {OutputDirectory}", outputDirectory);
                }

                // Generate combined fonts.css with all fonts
                var fontsCssPath = Path.Combine(outputDirectory, "fonts.css");
                // The text is rebuilt on every call, so the up-to-date test below compares against
                // the current contents of the fonts directory, not against file timestamps.
                var fontsCssContent = GenerateFontsCss(fontsDirectory, baseUrl);

                // On an exact string match the file is not rewritten, so its timestamp stays as it
                // was.
                if (File.Exists(fontsCssPath) && File.ReadAllText(fontsCssPath) == fontsCssContent)
                {
                    Serilog.Log.Information("fonts.css at {FontsCssPath} is up to date", fontsCssPath);
                    return fontsCssPath;
                }

                // The new text goes to a uniquely named file beside fonts.css. The GUID in N
                // format adds 32 hex digits, so parallel callers never write the same temporary
                // file. fonts.css is then replaced by a single overwriting move rather than being
                // rewritten in place.
                var temporaryPath = $"{fontsCssPath}.{System.Guid.NewGuid():N}.tmp";
                File.WriteAllText(temporaryPath, fontsCssContent);
                try
                {
                    File.Move(temporaryPath, fontsCssPath, overwrite: true);
                }
                catch (System.Exception ex) when ((ex is IOException || ex is System.UnauthorizedAccessException) && File.Exists(fontsCssPath))
                {
                    // Reached only for IO or access errors while a fonts.css already exists, for
                    // example one held open elsewhere. The temporary file is removed and the
                    // existing fonts.css is kept and its path returned. With no existing file, the
                    // error goes to the outer catch instead.
                    File.Delete(temporaryPath);
                    Serilog.Log.Warning(ex, "Could not replace {FontsCssPath}; keeping the existing file", fontsCssPath);
                    return fontsCssPath;
                }

                // Logged only after a successful move, so this message means the file on disk now
                // holds the generated text.
                Serilog.Log.Information("Generated fonts.css at {FontsCssPath} (reading fonts from {FontsDirectory})", fontsCssPath, fontsDirectory);

                return fontsCssPath;
            }
            catch (System.Exception ex)
            {
                // If the default was already applied, outputDirectory here holds that defaulted
                // path.
                Serilog.Log.Error(ex, "Error generating fonts.css. FontsDirectory: {FontsDirectory}, OutputDirectory: {OutputDirectory}", fontsDirectory, outputDirectory);
                return null;
            }
        }

        public static string GenerateFontsCss(string fontsDirectory, string baseUrl)
        {
            // Scans only the top level of fontsDirectory, once per extension. A face shipped as
            // both .ttf and .woff gets one rule per file, each with the same family, weight and
            // style.
            var fontFiles = Directory.GetFiles(fontsDirectory, "*.ttf")
                .Concat(Directory.GetFiles(fontsDirectory, "*.otf"))
                .Concat(Directory.GetFiles(fontsDirectory, "*.woff"))
                .Concat(Directory.GetFiles(fontsDirectory, "*.woff2"))
                .ToList();

            var sb = new StringBuilder();
            sb.AppendLine("/* Dynamically Generated Font Face Definitions */");
            sb.AppendLine();

            // With no font files, the family rules and the usage note are skipped. The Standard 14
            // rules are still appended, so the stylesheet always holds at least those twelve
            // rules.
            if (fontFiles.Any())
            {
                // Each file becomes a record of its name, bare extension and parsed family, weight
                // and style. Records are grouped by parsed family, and the groups are ordered by
                // family name; for example, OpenSans-Bold.ttf and OpenSans-Italic.woff2 both fall
                // under 'Open Sans'.
                var parsedFonts = fontFiles
                    .Select(file => new
                    {
                        FullPath = file,
                        FileName = Path.GetFileName(file),
                        Extension = Path.GetExtension(file).TrimStart('.'),
                        FontInfo = ParseFontInfo(Path.GetFileNameWithoutExtension(file))
                    })
                    .GroupBy(f => f.FontInfo.FontFamily)
                    .OrderBy(g => g.Key);

                foreach (var group in parsedFonts)
                {
                    sb.AppendLine($"/* {group.Key} Family */");

                    // Within a family, rules run by numeric weight, then by style text, so at
                    // weight 400 'italic' comes before 'normal' and 'normal' before 'oblique'.
                    var family = group
                        .OrderBy(f => f.FontInfo.Weight)
                        .ThenBy(f => f.FontInfo.Style);

                    foreach (var font in family)
                    {
                        // The extension was already stripped of its dot, so it arrives as, for
                        // example, 'woff2'.
                        var format = GetFontFormat(font.Extension);
                        sb.AppendLine("@font-face {");
                        sb.AppendLine($"    font-family: '{group.Key}';");
                        // The URL is baseUrl, then /fonts/, then the file name exactly as on disk,
                        // so baseUrl is expected without a trailing slash. With baseUrl B and
                        // OpenSans-Bold.ttf, this reads url('B/fonts/OpenSans-Bold.ttf')
                        // format('truetype').
                        sb.AppendLine($"    src: url('{baseUrl}/fonts/{font.FileName}') format('{format}');");
                        // Weight and style come from ParseFontInfo, so OpenSans-Bold.ttf is
                        // declared as weight 700 with style normal.
                        sb.AppendLine($"    font-weight: {font.FontInfo.Weight};");
                        sb.AppendLine($"    font-style: {font.FontInfo.Style};");
                        sb.AppendLine("}");
                        sb.AppendLine();
                    }
                }

                sb.AppendLine("/* Usage Example:");
                sb.AppendLine(" * body { font-family: 'FontName', sans-serif; font-weight: 400; }");
                sb.AppendLine(" */");
            }

            // Alias the Adobe Standard 14 PDF base fonts to installed
            // metric-compatible substitutes.
            AppendStandard14Faces(sb);

            // Only the text is returned; GenerateFontsCssIfNeeded does the writing.
            return sb.ToString();
        }

        /// <summary>
        /// Twelve entries: four styles each for Times, Helvetica and Courier. Family is the CSS
        /// family name emitted, and LocalName, RawId and FallbackLocalName are installed font names
        /// tried through local(). Bold and Italic choose weight 700 or 400 and style italic or
        /// normal. Each style is its own family, so 'Times-Bold' is a separate family declared at
        /// weight 700, not a bold face of 'Times-Roman'.
        /// </summary>
        private static readonly (string Family, string LocalName, string FallbackLocalName, string RawId, bool Bold, bool Italic)[] Standard14Map =
        {
            ("Times-Roman", "Times New Roman", "TimesNewRomanPSMT", "Liberation Serif", false, false),
            ("Times-Bold", "Times New Roman Bold", "TimesNewRomanPS-BoldMT", "Liberation Serif Bold", true, false),
            ("Times-Italic", "Times New Roman Italic", "TimesNewRomanPS-ItalicMT", "Liberation Serif Italic", false, true),
            ("Times-BoldItalic", "Times New Roman Bold Italic", "TimesNewRomanPS-BoldItalicMT", "Liberation Serif Bold Italic", true, true),
            ("Helvetica", "Arial", "ArialMT", "Liberation Sans", false, false),
            ("Helvetica-Bold", "Arial Bold", "Arial-BoldMT", "Liberation Sans Bold", true, false),
            ("Helvetica-Oblique", "Arial Italic", "Arial-ItalicMT", "Liberation Sans Italic", false, true),
            ("Helvetica-BoldOblique", "Arial Bold Italic", "Arial-BoldItalicMT", "Liberation Sans Bold Italic", true, true),
            ("Courier", "Courier New", "CourierNewPSMT", "Liberation Mono", false, false),
            ("Courier-Bold", "Courier New Bold", "CourierNewPS-BoldMT", "Liberation Mono Bold", true, false),
            ("Courier-Oblique", "Courier New Italic", "CourierNewPS-ItalicMT", "Liberation Mono Italic", false, true),
            ("Courier-BoldOblique", "Courier New Bold Italic", "CourierNewPS-BoldItalicMT", "Liberation Mono Bold Italic", true, true)
        };

        private static void AppendStandard14Faces(StringBuilder sb)
        {
            // The blank line and heading separate these fixed rules from the file-based rules
            // written before them.
            sb.AppendLine();
            sb.AppendLine("/* Adobe Standard 14 Font Substitutes (installed metric-compatible fonts) */");
            sb.AppendLine();

            foreach (var entry in Standard14Map)
            {
                sb.AppendLine("@font-face {");
                sb.AppendLine($"    font-family: '{entry.Family}';");
                // local() sources are tried in the order LocalName, RawId, Family,
                // FallbackLocalName. For Helvetica-Oblique that is Arial Italic, Liberation Sans
                // Italic, Helvetica-Oblique, then Arial-ItalicMT. The Oblique names are still
                // declared with font-style italic.
                sb.AppendLine($"    src: local('{entry.LocalName}'), local('{entry.RawId}'), local('{entry.Family}'), local('{entry.FallbackLocalName}');");
                sb.AppendLine($"    font-weight: {(entry.Bold ? "700" : "400")};");
                sb.AppendLine($"    font-style: {(entry.Italic ? "italic" : "normal")};");
                // With swap, text renders in a fallback face until the local font is resolved.
                sb.AppendLine("    font-display: swap;");
                sb.AppendLine("}");
                sb.AppendLine();
            }
        }

        // Parse font information from file name
        private static (string FontFamily, int Weight, string Style) ParseFontInfo(string fileNameWithoutExtension)
        {
            // Infers family, weight and style purely from the file name. At most one style keyword
            // and one weight keyword are recognised, each found keyword is cut out of the name,
            // trailing '-' or '_' are trimmed and camelCase is split. Example: OpenSans-BoldItalic
            // gives style italic and leaves OpenSans-Bold; 'bold' then gives weight 700 and leaves
            // OpenSans-; trimming and splitting give ('Open Sans', 700, 'italic').
            string fontFamily = fileNameWithoutExtension;
            int weight = 400; // Default regular weight
            string style = "normal"; // Default normal style

            // Check for style indicators
            var lowerFileName = fileNameWithoutExtension.ToLowerInvariant();

            // Italic is tested before oblique, so a name holding both words is treated as italic
            // and keeps the word Oblique in its family.
            if (lowerFileName.Contains("italic"))
            {
                style = "italic";
                // Remove "Italic" from family name (case-insensitive)
                fontFamily = System.Text.RegularExpressions.Regex.Replace(fontFamily, "Italic", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Trim();
                // Clean up common patterns like "-Italic" or "_Italic"
                fontFamily = System.Text.RegularExpressions.Regex.Replace(fontFamily, "-Italic", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Trim();
                fontFamily = System.Text.RegularExpressions.Regex.Replace(fontFamily, "_Italic", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Trim();
            }
            else if (lowerFileName.Contains("oblique"))
            {
                style = "oblique";
                // Remove "Oblique" from family name (case-insensitive)
                fontFamily = System.Text.RegularExpressions.Regex.Replace(fontFamily, "Oblique", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Trim();
                // Clean up common patterns like "-Oblique" or "_Oblique"
                fontFamily = System.Text.RegularExpressions.Regex.Replace(fontFamily, "-Oblique", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Trim();
                fontFamily = System.Text.RegularExpressions.Regex.Replace(fontFamily, "_Oblique", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Trim();
            }

            // Check for weight indicators
            if (lowerFileName.Contains("thin"))
            {
                // Weight keywords are substring tests on the whole lowercased name, tried in this
                // order, and the first match wins. Compound words come before their parts, so
                // ExtraLight yields 200 rather than 300, and SemiBold or ExtraBold yield 600 or
                // 800 rather than 700.
                weight = 100;
                // Regex.Replace with IgnoreCase removes every occurrence wherever it sits in the
                // name, not only a trailing suffix.
                fontFamily = System.Text.RegularExpressions.Regex.Replace(fontFamily, "Thin", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Trim();
                fontFamily = System.Text.RegularExpressions.Regex.Replace(fontFamily, "-Thin", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Trim();
                fontFamily = System.Text.RegularExpressions.Regex.Replace(fontFamily, "_Thin", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Trim();
            }
            else if (lowerFileName.Contains("extralight") || lowerFileName.Contains("extra-light") || lowerFileName.Contains("extra_light"))
            {
                weight = 200;
                fontFamily = System.Text.RegularExpressions.Regex.Replace(fontFamily, "ExtraLight", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Trim();
                fontFamily = System.Text.RegularExpressions.Regex.Replace(fontFamily, "Extra-Light", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Trim();
                fontFamily = System.Text.RegularExpressions.Regex.Replace(fontFamily, "Extra_Light", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Trim();
                fontFamily = System.Text.RegularExpressions.Regex.Replace(fontFamily, "-ExtraLight", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Trim();
                fontFamily = System.Text.RegularExpressions.Regex.Replace(fontFamily, "_ExtraLight", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Trim();
            }
            else if (lowerFileName.Contains("light"))
            {
                weight = 300;
                fontFamily = System.Text.RegularExpressions.Regex.Replace(fontFamily, "Light", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Trim();
                fontFamily = System.Text.RegularExpressions.Regex.Replace(fontFamily, "-Light", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Trim();
                fontFamily = System.Text.RegularExpressions.Regex.Replace(fontFamily, "_Light", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Trim();
            }
            else if (lowerFileName.Contains("medium"))
            {
                // Medium is tested before the bold forms, so a name holding both words gets 500.
                weight = 500;
                fontFamily = System.Text.RegularExpressions.Regex.Replace(fontFamily, "Medium", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Trim();
                fontFamily = System.Text.RegularExpressions.Regex.Replace(fontFamily, "-Medium", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Trim();
                fontFamily = System.Text.RegularExpressions.Regex.Replace(fontFamily, "_Medium", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Trim();
            }
            else if (lowerFileName.Contains("semibold") || lowerFileName.Contains("semi-bold") || lowerFileName.Contains("semi_bold"))
            {
                weight = 600;
                fontFamily = System.Text.RegularExpressions.Regex.Replace(fontFamily, "Semibold", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Trim();
                fontFamily = System.Text.RegularExpressions.Regex.Replace(fontFamily, "SemiBold", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Trim();
                fontFamily = System.Text.RegularExpressions.Regex.Replace(fontFamily, "Semi-Bold", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Trim();
                fontFamily = System.Text.RegularExpressions.Regex.Replace(fontFamily, "Semi_Bold", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Trim();
                fontFamily = System.Text.RegularExpressions.Regex.Replace(fontFamily, "-Semibold", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Trim();
                fontFamily = System.Text.RegularExpressions.Regex.Replace(fontFamily, "_Semibold", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Trim();
            }
            else if (lowerFileName.Contains("extrabold") || lowerFileName.Contains("extra-bold") || lowerFileName.Contains("extra_bold"))
            {
                weight = 800;
                fontFamily = System.Text.RegularExpressions.Regex.Replace(fontFamily, "ExtraBold", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Trim();
                fontFamily = System.Text.RegularExpressions.Regex.Replace(fontFamily, "Extra-Bold", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Trim();
                fontFamily = System.Text.RegularExpressions.Regex.Replace(fontFamily, "Extra_Bold", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Trim();
                fontFamily = System.Text.RegularExpressions.Regex.Replace(fontFamily, "-ExtraBold", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Trim();
                fontFamily = System.Text.RegularExpressions.Regex.Replace(fontFamily, "_ExtraBold", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Trim();
            }
            else if (lowerFileName.Contains("bold"))
            {
                // Reached only when no thin, light, medium, semibold or extrabold form matched.
                weight = 700;
                fontFamily = System.Text.RegularExpressions.Regex.Replace(fontFamily, "Bold", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Trim();
                fontFamily = System.Text.RegularExpressions.Regex.Replace(fontFamily, "-Bold", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Trim();
                fontFamily = System.Text.RegularExpressions.Regex.Replace(fontFamily, "_Bold", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Trim();
            }
            else if (lowerFileName.Contains("black"))
            {
                // Black is tested after bold, so a name holding both words gets 700 and keeps
                // Black in its family.
                weight = 900;
                fontFamily = System.Text.RegularExpressions.Regex.Replace(fontFamily, "Black", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Trim();
                fontFamily = System.Text.RegularExpressions.Regex.Replace(fontFamily, "-Black", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Trim();
                fontFamily = System.Text.RegularExpressions.Regex.Replace(fontFamily, "_Black", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Trim();
            }
            else if (lowerFileName.Contains("regular"))
            {
                // Regular keeps the default weight 400 and only strips the word; a name with no
                // weight keyword also gets 400 but keeps its full text.
                weight = 400;
                fontFamily = System.Text.RegularExpressions.Regex.Replace(fontFamily, "Regular", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Trim();
                fontFamily = System.Text.RegularExpressions.Regex.Replace(fontFamily, "-Regular", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Trim();
                fontFamily = System.Text.RegularExpressions.Regex.Replace(fontFamily, "_Regular", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Trim();
            }

            // Clean up trailing separators
            fontFamily = fontFamily.TrimEnd('-', '_');

            // Insert spaces before capital letters in camelCase family names
            // e.g., "OpenSans" -> "Open Sans", "RobotoMono" -> "Roboto Mono"
            fontFamily = System.Text.RegularExpressions.Regex.Replace(fontFamily, @"([a-z])([A-Z])", "$1 $2");

            // Separators inside the name survive, and only a lowercase letter followed by an
            // uppercase one triggers a split, so Source-Code-Pro stays unchanged and digits never
            // cause a space.
            return (fontFamily, weight, style);
        }

        // Get font format from extension
        private static string GetFontFormat(string extension)
        {
            // The extension is lowercased, so OTF and otf map alike; any extension not listed is
            // declared as truetype.
            switch (extension.ToLowerInvariant())
            {
                case "ttf":
                    return "truetype";
                case "otf":
                    return "opentype";
                case "woff":
                    return "woff";
                case "woff2":
                    return "woff2";
                case "eot":
                    return "embedded-opentype";
                case "svg":
                    return "svg";
                default:
                    return "truetype";
            }
        }
    }
}
