/*
 * Measures library shapes (rectangles, ellipses, lines, Béziers and free-hand paths) and turns
 * them into this program's FreeHandShape, whose geometry is held as path strings built by
 * SvgPathBuilder. Shape kinds are chosen by runtime type name, so every switch depends on those
 * exact name strings. CreateContentShapeSpecific works out a transformation, adjusting it for a
 * resized parent and a clipping ancestor. It then hands the transformation to
 * CreateSingleSegmentPath or CreateMultiSegmentPaths, which write Y-negated coordinates into a
 * shared builder and apply the transformation as each string is produced. GetDimensions and
 * GetBoundingBox measure the same shapes, and both use CalculateFreeHandBounds and UpdateBounds to
 * grow min/max extents.
 */
using System;
using System.Linq;
using TallComponents.PDF.Shapes;

namespace CaldaTra;

public class FreeHandShapeCreator : ContentShapeCreator
{
    /// <summary>
    /// Returns the untransformed size of a shape. A line gives the absolute span between its ends,
    /// so (5,2) to (1,8) gives 4 by 6. A Bézier gives the box around all four control points, which
    /// can be larger than the drawn curve. Unlisted types give 0 by 0.
    /// </summary>
    protected override Dimensions GetDimensions(Shape shape)
    {
        switch (shape.GetType().Name)
        {
            case "RectangleShape":
                var rectangleShape = shape as RectangleShape;
                return new Dimensions { Width = rectangleShape!.Width, Height = rectangleShape.Height };
            case "EllipseShape":
                var ellipseShape = shape as EllipseShape;
                // Ellipses are stored by radius, so each side is twice the radius.
                return new Dimensions { Width = ellipseShape!.RadiusX * 2, Height = ellipseShape.RadiusY * 2 };
            case "LineShape":
                var lineShape = shape as LineShape;
                var width = Math.Abs(lineShape!.EndX - lineShape.StartX);
                var height = Math.Abs(lineShape.EndY - lineShape.StartY);
                return new Dimensions { Width = width, Height = height };
            case "BezierShape":
                var bezierShape = shape as BezierShape;
                var minX = Math.Min(Math.Min(bezierShape!.X0, bezierShape.X1), Math.Min(bezierShape.X2, bezierShape.X3));
                var maxX = Math.Max(Math.Max(bezierShape.X0, bezierShape.X1), Math.Max(bezierShape.X2, bezierShape.X3));
                var minY = Math.Min(Math.Min(bezierShape.Y0, bezierShape.Y1), Math.Min(bezierShape.Y2, bezierShape.Y3));
                var maxY = Math.Max(Math.Max(bezierShape.Y0, bezierShape.Y1), Math.Max(bezierShape.Y2, bezierShape.Y3));
                return new Dimensions { Width = maxX - minX, Height = maxY - minY };
            case "FreeHandShape":
                var freeHandShape = shape as TallComponents.PDF.Shapes.FreeHandShape;
                return CalculateFreeHandBounds(freeHandShape!).Dimensions;
            default:
                return new Dimensions { Width = 0, Height = 0 };
        }
    }

