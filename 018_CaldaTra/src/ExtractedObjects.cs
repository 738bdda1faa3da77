/*
 * Structs pairing an extracted PDF shape with parent, ids, optional z-order, page index and widget
 * id, and an annotation with its source.
 */
using System.Diagnostics.CodeAnalysis;
using TallComponents.PDF;
using TallComponents.PDF.Annotations;
using TallComponents.PDF.Shapes;

namespace CaldaTra;

public struct ExtractedShapeData
{
	public Shape shape;
	public Shape parent;
	public string id;
	public int? ZIndex;
	public int pageIdx;
	public string widgetID;
};

public struct ExtractedAnnotationData
{
	public Annotation Annotation;
	public AnnotationSource AnnotationSource;
};
