/*
 * Turns library annotation shapes into link shapes. Only a Link annotation with a URI action among
 * its mouse-up actions yields a LinkShape, and every other shape yields null. The transform places
 * the shape at the annotation's lower-left corner, and its size comes straight from the
 * annotation's width and height.
 */
namespace CaldaTra;

using TallComponents.PDF.Actions;
using TallComponents.PDF.Annotations;
using TallComponents.PDF.Transforms;
using TallComponents.PDF.Shapes;
using TallComponents.PDF.Shapes.Annotations;
using System.Linq;

public class AnnotationShapeCreator : ShapeCreator
{
	/// <summary>
	/// The result is a pure translation to the annotation's lower-left corner, because a scale of 1
	/// and zero shear change nothing else. For example, Left 100 and Bottom 50 give an offset of
	/// (100, 50). The `as` cast means callers must pass an AnnotationShape.
	/// </summary>
	protected override MatrixTransform GetTransformationRelativeToParent(TallComponents.PDF.Shapes.Shape tcShape)
	{
		AnnotationShape ell = tcShape as AnnotationShape;

		MatrixTransform t = new TallComponents.PDF.Transforms.MatrixTransform();
		t.Translate(ell.Annotation.Left, ell.Annotation.Bottom);
		t.Scale(1d, 1d);
		t.Shear(0d, 0d, TallComponents.PDF.Transforms.MatrixOrder.Prepend);
		
		return t;
	}

	protected override BaseShape CreateSpecific(SpatialContext spatialContext, ExtractedShapeData shapeData)
	{
		AnnotationShape annotationShape = shapeData.shape as AnnotationShape;
		if (annotationShape != null)
		{
			Link link = annotationShape.Annotation as Link;
			if (link != null)
			{
				// The first URI action wins and any later ones are ignored. With no URI action,
				// href is null and no shape is created.
				string href = link.MouseUpActions.OfType<UriAction>().FirstOrDefault()?.Uri;
				if (href != null)
				{
					return new LinkShape
					{
						URL = href,
						Transformation = GetTransformation(spatialContext, shapeData),
					};
				}
			}
		}

		return null;
	}

	protected override Dimensions GetDimensions(Shape shape)
	{
		var annotationShape = shape as TallComponents.PDF.Shapes.Annotations.AnnotationShape;

		// Width and height are narrowed from double to float.
		return new Dimensions { Width = (float)annotationShape.Annotation.Width, Height = (float)annotationShape.Annotation.Height };
	}
}
