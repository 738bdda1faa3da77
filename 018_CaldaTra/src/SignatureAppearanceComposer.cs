namespace CaldaTra;

using TallComponents.PDF;
using TallComponents.PDF.Fonts;
using TallComponents.PDF.Shapes;

/// <summary>
/// Composes the drawing of a certificate based signature onto the rectangle a signature form
/// field reserves, with the signer's name and optionally a logo.
/// </summary>
internal static class SignatureAppearanceComposer
{
    /// <summary>
    /// The largest logo accepted, in bytes.
    /// </summary>
    internal const long MaxLogoBytes = 10L * 1024 * 1024;

    // Space kept clear at each edge of the rectangle, in points.
    private const double Inset = 1;

    // Cap on the signer's name size: well above any point size the rectangle allows, so the
    // typesetter decides the real size.
    private const double MaxNameFontSize = 1000;

    /// <summary>
    /// Whether <c>path</c> is a PDF file on a local disk that reading may admit: an absolute
    /// path, a <c>.pdf</c> file, and not on a network volume.
    /// </summary>
    internal static bool IsLocalPdfPath(string path)
    {
        // Paths starting with two slashes or backslashes are network shares, rejected before the
        // drive is queried. Relative paths are rejected so the file read does not depend on the
        // working directory.
        if (string.IsNullOrEmpty(path) || !Path.IsPathFullyQualified(path) ||
            path.StartsWith("\\\\") || path.StartsWith("//") ||
            !string.Equals(Path.GetExtension(path), ".pdf", StringComparison.OrdinalIgnoreCase))
        {
            return false;
        }

        // A fully qualified path always has a root, so the null-forgiving operator holds here.
        // Mapped network drives are caught by the drive type.
        return new DriveInfo(Path.GetPathRoot(path)!).DriveType != DriveType.Network;
    }

    /// <summary>The areas the graphic and the text of a rectangle are cut into.</summary>
    internal readonly record struct Regions(Box? Graphic, Box? Text);

    /// <summary>A rectangle on a page, every value in points.</summary>
    internal readonly record struct Box(double X, double Y, double Width, double Height);

    /// <summary>
    /// Cuts a W by H rectangle into what draws the graphic and what draws the text, both inset
    /// from the edges.
    /// </summary>
    internal static Regions Layout(double width, double height, bool hasGraphic, bool hasText)
    {
        // Clamped at zero so a rectangle narrower than twice the inset yields empty regions rather
        // than negative sizes; HasArea then skips them.
        var inner = new Box(
            Inset,
            Inset,
            Math.Max(0, width - (2 * Inset)),
            Math.Max(0, height - (2 * Inset)));

        if (!hasGraphic)
        {
            return new Regions(null, hasText ? inner : null);
        }

        if (!hasText)
        {
            return new Regions(inner, null);
        }

        // A wide or square rectangle is split side by side, graphic on the left; a tall one is
        // split top and bottom, graphic in the upper half.
        if (width >= height)
        {
            var half = inner.Width / 2;
            return new Regions(
                inner with { Width = half },
                inner with { X = inner.X + half, Width = half });
        }
        else
        {
            var half = inner.Height / 2;
            return new Regions(
                inner with { Y = inner.Y + half, Height = half },
                inner with { Height = half });
        }
    }

    /// <summary>
    /// Fits a content W by H block into a box, keeping its proportion and centring it.
    /// </summary>
    internal static Box FitCentred(Box box, double contentWidth, double contentHeight)
    {
        // Content with no positive size cannot be scaled, so it takes the whole box.
        if (contentWidth <= 0 || contentHeight <= 0)
        {
            return box;
        }

        // The smaller ratio wins so the content fits both ways. Example: a 100 by 40 box with 50
        // by 50 content gives scale 0.8, a 40 by 40 block at X + 30.
        var scale = Math.Min(box.Width / contentWidth, box.Height / contentHeight);
        var width = contentWidth * scale;
        var height = contentHeight * scale;
        return new Box(box.X + ((box.Width - width) / 2), box.Y + ((box.Height - height) / 2), width, height);
    }

