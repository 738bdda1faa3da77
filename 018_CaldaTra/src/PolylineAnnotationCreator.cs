/*
 * Converts polyline markup annotations between the PDF library's Polyline and PolylineAnnotation,
 * covering interior color, start and end styles, and vertices. Each property is written back only
 * when isNew or its value differs. Vertices are compared and converted with Y flipped against the
 * page height.
 */
using static CaldaTra.OpenShapeAnnotation.OpenShapeAnnotationTypes;
using System.Linq;
using TallComponents.PDF.Annotations.Markups;
using TallComponents.PDF;
using TallComponents.PDF.Colors;

namespace CaldaTra
{
	public class PolylineAnnotationCreator : MarkupAnnotationCreator<Polyline, PolylineAnnotation>
	{
		protected override void UpdateMarkupImplementationSpecific(PolylineAnnotation polyline, Polyline tcPolyline, bool isNew)
		{
			RgbColor convertedInteriorColor = (RgbColor)Converters.ConvertColor(polyline.InteriorColor);
			var startStyle = Helpers.ConvertLineEndStyleBack(polyline.StartStyle);
			var endStyle = Helpers.ConvertLineEndStyleBack(polyline.EndStyle);

			if (isNew || !ColorsEqual(convertedInteriorColor, tcPolyline.InteriorColor))
			{
				tcPolyline.InteriorColor = convertedInteriorColor;
			}
			if (isNew || startStyle != tcPolyline.StartStyle)
			{
				tcPolyline.StartStyle = startStyle;
			}
			if (isNew || endStyle != tcPolyline.EndStyle)
			{
				tcPolyline.EndStyle = endStyle;
			}
			// Vertex sync is skipped when the record has no vertices or the polyline has no page,
			// leaving the stored array as it is.
			if (polyline.Vertices != null && tcPolyline.Page != null)
			{
				// Count is compared before the per-index lambda so that tcPolyline.Vertices[index]
				// never runs past the end. Any point that DoublesEqual rejects at tolerance 0.1
				// causes the whole array to be replaced.
				if (isNew || tcPolyline.Vertices == null ||
					polyline.Vertices.Count != tcPolyline.Vertices.Length ||
					polyline.Vertices.Where((vertex, index) => !(DoublesEqual(vertex.X, tcPolyline.Vertices[index].X, 0.1) &&
								   DoublesEqual(vertex.Y, tcPolyline.Page.Height - tcPolyline.Vertices[index].Y, 0.1))).Any())
				{
					tcPolyline.Vertices = Helpers.ConvertVerticesBack(polyline.Vertices, tcPolyline.Page);
				}
			}
		}
		protected override Polyline CreateDefaultImplementation()
		{
			return new Polyline();
		}

		protected override PolylineAnnotation CreateMarkupSpecific(Polyline tcPolyline)
		{
			return new PolylineAnnotation()
			{
				InteriorColor = Converters.ConvertColor(tcPolyline.InteriorColor, System.Drawing.Color.White), // Should never be null, it's null by default, so set to white by explicit fallback
				StartStyle = Helpers.ConvertLineEndStyle(tcPolyline.StartStyle),
				EndStyle = Helpers.ConvertLineEndStyle(tcPolyline.EndStyle),
				Vertices = new ValueBasedEqualityList<Position>(Helpers.ConvertVertices(tcPolyline.Vertices, tcPolyline.Page))
			};
		}
	}
}
