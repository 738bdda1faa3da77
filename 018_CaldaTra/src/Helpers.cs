/*
 * Static conversions between the PDF library's annotation values and the program's own: vertex
 * arrays to position lists and back, and line-end style and border effect enums in both
 * directions. Vertex conversion flips the Y axis against the page height, so each direction needs
 * the page the shape sits on. Applying both directions with the same page returns the starting
 * coordinates. The forward enum conversions log values they do not recognise through Converters
 * and fall back to a default, while the reverse conversions fall back without logging.
 */
using System.Collections.Generic;
using System.Linq;
using static CaldaTra.OpenShapeAnnotation.OpenShapeAnnotationTypes;
using TallComponents.PDF;
using TallComponents.PDF.Annotations.Markups;
using LineEndStyle = CaldaTra.OpenShapeAnnotation.OpenShapeAnnotationTypes.LineEndStyle;

namespace CaldaTra
{
    /// <summary>
    /// The annotation creators share these helpers so that the read and write directions use one
    /// mapping.
    /// </summary>
    static class Helpers
    {
        /// <summary>
        /// Builds a new list with one Position per vertex, in the same order. An empty array gives
        /// an empty list, and a null array throws NullReferenceException in the foreach.
        /// </summary>
        public static List<Position> ConvertVertices(Vertex[] tcVertices, TallComponents.PDF.Page tcPage)
        {
            List<Position> verticesConverted = new List<Position>();
            foreach (var vertex in tcVertices)
            {
                // Y is measured from the opposite page edge, so with a page height of 792 a vertex
                // at Y 700 becomes 92. Both values are narrowed from double to float, so very
                // precise coordinates can round.
                Position convertedPosition = new Position()
                {
                    X = (float)vertex.X,
                    Y = (float)(tcPage.Height - vertex.Y)
                };
                verticesConverted.Add(convertedPosition);
            }
            return verticesConverted;
        }
        /// <summary>
        /// Reverses ConvertVertices: on the same page, 792 - 92 gives back 700. X is widened back
        /// to double.
        /// </summary>
        public static Vertex[] ConvertVerticesBack(IEnumerable<Position> positions, TallComponents.PDF.Page page)
        {
            // Materialising the positions once lets Count size the array and lets the loop index
            // the list without enumerating the source again.
            List<Position> positionsCast = positions.ToList<Position>();
            Vertex[] verticesConverted = new Vertex[positionsCast.Count];
            for (int i = 0; i < positionsCast.Count; i++)
            {
                verticesConverted[i] = new Vertex((double)positionsCast[i].X, page.Height - positionsCast[i].Y);
            }
            return verticesConverted;
        }
        /// <summary>
        /// Maps each listed library style to the style of the same name.
        /// </summary>
        public static LineEndStyle ConvertLineEndStyle(TallComponents.PDF.Annotations.Markups.LineEndStyle tcLineEndStyle)
        {
            LineEndStyle lineEndStyle;
            switch (tcLineEndStyle)
            {
                case TallComponents.PDF.Annotations.Markups.LineEndStyle.Unknown:
                    lineEndStyle = LineEndStyle.Unknown;
                    break;
                case TallComponents.PDF.Annotations.Markups.LineEndStyle.Butt:
                    lineEndStyle = LineEndStyle.Butt;
                    break;
                case TallComponents.PDF.Annotations.Markups.LineEndStyle.Circle:
                    lineEndStyle = LineEndStyle.Circle;
                    break;
                case TallComponents.PDF.Annotations.Markups.LineEndStyle.ClosedArrow:
                    lineEndStyle = LineEndStyle.ClosedArrow;
                    break;
                case TallComponents.PDF.Annotations.Markups.LineEndStyle.Diamond:
                    lineEndStyle = LineEndStyle.Diamond;
                    break;
                case TallComponents.PDF.Annotations.Markups.LineEndStyle.None:
                    lineEndStyle = LineEndStyle.None;
                    break;
                case TallComponents.PDF.Annotations.Markups.LineEndStyle.OpenArrow:
                    lineEndStyle = LineEndStyle.OpenArrow;
                    break;
                case TallComponents.PDF.Annotations.Markups.LineEndStyle.ReverseClosedArrow:
                    lineEndStyle = LineEndStyle.ReverseClosedArrow;
                    break;
                case TallComponents.PDF.Annotations.Markups.LineEndStyle.ReverseOpenArrow:
                    lineEndStyle = LineEndStyle.ReverseOpenArrow;
                    break;
                case TallComponents.PDF.Annotations.Markups.LineEndStyle.Slash:
                    lineEndStyle = LineEndStyle.Slash;
                    break;
                case TallComponents.PDF.Annotations.Markups.LineEndStyle.Square:
                    lineEndStyle = LineEndStyle.Square;
                    break;
                // An enum value outside the listed cases is logged and mapped to Unknown instead
                // of throwing.
                default:
                    lineEndStyle = Converters.LogUnknownAndReturnDefault(tcLineEndStyle, LineEndStyle.Unknown);
                    break;
            }
            return lineEndStyle;
        }
        /// <summary>
        /// Unknown and any unlisted value both fall to the discard arm and become Unknown, without
        /// logging.
        /// </summary>
        public static TallComponents.PDF.Annotations.Markups.LineEndStyle ConvertLineEndStyleBack(LineEndStyle style) => style switch
        {
            LineEndStyle.Butt => TallComponents.PDF.Annotations.Markups.LineEndStyle.Butt,
            LineEndStyle.Circle => TallComponents.PDF.Annotations.Markups.LineEndStyle.Circle,
            LineEndStyle.ClosedArrow => TallComponents.PDF.Annotations.Markups.LineEndStyle.ClosedArrow,
            LineEndStyle.Diamond => TallComponents.PDF.Annotations.Markups.LineEndStyle.Diamond,
            LineEndStyle.None => TallComponents.PDF.Annotations.Markups.LineEndStyle.None,
            LineEndStyle.OpenArrow => TallComponents.PDF.Annotations.Markups.LineEndStyle.OpenArrow,
            LineEndStyle.ReverseClosedArrow => TallComponents.PDF.Annotations.Markups.LineEndStyle.ReverseClosedArrow,
            LineEndStyle.ReverseOpenArrow => TallComponents.PDF.Annotations.Markups.LineEndStyle.ReverseOpenArrow,
            LineEndStyle.Slash => TallComponents.PDF.Annotations.Markups.LineEndStyle.Slash,
            LineEndStyle.Square => TallComponents.PDF.Annotations.Markups.LineEndStyle.Square,
            _ => TallComponents.PDF.Annotations.Markups.LineEndStyle.Unknown,
        };
        /// <summary>
        /// Library None becomes NoEffect and Cloudy stays Cloudy.
        /// </summary>
        public static ClosedShapeAnnotation.ClosedShapeAnnotationTypes.BorderEffect ConvertBorderEffect(TallComponents.PDF.Annotations.Markups.BorderEffect tcBorderEffect)
        {
            ClosedShapeAnnotation.ClosedShapeAnnotationTypes.BorderEffect borderEffect;
            switch (tcBorderEffect)
            {
                case TallComponents.PDF.Annotations.Markups.BorderEffect.None:
                    borderEffect = ClosedShapeAnnotation.ClosedShapeAnnotationTypes.BorderEffect.NoEffect;
                    break;
                case TallComponents.PDF.Annotations.Markups.BorderEffect.Cloudy:
                    borderEffect = ClosedShapeAnnotation.ClosedShapeAnnotationTypes.BorderEffect.Cloudy;
                    break;
                // Any other value is logged and treated as NoEffect.
                default:
                    borderEffect = Converters.LogUnknownAndReturnDefault(tcBorderEffect, ClosedShapeAnnotation.ClosedShapeAnnotationTypes.BorderEffect.NoEffect);
                    break;
            }
            return borderEffect;
        }
        /// <summary>
        /// Only Cloudy maps to Cloudy. NoEffect and every other value become None, so an
        /// unrecognised library effect that was read as NoEffect is written back as None.
        /// </summary>
        public static TallComponents.PDF.Annotations.Markups.BorderEffect ConvertBorderEffectBack(ClosedShapeAnnotation.ClosedShapeAnnotationTypes.BorderEffect effect) => effect switch
        {
            ClosedShapeAnnotation.ClosedShapeAnnotationTypes.BorderEffect.Cloudy => TallComponents.PDF.Annotations.Markups.BorderEffect.Cloudy,
            _ => TallComponents.PDF.Annotations.Markups.BorderEffect.None,
        };
    }
}
