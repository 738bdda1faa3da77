/*
 * Converts circle markup annotations between the PDF library's Circle and CircleAnnotation.
 * CreateMarkupSpecific copies the interior color, border effect and effect intensity into a new
 * record, and UpdateMarkupImplementationSpecific writes them back onto the library object. The
 * base class handles the shared markup fields around these calls.
 */
using TallComponents.PDF.Annotations.Markups;

using TallComponents.PDF;
using TallComponents.PDF.Colors;
using TallComponents.PDF.Shapes;

namespace CaldaTra
{
	public class CircleAnnotationCreator : MarkupAnnotationCreator<Circle, CircleAnnotation>
	{
		protected override void UpdateMarkupImplementationSpecific(CircleAnnotation circle, Circle tcCircle, bool isNew)
		{
			// The cast needs ConvertColor to return an RgbColor. A null result passes through, but
			// any other device color type throws InvalidCastException.
			RgbColor convertedInteriorColor = (RgbColor)Converters.ConvertColor(circle.InteriorColor);
			var borderEffect = Helpers.ConvertBorderEffectBack(circle.BorderEffect);

			if (isNew || !ColorsEqual(convertedInteriorColor, tcCircle.InteriorColor))
			{
				tcCircle.InteriorColor = convertedInteriorColor;
			}
			if (isNew || borderEffect != tcCircle.BorderEffect)
			{
				tcCircle.BorderEffect = borderEffect;
			}
			if (isNew || circle.BorderEffectIntensity != tcCircle.BorderEffectIntensity)
			{
				tcCircle.BorderEffectIntensity = circle.BorderEffectIntensity;
			}
		}
		protected override Circle CreateDefaultImplementation()
		{
			return new Circle();
		}

		protected override CircleAnnotation CreateMarkupSpecific(Circle tcCircle)
		{
			return new CircleAnnotation()
			{
				InteriorColor = Converters.ConvertColor(tcCircle.InteriorColor, System.Drawing.Color.White), // Should never be null, it's null by default, so set to white by explicit fallback
				BorderEffect = Helpers.ConvertBorderEffect(tcCircle.BorderEffect),
				BorderEffectIntensity = tcCircle.BorderEffectIntensity
			};
		}
	}
}
