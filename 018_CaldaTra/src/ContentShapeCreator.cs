/*
 * Turns extracted PDF shapes into content shapes in two steps. First the subclass builds the
 * shape; then the stroke and fill of PDF path and text shapes are copied onto it, unless the
 * subclass has already set them.
 */
using TallComponents.PDF.Shapes;

namespace CaldaTra;

/// <summary>
/// Base of the creators of drawn content (paths, text, images): adds the fill, stroke and blend
/// mode to what the subclass builds.
/// </summary>
public abstract class ContentShapeCreator : ShapeCreator
{
    /// <summary>
    /// Fill rule names that subclasses can put on the shapes they build.
    /// </summary>
    protected const string FillRuleEvenOdd = "evenodd";
    protected const string FillRuleNonzeroWindingNumber = "nonzero";

    protected abstract ContentShape CreateContentShapeSpecific(SpatialContext spatialContext, ExtractedShapeData shapeData);

    protected override BaseShape CreateSpecific(SpatialContext spatialContext, ExtractedShapeData shapeData)
    {
        var shape = CreateContentShapeSpecific(spatialContext, shapeData);
        if (shape == null)
            return null;
        TallComponents.PDF.Shapes.Pen pen = null;
        TallComponents.PDF.Shapes.Brush brush = null;
        // Only path and text shapes carry a pen and brush; any other shape keeps both null and
        // gets no stroke or fill here.
        switch (shapeData.shape)
        {
            case PathShape path:
                pen = path.Pen;
                brush = path.Brush;
                break;
            case TallComponents.PDF.Shapes.TextShape text:
                pen = text.Pen;
                brush = text.Brush;
                break;
        }
        // A pen or brush the subclass set takes precedence; the converter call is given black as
        // its fallback color, and width and opacity are narrowed to float.
        if (pen != null && shape.Pen == null)
            shape.Pen = new DrawPen { Color = Converters.ConvertColor(pen.Color, System.Drawing.Color.Black), Width = (float)pen.Width, Opacity = (float)pen.Opacity };
        if (brush != null && shape.Brush == null)
            shape.Brush = new SolidColorBrush { Color = Converters.ConvertColor(brush.Color, System.Drawing.Color.Black), Opacity = (float)brush.Opacity };
        return shape;
    }
}