    /// <summary>
    /// Draws the signature block: the logo or the signer's name fitted into its region, the text
    /// beside or under it. With no graphic to draw the text takes the whole rectangle.
    /// </summary>
    internal static ShapeCollection Compose(double width, double height, SignatureAppearanceSpec spec)
    {
        var logo = spec.Layout == SignatureLayout.NameAndLogo ? OpenLogo(spec.LogoPath, MaxLogoBytes) : null;
        // When a name-and-logo layout has no readable logo it falls back: to the name alone if
        // there is one, otherwise to the logo-only layout.
        var layout = spec.Layout == SignatureLayout.NameAndLogo && logo is null
            ? string.IsNullOrEmpty(spec.Name) ? SignatureLayout.LogoOnly : SignatureLayout.NameOnly
            : spec.Layout;

        var hasText = !string.IsNullOrEmpty(spec.Text);
        var hasGraphic = layout != SignatureLayout.LogoOnly;
        var regions = Layout(width, height, hasGraphic, hasText);

        // The whole rectangle is one shape collection, so it lands at the offset the widget
        // already places it at.
        var shapes = new ShapeCollection(width, height);

        if (regions.Graphic is { } graphic && HasArea(graphic))
        {
            if (layout == SignatureLayout.NameAndLogo)
            {
                // The layout can only still be NameAndLogo here when OpenLogo returned a page, so
                // logo is not null.
                var fitted = FitCentred(graphic, logo!.Width, logo.Height);
                shapes.Add(new PageShape(logo, fitted.X, fitted.Y, fitted.Width, fitted.Height, false));
            }
            else
            {
                // No logo to draw: the signer's name is typeset tall.
                shapes.Add(Text(graphic, spec.Name ?? "", MaxNameFontSize, centred: !hasText));
            }
        }

        if (regions.Text is { } text && HasArea(text))
        {
            // Only a positive, finite cap is passed on; zero, negative, NaN or infinity leave the
            // size to the typesetter.
            var cap = spec.MaxFontSize > 0 && double.IsFinite(spec.MaxFontSize) ? (double?)spec.MaxFontSize : null;
            shapes.Add(Text(text, spec.Text, cap, centred: false));
        }

        return shapes;
    }

    private static bool HasArea(Box box) => box.Width > 0 && box.Height > 0;

    /// <summary>
    /// The text block, its height measured at its biggest fitting size, sitting in the middle
    /// of its region.
    /// </summary>
    private static ShapeCollection Text(Box box, string text, double? maxFontSize, bool centred)
    {
        var block = new MultilineTextShape(0, box.Height, box.Width)
        {
            Height = box.Height,
            HorizontalAlignment = centred ? HorizontalAlignment.Center : HorizontalAlignment.Left,
        };

        if (maxFontSize is { } cap)
        {
            block.MaxFontSize = cap;
        }

        // Whitespace is kept, so the text is what was asked for rather than a squeeze of it.
        block.Fragments.Add(new Fragment(text, Font.Helvetica, 0) { PreserveWhiteSpace = true });

        // The block is moved down by half the height its text leaves unused.
        var spare = Math.Max(0, box.Height - block.MeasuredHeight);
        // Half the spare height is taken off Y, so the text sits centred vertically in its region.
        return new ShapeCollection(box.X, box.Y - (spare / 2), box.Width, box.Height) { block };
    }

    /// <summary>
    /// Opens a logo's first page for the signature to draw, or null when the file is not a
    /// local PDF, is too large or cannot be read.
    /// </summary>
    internal static Page? OpenLogo(string path, long maxBytes = MaxLogoBytes)
    {
        try
        {
            if (!IsLocalPdfPath(path))
            {
                Serilog.Log.Warning(
                    "The signature logo {Path} is not a PDF file on a local disk; drawing the signature without it",
                    path);
                return null;
            }

            var file = new FileInfo(path);
            if (!file.Exists)
            {
                Serilog.Log.Warning("The signature logo {Path} does not exist; drawing the signature without it", path);
                return null;
            }

            // Checked before reading so an oversized file is never loaded.
            if (file.Length > maxBytes)
            {
                Serilog.Log.Warning(
                    "The signature logo {Path} is {Length} bytes, over the {Max} byte limit; drawing the signature without it",
                    path, file.Length, maxBytes);
                return null;
            }

            // The whole file is read into memory, which closes it before the document is parsed;
            // the size check above bounds this read.
            var document = new Document(new MemoryStream(File.ReadAllBytes(path)));
            if (document.Pages.Count == 0)
            {
                Serilog.Log.Warning("The signature logo {Path} has no pages; drawing the signature without it", path);
                return null;
            }

            // Only the first page is drawn; any further pages are ignored.
            return document.Pages[0];
        }
        catch (Exception ex)
        {
            // Any failure to read or parse the logo is logged and the signature is drawn without
            // it rather than failing.
            Serilog.Log.Warning(ex, "The signature logo {Path} cannot be read; drawing the signature without it", path);
            return null;
        }
    }
}
