/*
 * Converts library arc shapes into SVG-path arc shapes and estimates how much space they take. The
 * path moves to the arc's start point and draws one elliptical arc to its end point. Both the size
 * and the bounding box widen the span between start and end by the radii. The bounding box then
 * applies the transform's scale and translation, with Y measured downward from the top.
 */
namespace CaldaTra;

using System;
using TallComponents.PDF.Shapes;


public class ArcShapeCreator : ContentShapeCreator
{
	protected override ContentShape CreateContentShapeSpecific(SpatialContext spatialContext, ExtractedShapeData shapeData)
	{
		TallComponents.PDF.Shapes.ArcShape arc = shapeData.shape as TallComponents.PDF.Shapes.ArcShape;
		TwoDTransformation transform = GetTransformation(spatialContext, shapeData);
		SvgPath.SvgPathBuilder builder = new SvgPath.SvgPathBuilder();
		builder.MoveTo(arc.StartX, arc.StartY);
		// A sweep of exactly 180 counts as a large arc. For example, 90 gives the small-arc flag
		// and 270 the large-arc flag.
		bool largeArc = arc.Sweep >= 180d;
		builder.Arc(arc.RadiusX, arc.RadiusY, largeArc, arc.EndX, arc.EndY);
		return new ArcShape
		{
			Path = builder.ToString(transform),
			Transformation = transform,
			FillRule = FillRuleEvenOdd,
		};
	}

	protected override Dimensions GetDimensions(Shape shape)
	{
		TallComponents.PDF.Shapes.ArcShape arc = shape as TallComponents.PDF.Shapes.ArcShape;
		// The box is the start-to-end span padded by one radius on each side, so it can be larger
		// than the arc itself. For example, start (0,0), end (10,0) and radii 5,5 give left -5 and
		// right 15, so width 20, and bottom -5 and top 5, so height 10.
		double left = Math.Min(arc.StartX, arc.EndX) - arc.RadiusX;
		double right = Math.Max(arc.StartX, arc.EndX) + arc.RadiusX;
		double bottom = Math.Min(arc.StartY, arc.EndY) - arc.RadiusY;
		double top = Math.Max(arc.StartY, arc.EndY) + arc.RadiusY;
		return new Dimensions { Width = right - left, Height = top - bottom };
	}

	public override Rectangle GetBoundingBox(Shape tcShape, TwoDTransformation transform)
	{
		TallComponents.PDF.Shapes.ArcShape arc = tcShape as TallComponents.PDF.Shapes.ArcShape;
		double left = Math.Min(arc.StartX, arc.EndX) - arc.RadiusX;
		double right = Math.Max(arc.StartX, arc.EndX) + arc.RadiusX;
		double bottom = Math.Min(arc.StartY, arc.EndY) - arc.RadiusY;
		double top = Math.Max(arc.StartY, arc.EndY) + arc.RadiusY;
		// Absolute scale values keep width and height positive even under a mirroring transform.
		double width = (right - left) * Math.Abs(transform.ScaleX);
		double height = (top - bottom) * Math.Abs(transform.ScaleY);
		double x = left * transform.ScaleX + transform.TranslateX;
		// The arc's top edge is scaled and subtracted from TranslateY, so Y counts downward. For
		// example, top 5, ScaleY 2 and TranslateY 100 give y = 90.
		double y = transform.TranslateY - top * transform.ScaleY;
		return new Rectangle { Position = new Position(x, y), Dimensions = new Dimensions { Width = width, Height = height } };
	}

}
