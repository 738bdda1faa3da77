/*
 * Finds how the clip rectangles of a shape's ancestors cut into the shape, in the shape's own
 * coordinates with Y measured from the top. Compute walks the parent chain, maps each clip
 * rectangle back through the accumulated transform and intersects the results. Determinant guards
 * the inversion, and Min and Max give the extents of the mapped corners.
 */
using System;
using TallComponents.PDF;
using TallComponents.PDF.Shapes;
using TallComponents.PDF.Transforms;

namespace CaldaTra;

public static class ShapeClipCalculator
{
    // Coordinates can be defined just outside a clipping rectangle due to rounding.
    private const double Tolerance = 0.01;
    /// <summary>
    /// A transform whose determinant is smaller than this is treated as not invertible.
    /// </summary>
    private const double MinDeterminant = 1e-9;

    /// <summary>
    /// Returns the clipping ancestor bounds, if any, in this shape's local coordinates.
    /// Returns null when the shape is not a ContentShape or no clipping ancestors exist.
    /// </summary>
    public static ShapeClip Compute(Shape tcShape, Dimensions dimensions)
    {
        var contentShape = tcShape as TallComponents.PDF.Shapes.ContentShape;
        if (contentShape?.Transform == null)
        {
            return null;
        }
        double minX = double.NegativeInfinity;
        double minY = double.NegativeInfinity;
        double maxX = double.PositiveInfinity;
        double maxY = double.PositiveInfinity;
        bool hasClip = false;
        MatrixTransform transform = contentShape.Transform.AsMatrixTransform;
        // The transform starts as the shape's own and gains each parent's transform only after
        // that parent's clip is tested. At each step it therefore maps shape coordinates into the
        // current parent's space, and its inverse brings the clip corners back.
        for (ShapeCollection parent = contentShape.Parent; parent != null; parent = parent.Parent)
        {
            // A nonzero virtual size takes precedence over the actual size.
            double width = parent.VirtualWidth != 0 ? parent.VirtualWidth : parent.Width;
            double height = parent.VirtualHeight != 0 ? parent.VirtualHeight : parent.Height;
            if (parent.Clip && width > 0 && height > 0)
            {
                // If the transform cannot be inverted, no clip is reported at all.
                if (Math.Abs(Determinant(transform)) < MinDeterminant)
                {
                    return null;
                }
                float x = (float)parent.ClippingStartX;
                float y = (float)parent.ClippingStartY;
                PointF[] corners = new PointF[]
                {
                    new PointF(x, y),
                    new PointF(x + (float)width, y),
                    new PointF(x + (float)width, y + (float)height),
                    new PointF(x, y + (float)height),
                };
                transform.Inverse.TransformPoints(corners);
                // Each clip narrows the running bounds, so the result is the intersection of all
                // clipping ancestors; disjoint clips can leave max below min.
                minX = Math.Max(minX, Min(corners, p => p.X));
                maxX = Math.Min(maxX, Max(corners, p => p.X));
                minY = Math.Max(minY, Min(corners, p => p.Y));
                maxY = Math.Min(maxY, Max(corners, p => p.Y));
                hasClip = true;
            }
            if (parent.Transform != null)
            {
                transform = transform.Append(parent.Transform);
            }
        }
        if (!hasClip)
        {
            return null;
        }
        double clippedWidth = dimensions?.Width ?? 0;
        double clippedHeight = dimensions?.Height ?? 0;
        // A clip that covers the whole shape to within Tolerance is dropped. With null dimensions,
        // the shape size counts as 0 by 0.
        if (minX <= Tolerance && minY <= Tolerance && maxX >= clippedWidth - Tolerance && maxY >= clippedHeight - Tolerance)
        {
            return null;
        }
        // Y is flipped: for a 100 by 50 shape with bounds X 10 to 60 and Y 5 to 40, the result is
        // X 10, Y 10, width 50, height 35. Negative spans are clamped to 0.
        return new ShapeClip
        {
            X = minX,
            Y = clippedHeight - maxY,
            Width = Math.Max(0, maxX - minX),
            Height = Math.Max(0, maxY - minY),
        };
    }

    private static double Determinant(MatrixTransform transform)
    {
        // Determinant of the 2x2 part formed by scale and shear.
        return transform.ScaleX * transform.ScaleY - transform.ShearX * transform.ShearY;
    }

    private static double Min(PointF[] points, Func<PointF, float> selector)
    {
        double result = double.PositiveInfinity;
        foreach (PointF point in points)
        {
            result = Math.Min(result, selector(point));
        }
        return result;
    }

    private static double Max(PointF[] points, Func<PointF, float> selector)
    {
        double result = double.NegativeInfinity;
        foreach (PointF point in points)
        {
            result = Math.Max(result, selector(point));
        }
        return result;
    }
}
