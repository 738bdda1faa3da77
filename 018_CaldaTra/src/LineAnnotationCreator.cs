/*
 * Converts line markup annotations between the PDF library's Line and LineAnnotation.
 * CreateMarkupSpecific reads the endpoints with Y flipped against the page height, along with line
 * width, interior color, end styles, the caption flag and the leader line values.
 * UpdateMarkupImplementationSpecific writes these back, assigning a property only when isNew or
 * the stored value differs. Coordinates and leader lengths are compared through DoublesEqual with
 * a tolerance of 0.1.
 */
using TallComponents.PDF.Annotations.Markups;
using TallComponents.PDF;
using TallComponents.PDF.Colors;
using TallComponents.PDF.Shapes;

namespace CaldaTra
{
	public class LineAnnotationCreator : MarkupAnnotationCreator<Line, LineAnnotation>
	{
		protected override void UpdateMarkupImplementationSpecific(LineAnnotation line, Line tcLine, bool isNew)
		{
			TallComponents.PDF.Colors.DeviceColor convertedInteriorColor = Converters.ConvertColor(line.InteriorColor);
			var startStyle = Helpers.ConvertLineEndStyleBack(line.StartStyle);
			var endStyle = Helpers.ConvertLineEndStyleBack(line.EndStyle);

			// Endpoints are written only when both Start and End are set and the line is attached
			// to a page, because the Y flip needs the page height. Otherwise the stored
			// coordinates stay unchanged.
			if (line.Start.HasValue)
			{
				if (line.End.HasValue)
				{
					if (tcLine.Page != null)
					{
						Position start = line.Start.Value;
						Position end = line.End.Value;

						if (isNew || !DoublesEqual(start.X, tcLine.StartX, 0.1))
						{
							tcLine.StartX = start.X;
						}
						// The comparison happens in flipped space. With page height 842 and StartY
						// 742, start.Y is compared against 842 - 742 = 100, not against 742, and a
						// write stores 842 - start.Y.
						if (isNew || !DoublesEqual(start.Y, tcLine.Page.Height - tcLine.StartY, 0.1))
						{
							tcLine.StartY = tcLine.Page.Height - start.Y;
						}

						if (isNew || !DoublesEqual(end.X, tcLine.EndX, 0.1))
						{
							tcLine.EndX = end.X;
						}
						if (isNew || !DoublesEqual(end.Y, tcLine.Page.Height - tcLine.EndY, 0.1))
						{
							tcLine.EndY = tcLine.Page.Height - end.Y;
						}
					}
				}
			}
			if (isNew || !ColorsEqual(convertedInteriorColor, tcLine.InteriorColor))
			{
				tcLine.InteriorColor = convertedInteriorColor;
			}
			if (isNew || startStyle != tcLine.StartStyle)
			{
				tcLine.StartStyle = startStyle;
			}
			if (isNew || endStyle != tcLine.EndStyle)
			{
				tcLine.EndStyle = endStyle;
			}
			if (isNew || line.HasCaption != tcLine.HasCaption)
			{
				tcLine.HasCaption = line.HasCaption;
			}
			if (isNew || !DoublesEqual(line.LeaderLine, tcLine.LeaderLine, 0.1))
			{
				tcLine.LeaderLine = line.LeaderLine;
			}
			if (isNew || !DoublesEqual(line.LeaderLineExtension, tcLine.LeaderLineExtension, 0.1))
			{
				tcLine.LeaderLineExtension = line.LeaderLineExtension;
			}
		}
		protected override Line CreateDefaultImplementation()
		{
			return new Line();
		}

		protected override LineAnnotation CreateMarkupSpecific(Line tcLine)
		{
			// This dereferences tcLine.Page, so the line must already belong to a page. Start and
			// End use the same Y flip as the update path.
			return new LineAnnotation()
			{
				Start = new Position(tcLine.StartX, tcLine.Page.Height - tcLine.StartY),
				End = new Position(tcLine.EndX, tcLine.Page.Height - tcLine.EndY),
				LineWidth = tcLine.LineWidth,
				InteriorColor = Converters.ConvertColor(tcLine.InteriorColor, System.Drawing.Color.White), // Should never be null, it's null by default, so set to white by explicit fallback
				StartStyle = Helpers.ConvertLineEndStyle(tcLine.StartStyle),
				EndStyle = Helpers.ConvertLineEndStyle(tcLine.EndStyle),
				HasCaption = tcLine.HasCaption,
				LeaderLine = tcLine.LeaderLine,
				LeaderLineExtension = tcLine.LeaderLineExtension
			};
		}
	}
}
