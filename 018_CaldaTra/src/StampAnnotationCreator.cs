/*
 * Maps stamp annotations between the model and the library Stamp. UpdateImplementation records the
 * stamp's width and height before the base update. If either changes beyond a 0.1 tolerance, it
 * regenerates the normal-state shapes. The appearance enum is mapped member for member in each
 * direction, but during an update it and the name are written only for new stamps. Appearance
 * shapes supplied by the base class become the stamp's icon.
 */
using Serilog;
using TallComponents.PDF.Shapes;

namespace CaldaTra;

using TallComponents.PDF;
using TallComponents.PDF.Annotations.Markups;


public class StampAnnotationCreator : MarkupAnnotationCreator<TallComponents.PDF.Annotations.Markups.Stamp, StampAnnotation>
{
	/// <summary>
	/// These hold the stamp's size before the current update and are set and read within a single
	/// UpdateImplementation call.
	/// </summary>
	private double _capturedWidth;
	private double _capturedHeight;

	public override void UpdateImplementation(Page page, BaseAnnotation annotation, TallComponents.PDF.Annotations.Annotation tcAnnotation)
	{
		// The cast comes first so the size can be read before the base update changes it.
		var tcStamp = CastImplementationToSpecific(tcAnnotation);

		// Capture the dimensions before the base update; if they changed,
		// rebuild the cached appearance shapes.
		_capturedWidth = tcStamp.Width;
		_capturedHeight = tcStamp.Height;

		base.UpdateImplementation(page, annotation, tcAnnotation);

		// For example, a width going from 100 to 100.05 counts as unchanged, while a change to 120
		// triggers a rebuild of the shapes.
		if (!DoublesEqual(tcStamp.Width, _capturedWidth, 0.1) || !DoublesEqual(tcStamp.Height, _capturedHeight, 0.1))
		{
			// A failure while generating shapes is only logged as a warning, and the update
			// already applied stays in place.
			try { tcStamp.CreateShapes(TallComponents.PDF.Annotations.UserState.Normal); }
			catch (Exception ex) { Log.Warning(ex, "StampAnnotationCreator: CreateShapes warm-up failed"); }
		}
	}

	protected override void UpdateMarkupImplementationSpecific(StampAnnotation stamp, TallComponents.PDF.Annotations.Markups.Stamp tcStamp, bool isNew)
	{
		// Unmapped model values fall back to Unknown without logging, unlike the reading direction
		// below, which logs them.
		TallComponents.PDF.Annotations.Markups.StampAppearance newapp = stamp.Appearance switch
		{
			StampAnnotation.StampAnnotationTypes.Appearance.Approved => TallComponents.PDF.Annotations.Markups.StampAppearance.Approved,
			StampAnnotation.StampAnnotationTypes.Appearance.AsIs => TallComponents.PDF.Annotations.Markups.StampAppearance.AsIs,
			StampAnnotation.StampAnnotationTypes.Appearance.Completed => TallComponents.PDF.Annotations.Markups.StampAppearance.Completed,

			StampAnnotation.StampAnnotationTypes.Appearance.Confidential => TallComponents.PDF.Annotations.Markups.StampAppearance.Confidential,
			StampAnnotation.StampAnnotationTypes.Appearance.Departmental => TallComponents.PDF.Annotations.Markups.StampAppearance.Departmental,
			StampAnnotation.StampAnnotationTypes.Appearance.Draft => TallComponents.PDF.Annotations.Markups.StampAppearance.Draft,
			StampAnnotation.StampAnnotationTypes.Appearance.Experimental => TallComponents.PDF.Annotations.Markups.StampAppearance.Experimental,
			StampAnnotation.StampAnnotationTypes.Appearance.Expired => TallComponents.PDF.Annotations.Markups.StampAppearance.Expired,
			StampAnnotation.StampAnnotationTypes.Appearance.Final => TallComponents.PDF.Annotations.Markups.StampAppearance.Final,
			StampAnnotation.StampAnnotationTypes.Appearance.ForComment => TallComponents.PDF.Annotations.Markups.StampAppearance.ForComment,
			StampAnnotation.StampAnnotationTypes.Appearance.ForPublicRelease => TallComponents.PDF.Annotations.Markups.StampAppearance.ForPublicRelease,
			StampAnnotation.StampAnnotationTypes.Appearance.NotApproved => TallComponents.PDF.Annotations.Markups.StampAppearance.NotApproved,
			StampAnnotation.StampAnnotationTypes.Appearance.NotForPublicRelease => TallComponents.PDF.Annotations.Markups.StampAppearance.NotForPublicRelease,
			StampAnnotation.StampAnnotationTypes.Appearance.Sold => TallComponents.PDF.Annotations.Markups.StampAppearance.Sold,
			StampAnnotation.StampAnnotationTypes.Appearance.TopSecret => TallComponents.PDF.Annotations.Markups.StampAppearance.TopSecret,
			StampAnnotation.StampAnnotationTypes.Appearance.Unknown => TallComponents.PDF.Annotations.Markups.StampAppearance.Unknown,
			StampAnnotation.StampAnnotationTypes.Appearance.Void => TallComponents.PDF.Annotations.Markups.StampAppearance.Void,
			_ => TallComponents.PDF.Annotations.Markups.StampAppearance.Unknown,
		};

		// Appearance and name are set only for a new stamp, so later edits to either on an
		// existing stamp are not written here.
		if (isNew)
		{
			if (newapp != tcStamp.Appearance)
				tcStamp.Appearance = newapp;
			// A null model name leaves the library name untouched.
			if (stamp.Name != null && stamp.Name != tcStamp.Name)
				tcStamp.Name = stamp.Name;
		}
	}