    /// <summary>
    /// Builds the output shape. The transformation is handed to the path builder when strings are
    /// produced; the shape's own Transformation is left as a new default value.
    /// </summary>
    protected override ContentShape CreateContentShapeSpecific(SpatialContext spatialContext, ExtractedShapeData shapeData)
    {
        var tcShape = shapeData.shape;
        var freeHandShape = new FreeHandShape();
        var transform = GetTransformation(spatialContext, shapeData);
        // With a context rectangle, the transformation is recomputed as if the shape had no
        // parent. It is then offset by the rectangle position and scaled by the ratio of the
        // rectangle's size to the root shape's size.
        if (spatialContext.Rectangle != null)
        {
            // Parent is resized
            var virtualShapeData = new ExtractedShapeData {
                shape = shapeData.shape,
                parent = null,
                id = shapeData.id,
                pageIdx = shapeData.pageIdx
            };
            transform = GetTransformation(spatialContext, virtualShapeData);
            transform.TranslateX += spatialContext.Rectangle.Value.Position.X;
            transform.TranslateY += spatialContext.Rectangle.Value.Position.Y;
            // Example: a rectangle 200 wide over a root 100 wide gives multiplierX 2. A
            // translation of 10 plus a position of 5 then becomes 30, and ScaleX doubles. Because
            // the position is added first, it is scaled too.
            float multiplierX = (float) (spatialContext.Rectangle.Value.Dimensions.Width / spatialContext.RootShape.Width);
            float multiplierY = (float) (spatialContext.Rectangle.Value.Dimensions.Height / spatialContext.RootShape.Height);
            transform.TranslateX *= multiplierX;
            transform.TranslateY *= multiplierY;
            transform.ScaleX *= multiplierX;
            transform.ScaleY *= multiplierY;
            // Find the nearest clipping ancestor and remove its clipping origin from the
            // translation. X and Y take opposite signs, matching the negated Y used for path
            // coordinates.
            var parent = tcShape.Parent;
            while (parent != null && !parent.Clip)
            {
                parent = parent.Parent;
            }
            if (parent != null)
            {
                transform.TranslateX -= (float) (parent.ClippingStartX * multiplierX);
                transform.TranslateY += (float) (parent.ClippingStartY * multiplierY);
            }
        }
        // One builder is shared with the path helpers and starts empty here.
        var builder = new SvgPath.SvgPathBuilder();
        freeHandShape.Transformation = new TwoDTransformation();
        // Free-hand shapes may hold several paths; the other shapes become a single path.
        if (tcShape.GetType().Name == "FreeHandShape")
        {
            var tcFreeHandShape = tcShape as TallComponents.PDF.Shapes.FreeHandShape;
            CreateMultiSegmentPaths(tcFreeHandShape!.Paths, tcFreeHandShape.FillRule, freeHandShape, builder, transform);
        }
        else
        {
            CreateSingleSegmentPath(tcShape, freeHandShape, builder, transform);
        }
        return freeHandShape;
    }

    /// <summary>
    /// Computes the box around every point named by the segments of all paths, in local
    /// coordinates. A Bézier segment adds its two control points and end point; its start is the
    /// previous segment's end, which is already counted. Unmatched segment types are skipped here,
    /// whereas CreateMultiSegmentPaths throws for them.
    /// </summary>
    private Rectangle CalculateFreeHandBounds(TallComponents.PDF.Shapes.FreeHandShape tcFreeHandShape)
    {
        if (tcFreeHandShape.Paths == null || tcFreeHandShape.Paths.Count == 0)
        {
            return new Rectangle { Position = new Position(0, 0), Dimensions = new Dimensions { Width = 0, Height = 0 } };
        }

        double minX = double.MaxValue;
        double minY = double.MaxValue;
        double maxX = double.MinValue;
        double maxY = double.MinValue;

        foreach (var path in tcFreeHandShape.Paths)
        {
            foreach (var segment in path.Segments)
            {
                switch (segment)
                {
                    case FreeHandStartSegment start:
                        UpdateBounds(ref minX, ref maxX, ref minY, ref maxY, start.X, start.Y);
                        break;
                    case FreeHandLineSegment line:
                        UpdateBounds(ref minX, ref maxX, ref minY, ref maxY, line.X1, line.Y1);
                        break;
                    case FreeHandRectangleSegment rect:
                        // Two opposite corners are added: X 10, Y 20, Width 30, Height 5 gives
                        // (10,20) and (40,25).
                        UpdateBounds(ref minX, ref maxX, ref minY, ref maxY, rect.X, rect.Y);
                        UpdateBounds(ref minX, ref maxX, ref minY, ref maxY, rect.X + rect.Width, rect.Y + rect.Height);
                        break;
                    case FreeHandBezierSegment bezier:
                        UpdateBounds(ref minX, ref maxX, ref minY, ref maxY, bezier.X1, bezier.Y1);
                        UpdateBounds(ref minX, ref maxX, ref minY, ref maxY, bezier.X2, bezier.Y2);
                        UpdateBounds(ref minX, ref maxX, ref minY, ref maxY, bezier.X3, bezier.Y3);
                        break;
                }
            }
        }

        // Handle case where no valid points were found
        if (minX == double.MaxValue)
        {
            return new Rectangle { Position = new Position(0, 0), Dimensions = new Dimensions { Width = 0, Height = 0 } };
        }

        return new Rectangle
        {
            Position = new Position(minX, minY),
            Dimensions = new Dimensions
            {
                Width = maxX - minX,
                Height = maxY - minY
            }
        };
    }

