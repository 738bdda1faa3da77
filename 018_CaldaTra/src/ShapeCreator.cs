using TallComponents.PDF.Shapes;
using TallComponents.PDF.Transforms;

namespace CaldaTra;

/// <summary>
/// Turns one shape of the PDF kit's shape tree into a page-model shape: the subclass builds the
/// shape, this base places it on the page (top-left origin) and sizes it.
/// </summary>
public abstract class ShapeCreator
{
    protected abstract BaseShape CreateSpecific(SpatialContext spatialContext, ExtractedShapeData shapeData);

    protected abstract Dimensions GetDimensions(Shape shape);

    public BaseShape Create(SpatialContext spatialContext, ExtractedShapeData shapeData)
    {
        var shape = CreateSpecific(spatialContext, shapeData);
        if (shape == null)
            return null;
        shape.UID ??= shapeData.id;
        shape.ZIndex ??= shapeData.ZIndex;
        shape.WidgetID ??= shapeData.widgetID;
        shape.Dimensions ??= GetDimensions(shapeData.shape);
        shape.Transformation ??= GetTransformation(spatialContext, shapeData);
        return shape;
    }

    protected virtual MatrixTransform GetTransformationRelativeToParent(Shape tcShape)
    {
        return new MatrixTransform(tcShape.Transform);
    }

    /// <summary>
    /// The shape's transform composed with those of its parents up to the root, with the y axis
    /// turned so that the origin is the page's top-left corner.
    /// </summary>
    protected TwoDTransformation GetTransformation(SpatialContext spatialContext, ExtractedShapeData shapeData)
    {
        var matrix = GetTransformationRelativeToParent(shapeData.shape);
        for (Shape parent = shapeData.parent; parent != null && parent != spatialContext.RootShape; parent = parent.Parent)
            matrix.Multiply(GetTransformationRelativeToParent(parent), MatrixOrder.Append);
        return new TwoDTransformation
        {
            ScaleX = (float)matrix.ScaleX,
            ScaleY = (float)matrix.ScaleY,
            SkewX = (float)matrix.ShearX,
            SkewY = (float)matrix.ShearY,
            TranslateX = (float)matrix.OffsetX,
            TranslateY = (float)(spatialContext.PageHeight - matrix.OffsetY),
        };
    }

    /// <summary>
    /// Creators that keep per-document caches drop them here when a document changes.
    /// </summary>
    public virtual void ClearCache()
    {
    }

    /// <summary>
    /// The start of a clipping group's clip area, in the coordinates its own transform gives.
    /// </summary>
    protected static Position GetTransformedClippingStart(ShapeCollection parent)
    {
        var matrix = new MatrixTransform(parent.Transform);
        var start = matrix.Transform(new System.Drawing.PointF((float)parent.ClippingStartX, (float)parent.ClippingStartY));
        return new Position(start.X, start.Y);
    }

    public virtual Rectangle GetBoundingBox(Shape tcShape, TwoDTransformation transform)
    {
        var dimensions = GetDimensions(tcShape);
        return new Rectangle
        {
            Position = new Position(transform.TranslateX, transform.TranslateY),
            Dimensions = new Dimensions { Width = dimensions.Width * transform.ScaleX, Height = dimensions.Height * transform.ScaleY }
        };
    }
}