	protected override void SetAppearance(TallComponents.PDF.Annotations.Markups.Stamp tcStamp, MarkupAnnotation markup, ShapeCollection sourceAppearance)
	{
		// Stamps take the supplied shapes through SetIcon, and the markup argument plays no part.
		tcStamp.SetIcon(sourceAppearance);
	}

	protected override TallComponents.PDF.Annotations.Markups.Stamp CreateDefaultImplementation()
	{
		// The stamp starts with a null name and receives a name during the update only when it is
		// new and the model has one.
		return new TallComponents.PDF.Annotations.Markups.Stamp((string)null);
	}

	protected override StampAnnotation CreateMarkupSpecific(TallComponents.PDF.Annotations.Markups.Stamp tcStamp)
	{
		// The name is copied as is and may be null.
		StampAnnotation stamp = new StampAnnotation { Name = tcStamp.Name};

		// Library values outside the listed set are logged through
		// Converters.LogUnknownAndReturnDefault and become Unknown.
		stamp.Appearance =
			tcStamp.Appearance switch
			{
				TallComponents.PDF.Annotations.Markups.StampAppearance.Approved => StampAnnotation.StampAnnotationTypes.Appearance.Approved,
				TallComponents.PDF.Annotations.Markups.StampAppearance.AsIs => StampAnnotation.StampAnnotationTypes.Appearance.AsIs,
				TallComponents.PDF.Annotations.Markups.StampAppearance.Completed => StampAnnotation.StampAnnotationTypes.Appearance.Completed,
				TallComponents.PDF.Annotations.Markups.StampAppearance.Confidential => StampAnnotation.StampAnnotationTypes.Appearance.Confidential,
				TallComponents.PDF.Annotations.Markups.StampAppearance.Departmental => StampAnnotation.StampAnnotationTypes.Appearance.Departmental,
				TallComponents.PDF.Annotations.Markups.StampAppearance.Draft => StampAnnotation.StampAnnotationTypes.Appearance.Draft,
				TallComponents.PDF.Annotations.Markups.StampAppearance.Experimental => StampAnnotation.StampAnnotationTypes.Appearance.Experimental,
				TallComponents.PDF.Annotations.Markups.StampAppearance.Expired => StampAnnotation.StampAnnotationTypes.Appearance.Expired,
				TallComponents.PDF.Annotations.Markups.StampAppearance.Final => StampAnnotation.StampAnnotationTypes.Appearance.Final,
				TallComponents.PDF.Annotations.Markups.StampAppearance.ForComment => StampAnnotation.StampAnnotationTypes.Appearance.ForComment,
				TallComponents.PDF.Annotations.Markups.StampAppearance.ForPublicRelease => StampAnnotation.StampAnnotationTypes.Appearance.ForPublicRelease,
				TallComponents.PDF.Annotations.Markups.StampAppearance.NotApproved => StampAnnotation.StampAnnotationTypes.Appearance.NotApproved,
				TallComponents.PDF.Annotations.Markups.StampAppearance.NotForPublicRelease => StampAnnotation.StampAnnotationTypes.Appearance.NotForPublicRelease,
				TallComponents.PDF.Annotations.Markups.StampAppearance.Sold => StampAnnotation.StampAnnotationTypes.Appearance.Sold,
				TallComponents.PDF.Annotations.Markups.StampAppearance.TopSecret => StampAnnotation.StampAnnotationTypes.Appearance.TopSecret,
				TallComponents.PDF.Annotations.Markups.StampAppearance.Unknown => StampAnnotation.StampAnnotationTypes.Appearance.Unknown,
				TallComponents.PDF.Annotations.Markups.StampAppearance.Void => StampAnnotation.StampAnnotationTypes.Appearance.Void,
				_ => Converters.LogUnknownAndReturnDefault(tcStamp.Appearance, StampAnnotation.StampAnnotationTypes.Appearance.Unknown),
			};

		return stamp;
	}

}
