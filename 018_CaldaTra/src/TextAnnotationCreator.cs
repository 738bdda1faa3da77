/*
 * Maps text note annotations between the model and the library Note. The fields carried are icon
 * name, marked flag, migration state, review state and state model. Writing converts each enum and
 * assigns a value only when the note is new or the value differs. Reading parses the icon name
 * into the model enum and falls back to Unknown. It warns once per distinct unrecognised name,
 * tracked in a set the creator instance keeps across calls.
 */
namespace CaldaTra;

using TallComponents.PDF;
using TallComponents.PDF.Annotations.Markups;

using Serilog;

public class TextAnnotationCreator : MarkupAnnotationCreator<TallComponents.PDF.Annotations.Markups.Note, TextAnnotation>
{
	/// <summary>
	/// Holds the icon names already warned about, so each unknown name is logged once per creator
	/// instance. The set only grows.
	/// </summary>
	private HashSet<string> unknownIconNames = new HashSet<string>();

	protected override void UpdateMarkupImplementationSpecific(TextAnnotation text, TallComponents.PDF.Annotations.Markups.Note tcText, bool isNew)
	{
		// An Unknown model icon keeps the library's current name, so a non-standard name read from
		// a document survives a round trip. A known icon is written as its enum member name, so
		// those names must match the library's icon names.
		string tcIconName = (text.Icon != TextAnnotation.TextAnnotationTypes.Icon.Unknown ? text.Icon.ToString() : tcText.IconName);
		// Any model value other than the listed states, None included, maps to None. The review
		// state and state model below follow the same rule.
		TallComponents.PDF.Annotations.Markups.MigrationState tcMigrationState = text.MigrationState switch
		{
			TextAnnotation.TextAnnotationTypes.MigrationState.Confirmed => TallComponents.PDF.Annotations.Markups.MigrationState.Confirmed,
			TextAnnotation.TextAnnotationTypes.MigrationState.NotConfirmed => TallComponents.PDF.Annotations.Markups.MigrationState.NotConfirmed,
			_ => TallComponents.PDF.Annotations.Markups.MigrationState.None,
		};
		TallComponents.PDF.Annotations.Markups.ReviewState tcReviewState = text.ReviewState switch
		{
			TextAnnotation.TextAnnotationTypes.ReviewState.Accepted => TallComponents.PDF.Annotations.Markups.ReviewState.Accepted,
			TextAnnotation.TextAnnotationTypes.ReviewState.Completed => TallComponents.PDF.Annotations.Markups.ReviewState.Completed,
			TextAnnotation.TextAnnotationTypes.ReviewState.Cancelled => TallComponents.PDF.Annotations.Markups.ReviewState.Cancelled,
			TextAnnotation.TextAnnotationTypes.ReviewState.Rejected => TallComponents.PDF.Annotations.Markups.ReviewState.Rejected,
			_ => TallComponents.PDF.Annotations.Markups.ReviewState.None,
		};

		TallComponents.PDF.Annotations.Markups.StateModel tcStateModel = text.StateModel switch
		{
			TextAnnotation.TextAnnotationTypes.StateModel.Review => TallComponents.PDF.Annotations.Markups.StateModel.Review,
			TextAnnotation.TextAnnotationTypes.StateModel.Marked => TallComponents.PDF.Annotations.Markups.StateModel.Marked,
			TextAnnotation.TextAnnotationTypes.StateModel.Migration => TallComponents.PDF.Annotations.Markups.StateModel.Migration,
			_ => TallComponents.PDF.Annotations.Markups.StateModel.None,
		};

		// Writing on isNew replaces the defaults of a freshly created Note. Otherwise a property
		// is only reassigned when it actually differs.
		if (isNew || tcIconName != tcText.IconName)
			tcText.IconName = tcIconName;
		if (isNew || text.Marked != tcText.Marked)
			tcText.Marked = text.Marked;
		if (isNew || tcMigrationState != tcText.MigrationState)
			tcText.MigrationState = tcMigrationState;
		if (isNew || tcReviewState != tcText.ReviewState)
			tcText.ReviewState = tcReviewState;
		if (isNew || tcStateModel != tcText.StateModel)
			tcText.StateModel = tcStateModel;
	}

	protected override TallComponents.PDF.Annotations.Markups.Note CreateDefaultImplementation()
	{
		return new TallComponents.PDF.Annotations.Markups.Note();
	}

	protected override MarkupAnnotation CreateMarkupSpecific(TallComponents.PDF.Annotations.Markups.Note tcText)
	{
		TextAnnotation txt = new TextAnnotation
		{
			Icon = (Enum.TryParse(tcText.IconName, out TextAnnotation.TextAnnotationTypes.Icon result))
				? result : TextAnnotation.TextAnnotationTypes.Icon.Unknown,
			Marked = tcText.Marked,
			MigrationState = tcText.MigrationState switch
			{
				TallComponents.PDF.Annotations.Markups.MigrationState.None => TextAnnotation.TextAnnotationTypes.MigrationState.None,
				TallComponents.PDF.Annotations.Markups.MigrationState.Confirmed => TextAnnotation.TextAnnotationTypes.MigrationState.Confirmed,
				TallComponents.PDF.Annotations.Markups.MigrationState.NotConfirmed => TextAnnotation.TextAnnotationTypes.MigrationState.NotConfirmed,
				_ => Converters.LogUnknownAndReturnDefault(tcText.MigrationState, TextAnnotation.TextAnnotationTypes.MigrationState.None),
			},
			ReviewState = tcText.ReviewState switch
			{
				TallComponents.PDF.Annotations.Markups.ReviewState.None => TextAnnotation.TextAnnotationTypes.ReviewState.None,
				TallComponents.PDF.Annotations.Markups.ReviewState.Accepted => TextAnnotation.TextAnnotationTypes.ReviewState.Accepted,
				TallComponents.PDF.Annotations.Markups.ReviewState.Completed => TextAnnotation.TextAnnotationTypes.ReviewState.Completed,
				TallComponents.PDF.Annotations.Markups.ReviewState.Cancelled => TextAnnotation.TextAnnotationTypes.ReviewState.Cancelled,
				TallComponents.PDF.Annotations.Markups.ReviewState.Rejected => TextAnnotation.TextAnnotationTypes.ReviewState.Rejected,
				_ => Converters.LogUnknownAndReturnDefault(tcText.ReviewState, TextAnnotation.TextAnnotationTypes.ReviewState.None),
			},
			StateModel = tcText.StateModel switch
			{
				TallComponents.PDF.Annotations.Markups.StateModel.None => TextAnnotation.TextAnnotationTypes.StateModel.None,
				TallComponents.PDF.Annotations.Markups.StateModel.Review => TextAnnotation.TextAnnotationTypes.StateModel.Review,
				TallComponents.PDF.Annotations.Markups.StateModel.Marked => TextAnnotation.TextAnnotationTypes.StateModel.Marked,
				TallComponents.PDF.Annotations.Markups.StateModel.Migration => TextAnnotation.TextAnnotationTypes.StateModel.Migration,
				_ => Converters.LogUnknownAndReturnDefault(tcText.StateModel, TextAnnotation.TextAnnotationTypes.StateModel.None),
			}
		};

		// A null icon name is tracked as well, since HashSet accepts null. It logs with an empty
		// name.
		if (txt.Icon == TextAnnotation.TextAnnotationTypes.Icon.Unknown && unknownIconNames.Contains(tcText.IconName) == false)
		{
			Log.Warning("Unknown icon name: " + tcText.IconName);
			unknownIconNames.Add(tcText.IconName);
		}

		return txt;
	}

}
