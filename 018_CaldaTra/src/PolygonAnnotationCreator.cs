/*
 * Converts polygon markup annotations between the PDF library's Polygon and PolygonAnnotation,
 * covering interior color, border effect, effect intensity and vertices. Vertices go through
 * Helpers with Y flipped against the page height, so both directions need the polygon to be on a
 * page.
 */
using static CaldaTra.OpenShapeAnnotation.OpenShapeAnnotationTypes;
using System.Linq;

using TallComponents.PDF.Annotations.Markups;
using TallComponents.PDF;
using TallComponents.PDF.Colors;
using TallComponents.PDF.Shapes;

namespace CaldaTra
{
	public class PolygonAnnotationCreator : MarkupAnnotationCreator<Polygon, PolygonAnnotation>
	{
		protected override void UpdateMarkupImplementationSpecific(PolygonAnnotation polygon, Polygon tcPolygon, bool isNew)
		{
			RgbColor convertedInteriorColor = (RgbColor)Converters.ConvertColor(polygon.InteriorColor);
			var borderEffect = Helpers.ConvertBorderEffectBack(polygon.BorderEffect);


			if (isNew || !ColorsEqual(convertedInteriorColor, tcPolygon.InteriorColor))
			{
				tcPolygon.InteriorColor = convertedInteriorColor;
			}

			if (polygon.Vertices != null && tcPolygon.Page != null)
			{
				// The vertex array is replaced whole when the annotation is new, the stored array
				// is missing or has a different length, or any point fails DoublesEqual at 0.1 in
				// flipped space. The length check runs first so the indexer in the lambda stays
				// within the array.
				if (isNew || tcPolygon.Vertices == null ||
					polygon.Vertices.Count != tcPolygon.Vertices.Length ||
					polygon.Vertices.Where((vertex, index) => !(DoublesEqual(vertex.X, tcPolygon.Vertices[index].X, 0.1) &&
								   DoublesEqual(vertex.Y, tcPolygon.Page.Height - tcPolygon.Vertices[index].Y, 0.1))).Any())
				{
					tcPolygon.Vertices = Helpers.ConvertVerticesBack(polygon.Vertices, tcPolygon.Page);
				}
			}
			if (isNew || borderEffect != tcPolygon.BorderEffect)
			{
				tcPolygon.BorderEffect = borderEffect;
			}
			if (isNew || polygon.BorderEffectIntensity != tcPolygon.BorderEffectIntensity)
			{
				tcPolygon.BorderEffectIntensity = polygon.BorderEffectIntensity;
			}
		}
		protected override Polygon CreateDefaultImplementation()
		{
			return new Polygon();
		}

		/// <summary>
		/// Vertices and Page must be set, because ConvertVertices enumerates the array and reads
		/// the page height for each vertex.
		/// </summary>
		protected override PolygonAnnotation CreateMarkupSpecific(Polygon tcPolygon)
		{
			return new PolygonAnnotation()
			{
				InteriorColor = Converters.ConvertColor(tcPolygon.InteriorColor, System.Drawing.Color.White), // Should never be null, it's null by default, so set to white by explicit fallback
				BorderEffect = Helpers.ConvertBorderEffect(tcPolygon.BorderEffect),
				BorderEffectIntensity = tcPolygon.BorderEffectIntensity,
				Vertices = new ValueBasedEqualityList<Position>(Helpers.ConvertVertices(tcPolygon.Vertices, tcPolygon.Page))
			};
		}
	}
}
