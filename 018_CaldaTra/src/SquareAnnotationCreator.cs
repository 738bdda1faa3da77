/*
 * Converts square markup annotations between the PDF library's Square and SquareAnnotation,
 * mapping interior color, border effect and effect intensity in both directions. Writes assign a
 * library property only when isNew or its value differs, and the base class handles the common
 * markup fields.
 */
using TallComponents.PDF.Annotations.Markups;

using TallComponents.PDF;
using TallComponents.PDF.Colors;
using TallComponents.PDF.Shapes;

namespace CaldaTra
{
	public class SquareAnnotationCreator : MarkupAnnotationCreator<Square, SquareAnnotation>
	{
		protected override void UpdateMarkupImplementationSpecific(SquareAnnotation square, Square tcSquare, bool isNew)
		{
			RgbColor convertedInteriorColor = (RgbColor)Converters.ConvertColor(square.InteriorColor);
			var borderEffect = Helpers.ConvertBorderEffectBack(square.BorderEffect);

			if (isNew || !ColorsEqual(convertedInteriorColor, tcSquare.InteriorColor))
			{
				tcSquare.InteriorColor = convertedInteriorColor;
			}
			if (isNew || borderEffect != tcSquare.BorderEffect)
			{
				tcSquare.BorderEffect = borderEffect;
			}
			if (isNew || square.BorderEffectIntensity != tcSquare.BorderEffectIntensity)
			{
				tcSquare.BorderEffectIntensity = square.BorderEffectIntensity;
			}
		}
		protected override Square CreateDefaultImplementation()
		{
			return new Square();
		}

		/// <summary>
		/// A null library interior color becomes white through the explicit fallback. Border
		/// effects go through Helpers, so an unrecognised effect is read as NoEffect.
		/// </summary>
		protected override SquareAnnotation CreateMarkupSpecific(Square tcSquare)
		{
			return new SquareAnnotation()
			{
				InteriorColor = Converters.ConvertColor(tcSquare.InteriorColor, System.Drawing.Color.White), // Should never be null, it's null by default, so set to white by explicit fallback
				BorderEffect = Helpers.ConvertBorderEffect(tcSquare.BorderEffect),
				BorderEffectIntensity = tcSquare.BorderEffectIntensity
			};
		}
	}
}
