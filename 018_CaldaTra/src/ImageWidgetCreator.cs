/*
 * Converts PDF image fields into ImageWidget objects carrying the picture as a base64 data URI,
 * and reads such URIs back into the field. ExtractImageBytes encodes the stored bitmap, and
 * ExtractImage wraps those bytes as a data URI. The visual-settings override places the widget
 * where the single image actually appears in the widget's appearance. It falls back to the base
 * placement when that appearance cannot be measured.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using TallComponents.PDF;
using TallComponents.PDF.Annotations.Appearances;
using TallComponents.PDF.Annotations.Widgets;
using TallComponents.PDF.Forms.Fields;
namespace CaldaTra;

public class ImageWidgetCreator : WidgetCreator
{
    /// <summary>
    /// Returns null when the field holds no image. Unknown formats are written as PNG.
    /// </summary>
    public byte[] ExtractImageBytes(ImageField imageField, ImageFormat format)
    {
        if (imageField.ImageValue == null)
        {
            return null;
        }

        // Tiff, Png and Jpeg map to the matching bitmap format; anything else becomes Png.
        var fileFormat = format switch
        {
            ImageFormat.Tiff => global::TallComponents.PDF.Bitmap.FileFormat.Tiff,
            ImageFormat.Png => global::TallComponents.PDF.Bitmap.FileFormat.Png,
            ImageFormat.Jpeg => global::TallComponents.PDF.Bitmap.FileFormat.Jpeg,
            _ => global::TallComponents.PDF.Bitmap.FileFormat.Png
        };

        var ms = new MemoryStream();
        imageField.ImageValue.Save(ms, fileFormat, 90);
        return ms.ToArray();
    }

    /// <summary>
    /// Mirrors the format mapping above, so an unknown format gets ".png" to match the PNG bytes it
    /// would produce.
    /// </summary>
    public static string FileExtension(ImageFormat format)
    {
        return format switch
        {
            ImageFormat.Tiff => ".tiff",
            ImageFormat.Png => ".png",
            ImageFormat.Jpeg => ".jpg",
            _ => ".png"
        };
    }

    public string ExtractImage(ImageField imageField, ImageFormat format)
    {
        var fileBytes = ExtractImageBytes(imageField, format);
        if (fileBytes == null)
        {
            return null;
        }

        // The MIME subtype uses "jpeg" while FileExtension uses ".jpg". For PNG the result starts
        // "data:image/png;base64," followed by the encoded bytes.
        var prefix = format switch
        {
            ImageFormat.Tiff => "tiff",
            ImageFormat.Png => "png",
            ImageFormat.Jpeg => "jpeg",
            _ => "png"
        };

        var sb = new StringBuilder();
        sb.Append("data:image/");
        sb.Append(prefix);
        sb.Append(";base64,");
        sb.Append(Convert.ToBase64String(fileBytes));
        return sb.ToString();
    }

    public override BaseWidget CreateSpecific(Page page, Widget widget)
    {
        var imageField = widget.Field as ImageField;
        // Always exported as PNG, whatever format the field stored.
        var imageData = ExtractImage(imageField, ImageFormat.Png);

        return new ImageWidget
        {
            Name = imageField.FullName,
            ImageData = imageData,
            Tooltip = imageField.ToolTip,
            Visuals = new BaseVisualSettings()
        };
    }

    protected override void PopulateVisualSettings(BaseWidget widget, Page page, Widget tcWidget, int? zIndex)
    {
        // Base placement is kept whenever no single, non-empty image shape can be found.
        base.PopulateVisualSettings(widget, page, tcWidget, zIndex);
        if (!TryGetImagePlacement(tcWidget, out var placement))
        {
            return;
        }

        // The image's offset inside the widget is added to the widget's lower-left corner. The Y
        // value is then flipped from the page's bottom-up axis to a top-down one. For example,
        // with page height 792, widget bottom 100, offset Y 10 and rendered height 50, the
        // position's Y is 792 - 160 = 632.
        widget.Position = new Position(
            tcWidget.Left + placement.Position.X,
            page.Height - (tcWidget.Bottom + placement.Position.Y + placement.Dimensions.Height));
        widget.Dimensions = placement.Dimensions;
    }

    private static bool TryGetImagePlacement(Widget tcWidget, out Rectangle placement)
    {
        placement = default;

        var shapes = CreateAppearanceShapes(tcWidget, "", null);
        if (shapes == null)
        {
            return false;
        }

        var imageShapes = shapes.OfType<ImageShape>().ToList();
        // Zero or several image shapes give no single rectangle to use, so placement is not
        // changed.
        if (imageShapes.Count != 1)
        {
            return false;
        }

        var imageShape = imageShapes[0];
        var transformation = imageShape.Transformation;
        // Absolute scale factors keep mirrored images at a positive size. Image size times scale
        // gives the size actually drawn.
        var renderedWidth = imageShape.Dimensions.Width * Math.Abs(transformation.ScaleX);
        var renderedHeight = imageShape.Dimensions.Height * Math.Abs(transformation.ScaleY);
        if (renderedWidth <= 0 || renderedHeight <= 0)
        {
            return false;
        }

        placement = new Rectangle
        {
            Position = new Position(transformation.TranslateX, transformation.TranslateY),
            Dimensions = new Dimensions
            {
                Width = renderedWidth,
                Height = renderedHeight
            }
        };
        return true;
    }


    public override bool Update(Field field, UpdateParamaters updateParameters)
    {
        if (field.ReadOnly)
        {
            return false;
        }

        var imageField = field as ImageField;
        // Set before any change, so it applies even when the image is cleared.
        imageField.EmbedImageData = true;

        // An empty or null value clears the image and always reports a change.
        if (string.IsNullOrEmpty(updateParameters.Value))
        {
            imageField.ImageValue = null;
            return true;
        }

        //we expect a base64 string
        // trim content type prefix
        var trimmedString = Regex.Replace(updateParameters.Value, "data:image/[a-z]*;base64,", "");
        // The regex strips only a prefix whose subtype is lowercase letters; the rest must be
        // valid base64, or Convert.FromBase64String throws FormatException.
        var result = Convert.FromBase64String(trimmedString);
        var ms = new MemoryStream();
        ms.Write(result, 0, result.Length);
        ms.Position = 0;
        var newValue = new global::TallComponents.PDF.Bitmap(ms);
        if (newValue == imageField.ImageValue)
        {
            return false;
        }

        imageField.ImageValue = newValue;
        return true;
    }
}
