/*
 * Maps text markup annotations to and from the library TextMarkup. Only the appearance is carried,
 * converted in both directions by Converters.ConvertTextMarkupAppearance.
 */
namespace CaldaTra;

using TallComponents.PDF;
using TallComponents.PDF.Annotations.Markups;


public class TextMarkupAnnotationCreator : MarkupAnnotationCreator<TallComponents.PDF.Annotations.Markups.TextMarkup, TextMarkupAnnotation>
{
	protected override void UpdateMarkupImplementationSpecific(TextMarkupAnnotation textMarkup, TallComponents.PDF.Annotations.Markups.TextMarkup tcTextMarkup, bool isNew)
	{
		TallComponents.PDF.Annotations.Markups.TextMarkupAppearance tcAppearance = Converters.ConvertTextMarkupAppearance(textMarkup.Appearance);
		// The appearance is assigned for a new annotation or when the converted value differs, so
		// an unchanged value is not reassigned.
		if (isNew || tcAppearance != tcTextMarkup.Appearance)
			tcTextMarkup.Appearance = tcAppearance;
	}

	protected override TallComponents.PDF.Annotations.Markups.TextMarkup CreateDefaultImplementation()
	{
		return new TallComponents.PDF.Annotations.Markups.TextMarkup();
	}

	protected override MarkupAnnotation CreateMarkupSpecific(TallComponents.PDF.Annotations.Markups.TextMarkup tcTextMarkup)
	{
		return new TextMarkupAnnotation
		{
			Appearance = Converters.ConvertTextMarkupAppearance(tcTextMarkup.Appearance),
		};
	}
}