    // Helper method to update bounds
    private void UpdateBounds(ref double minX, ref double maxX, ref double minY, ref double maxY, double x, double y)
    {
        // Since the bounds start at MaxValue and MinValue, the first point sets all four.
        minX = Math.Min(minX, x);
        maxX = Math.Max(maxX, x);
        minY = Math.Min(minY, y);
        maxY = Math.Max(maxY, y);
    }

    /// <summary>
    /// Writes one path for a rectangle, line or Bézier, always with the even-odd fill rule. Y
    /// values are negated before they reach the builder, and the transformation is applied only
    /// when the string is produced.
    /// </summary>
    private void CreateSingleSegmentPath(Shape tcShape, FreeHandShape freeHandShape, SvgPath.SvgPathBuilder builder, TwoDTransformation transform)
    {
        freeHandShape.FillRule = FillRuleEvenOdd;
        freeHandShape.Paths = new string[1];
        switch (tcShape.GetType().Name)
        {
            case "RectangleShape":
                var rectangleShape = tcShape as RectangleShape;
                // The source rectangle spans Y from 0 to Height, so after negation its corner is
                // at -Height: a 40 by 10 rectangle starts at (0, -10).
                builder.Rectangle(0, -rectangleShape!.Height, rectangleShape.Width, rectangleShape.Height);
                builder.Close();
                break;
            case "LineShape":
                var lineShape = tcShape as LineShape;
                builder.MoveTo(lineShape!.StartX, -lineShape.StartY);
                builder.LineTo(lineShape.EndX, -lineShape.EndY);
                break;
            case "BezierShape":
                var bezierShape = tcShape as BezierShape;
                builder.MoveTo(bezierShape!.X0, -bezierShape.Y0);
                builder.BezierCurve(bezierShape.X1, -bezierShape.Y1, bezierShape.X2, -bezierShape.Y2, bezierShape.X3, -bezierShape.Y3);
                break;
        }
        freeHandShape.Paths[0] = builder.ToString(transform);
    }

    /// <summary>
    /// Writes one string per source path, in the same order. The fill rule is mapped so that
    /// EvenOdd stays even-odd and any other value becomes nonzero winding.
    /// </summary>
    private void CreateMultiSegmentPaths(FreeHandPathCollection paths, FillRule fillRule, FreeHandShape freeHandShape, SvgPath.SvgPathBuilder builder, TwoDTransformation transform)
    {
        freeHandShape.Paths = new string[paths.Count];
        for (int i = 0; i < paths.Count; i++)
        {
            var path = paths[i];
            for (int j = 0; j < path.Segments.Count; j++)
            {
                var segment = path.Segments[j];
                if (segment is FreeHandStartSegment)
                {
                    var freeHandStartSegment = segment as FreeHandStartSegment;
                    builder.MoveTo(freeHandStartSegment!.X, -freeHandStartSegment.Y);
                }
                else if (segment is FreeHandLineSegment)
                {
                    var freeHandLineSegment = segment as FreeHandLineSegment;
                    builder.LineTo(freeHandLineSegment!.X1, -freeHandLineSegment.Y1);
                }
                else if (segment is FreeHandRectangleSegment)
                {
                    var freeHandRectangleSegment = segment as FreeHandRectangleSegment;
                    // The corner is given as -Y - Height so that the negated span matches the
                    // source: Y 20 with Height 5 covers -25 to -20.
                    builder.Rectangle(freeHandRectangleSegment!.X, -freeHandRectangleSegment.Y - freeHandRectangleSegment.Height, freeHandRectangleSegment.Width, freeHandRectangleSegment.Height);
                }
                else if (segment is FreeHandBezierSegment)
                {
                    var freeHandBezierSegment = segment as FreeHandBezierSegment;
                    builder.BezierCurve(freeHandBezierSegment!.X1, -freeHandBezierSegment.Y1, freeHandBezierSegment.X2, -freeHandBezierSegment.Y2, freeHandBezierSegment.X3, -freeHandBezierSegment.Y3);
                }
                else
                {
                    // An unknown segment stops the whole conversion rather than being skipped.
                    throw new NotImplementedException("Segment type is not implemented.");
                }
            }
            if (path.Closed)
            {
                builder.Close();
            }
            // The builder keeps adding commands until cleared. Without Clear, each string would
            // also repeat all earlier paths.
            freeHandShape.Paths[i] = builder.ToString(transform);
            builder.Clear();

        }
        freeHandShape.FillRule = fillRule == FillRule.EvenOdd ? FillRuleEvenOdd : FillRuleNonzeroWindingNumber;
    }

