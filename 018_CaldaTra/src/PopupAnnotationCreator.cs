/*
 * Maps popup annotations in both directions and also hands out library popups to other code
 * through PopupImplementationCreator. Only the Open flag is carried across. The markup that owns a
 * popup is stored on the model side as a generated ID and is reported as a reference during
 * extraction.
 */
namespace CaldaTra;

using TallComponents.PDF;
using TallComponents.PDF.Annotations;
using TallComponents.PDF.Annotations.Markups;


public class PopupAnnotationCreator : AnnotationCreator<TallComponents.PDF.Annotations.Markups.Popup, PopupAnnotation>,
	PopupImplementationCreator
{
	public TallComponents.PDF.Annotations.Markups.Popup CreatePopupImplementation(TallComponents.PDF.Page page, PopupAnnotation popup)
	{
		// The public entry point runs the base class CreateImplementation with the given page and
		// model popup.
		return CreateImplementation(page, popup);
	}
	
	protected override TallComponents.PDF.Annotations.Markups.Popup CreateDefaultImplementation()
	{
		return new TallComponents.PDF.Annotations.Markups.Popup();
	}

	protected override void UpdateImplementationSpecific(PopupAnnotation popup, TallComponents.PDF.Annotations.Markups.Popup tcPopup, bool isNew)
	{
		// Open is written on creation, or when it differs from the library value.
		if (isNew || popup.Open != tcPopup.Open)
			tcPopup.Open = popup.Open;
	}


	protected override BaseAnnotation CreateSpecific(TallComponents.PDF.Annotations.Markups.Popup tcPopup)
	{
		return new PopupAnnotation
		{
			Open = tcPopup.Open,
			MarkupID = GenerateID(tcPopup.Markup),
		};
	}

	protected override void ExtractReferencesSpecific(TallComponents.PDF.Annotations.Markups.Popup tcPopup, List<Annotation> references)
	{
		// Each popup reports exactly one reference: its parent markup.
		references.Add(tcPopup.Markup);
	}

}
