/*
 * Copies ink strokes between the program's annotation model and the library's Ink annotation.
 * Reading converts each stroke's vertices to positions through Helpers.ConvertVertices, using the
 * ink's page. Writing rebuilds the whole ink list and mirrors each Y value against the
 * annotation's top edge.
 */
using Serilog;

namespace CaldaTra;

using TallComponents.PDF;
using TallComponents.PDF.Annotations.Markups;


public class InkAnnotationCreator : MarkupAnnotationCreator<TallComponents.PDF.Annotations.Markups.Ink, InkAnnotation>
{
	protected override void UpdateMarkupImplementationSpecific(InkAnnotation ink, TallComponents.PDF.Annotations.Markups.Ink tcInk, bool isNew)
	{
		// With a null or empty stroke list, the library ink list is left exactly as it was.
		if (ink.Strokes == null || ink.Strokes.Count == 0)
			return;

		try
		{
			// Stored Y = TC.Bottom + pos.Y + dim.Height - Y.
			double annotationTCHeight = tcInk.Bottom + ink.Position.Y + ink.Dimensions.Height;

			Vertex[][] tcInkList = new Vertex[ink.Strokes.Count][];
			for (int strokeIdx = 0; strokeIdx < ink.Strokes.Count; strokeIdx++)
			{
				ValueBasedEqualityList<Position> positions = ink.Strokes[strokeIdx];
				tcInkList[strokeIdx] = new Vertex[positions.Count];
				for (int ptIdx = 0; ptIdx < positions.Count; ptIdx++)
				{
					// Each point's Y is mirrored against annotationTCHeight, and X is copied
					// unchanged. For example, Bottom 20, Position.Y 10 and Height 30 give a height
					// of 60, so a point at Y 15 becomes a vertex at Y 45.
					tcInkList[strokeIdx][ptIdx] = new Vertex(positions[ptIdx].X, annotationTCHeight - positions[ptIdx].Y);
				}
			}

			// The whole list is replaced in one assignment, so strokes removed from the model also
			// disappear from the library object.
			tcInk.InkList = tcInkList;
		}
		catch (Exception ex)
		{
			// Errors are logged and not rethrown. A failure before the assignment leaves the
			// previous ink list in place.
			Log.Error(ex, "Failed to update ink annotation strokes");
		}
	}

	protected override TallComponents.PDF.Annotations.Markups.Ink CreateDefaultImplementation()
	{
		return new TallComponents.PDF.Annotations.Markups.Ink();
	}

	protected override InkAnnotation CreateMarkupSpecific(TallComponents.PDF.Annotations.Markups.Ink tcInk)
	{
		ValueBasedEqualityList<ValueBasedEqualityList<Position>> strokes = new ValueBasedEqualityList<ValueBasedEqualityList<Position>>();

		// Convert InkList vertices to ValueBasedEqualityList coordinates
		if (tcInk.InkList != null)
		{
			foreach (Vertex[] stroke in tcInk.InkList)
			{
				ValueBasedEqualityList<Position> strokePositions = new ValueBasedEqualityList<Position>(
					Helpers.ConvertVertices(stroke, tcInk.Page));
				strokes.Add(strokePositions);
			}
		}

		return new InkAnnotation
		{
			Strokes = strokes,
		};
	}
}