    /// <summary>
    /// Returns the shape's box after scale and translation, with Y measured downward from the
    /// translation. Local bounds are found first for each type. An unknown type, or a free-hand
    /// shape with no paths or no points, yields a zero-size box at the translation.
    /// </summary>
    public override Rectangle GetBoundingBox(Shape tcShape, TwoDTransformation transform)
    {
        // First calculate original bounds in local coordinate space
        double minX = double.MaxValue;
        double minY = double.MaxValue;
        double maxX = double.MinValue;
        double maxY = double.MinValue;

        switch (tcShape.GetType().Name)
        {
            case "RectangleShape":
                var rectangleShape = tcShape as RectangleShape;
                // Rectangle's local bounds are simply 0,0 to width,height
                UpdateBounds(ref minX, ref maxX, ref minY, ref maxY, 0, 0);
                UpdateBounds(ref minX, ref maxX, ref minY, ref maxY, rectangleShape!.Width, rectangleShape.Height);
                break;

            case "EllipseShape":
                var ellipseShape = tcShape as EllipseShape;
                // Ellipse's local bounds use radiuses instead of width/height
                UpdateBounds(ref minX, ref maxX, ref minY, ref maxY, -ellipseShape!.RadiusX, -ellipseShape.RadiusY);
                UpdateBounds(ref minX, ref maxX, ref minY, ref maxY, ellipseShape.RadiusX, ellipseShape.RadiusY);
                break;

            case "LineShape":
                var lineShape = tcShape as LineShape;
                UpdateBounds(ref minX, ref maxX, ref minY, ref maxY, lineShape!.StartX, lineShape.StartY);
                UpdateBounds(ref minX, ref maxX, ref minY, ref maxY, lineShape.EndX, lineShape.EndY);
                break;

            case "BezierShape":
                var bezierShape = tcShape as BezierShape;
                UpdateBounds(ref minX, ref maxX, ref minY, ref maxY, bezierShape!.X0, bezierShape.Y0);
                UpdateBounds(ref minX, ref maxX, ref minY, ref maxY, bezierShape.X1, bezierShape.Y1);
                UpdateBounds(ref minX, ref maxX, ref minY, ref maxY, bezierShape.X2, bezierShape.Y2);
                UpdateBounds(ref minX, ref maxX, ref minY, ref maxY, bezierShape.X3, bezierShape.Y3);
                break;
            case "FreeHandShape":
                var freeHandShape = tcShape as TallComponents.PDF.Shapes.FreeHandShape;
                // With no paths the bounds keep their start values, and the empty case below is
                // taken.
                if (freeHandShape!.Paths != null && freeHandShape.Paths.Count > 0)
                {
                    var bounds = CalculateFreeHandBounds(freeHandShape);
                    minX = bounds.Position.X;
                    minY = bounds.Position.Y;
                    maxX = bounds.Position.X + bounds.Dimensions.Width;
                    maxY = bounds.Position.Y + bounds.Dimensions.Height;
                }
                break;
            default:
                return new Rectangle
                {
                    Position = new Position(transform.TranslateX, transform.TranslateY),
                    Dimensions = new Dimensions { Width = 0, Height = 0 }
                };
        }

        // Handle case where no bounds were calculated
        if (minX == double.MaxValue)
        {
            return new Rectangle
            {
                Position = new Position(transform.TranslateX, transform.TranslateY),
                Dimensions = new Dimensions { Width = 0, Height = 0 }
            };
        }

        // Only scale and translation are used. Example: a 100 by 50 rectangle with scale 2 and
        // translation (10, 300) gives width 200, height 100, x 10 and y 300 - 50*2 = 200.
        double width = (maxX - minX) * Math.Abs(transform.ScaleX);
        double height = (maxY - minY) * Math.Abs(transform.ScaleY);
        // Calculate transformed position
        double x = minX * transform.ScaleX + transform.TranslateX;
        double y = transform.TranslateY - maxY * transform.ScaleY; // Invert Y coordinate and align at top

        return new Rectangle
        {
            Position = new Position(x, y),
            Dimensions = new Dimensions
            {
                Width = width,
                Height = height
            }
        };
    }
}
