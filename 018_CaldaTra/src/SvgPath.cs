/*
 * Records SVG path commands as a letter with a number array and writes them out as path text,
 * mapping points through an optional affine transform. ContainsPoint reads path text back loosely:
 * the last two numbers of each command become a polygon vertex, so curves and arcs count only by
 * their end points, and an even-odd ray test decides.
 */
using System.Globalization;
using System.Text;

namespace CaldaTra;

/// <summary>
/// SVG path data: a builder that writes path commands through a 2D transformation, and a hit test.
/// </summary>
public static class SvgPath
{
    public class SvgPathBuilder
    {
        /// <summary>
        /// Coordinates are stored untransformed; the transform is applied only when text is
        /// written, so one builder can be written under different transforms.
        /// </summary>
        private readonly List<(char Command, double[] Values)> _commands = new();

        public void Clear() => _commands.Clear();
        public void MoveTo(double x, double y) => _commands.Add(('M', new[] { x, y }));
        public void LineTo(double x, double y) => _commands.Add(('L', new[] { x, y }));
        public void BezierCurve(double x1, double y1, double x2, double y2, double x3, double y3) => _commands.Add(('C', new[] { x1, y1, x2, y2, x3, y3 }));
        public void Close() => _commands.Add(('Z', Array.Empty<double>()));

        public void Rectangle(double x, double y, double width, double height)
        {
            MoveTo(x, y);
            LineTo(x + width, y);
            LineTo(x + width, y + height);
            LineTo(x, y + height);
        }

        /// <summary>
        /// Rotation is fixed at 0 and the sweep flag at 1; largeArc becomes 1 or 0.
        /// </summary>
        public void Arc(double rx, double ry, bool largeArc, double x, double y)
            => _commands.Add(('A', new[] { rx, ry, 0, largeArc ? 1 : 0, 1, x, y }));

        public void Append(SvgPathBuilder other) => _commands.AddRange(other._commands);

        public string ToString(TwoDTransformation transform)
        {
            var text = new StringBuilder();
            foreach (var (command, values) in _commands)
            {
                if (text.Length > 0) text.Append(' ');
                text.Append(command);
                if (command == 'A')
                {
                    var (x, y) = Apply(transform, values[5], values[6]);
                    // Only the end point gets the full transform; the radii are scaled by ScaleX
                    // and ScaleY alone, so rx 10 with ScaleX 2 writes 20, and the flags pass
                    // through.
                    text.Append(string.Join(" ", new[] { values[0] * (transform?.ScaleX ?? 1), values[1] * (transform?.ScaleY ?? 1), values[2], values[3], values[4], x, y }.Select(Format)));
                    continue;
                }
                for (int i = 0; i + 1 < values.Length; i += 2)
                {
                    var (x, y) = Apply(transform, values[i], values[i + 1]);
                    text.Append(i == 0 ? "" : " ").Append(Format(x)).Append(' ').Append(Format(y));
                }
            }
            return text.ToString();
        }

        public override string ToString() => ToString(null);

        /// <summary>
        /// Example: point (1, 2) with both scales 2, no skew and translation (5, 5) maps to (7, 9);
        /// a null transform leaves points unchanged.
        /// </summary>
        private static (double, double) Apply(TwoDTransformation t, double x, double y)
            => t == null ? (x, y) : (x * t.ScaleX + y * t.SkewX + t.TranslateX, x * t.SkewY + y * t.ScaleY + t.TranslateY);

        /// <summary>
        /// Rounded to three decimals in invariant culture, so 1.23456 is written "1.235", always
        /// with a dot.
        /// </summary>
        private static string Format(double value) => Math.Round(value, 3).ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Even-odd hit test of a point against the polygon that the path's end points form.
    /// </summary>
    public static bool ContainsPoint(string path, Position point)
    {
        var numbers = new List<double>();
        var polygon = new List<(double X, double Y)>();
        foreach (var token in path.Replace(",", " ").Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            var start = char.IsLetter(token[0]) ? 1 : 0;
            // A command letter ends the previous command, whose last two numbers become a vertex:
            // "C1 2 3 4 5 6" adds (5, 6).
            if (start == 1) { AddPoint(numbers, polygon); numbers.Clear(); }
            if (token.Length > start && double.TryParse(token[start..], NumberStyles.Float, CultureInfo.InvariantCulture, out var n))
                numbers.Add(n);
        }
        AddPoint(numbers, polygon);
        bool inside = false;
        for (int i = 0, j = polygon.Count - 1; i < polygon.Count; j = i++)
        {
            var (xi, yi) = polygon[i];
            var (xj, yj) = polygon[j];
            // Horizontal edges fail the first test, so the division never divides by zero.
            // Example: square (0,0),(10,0),(10,10),(0,10) with point (5,5) toggles once, inside;
            // fewer than three vertices always give false.
            if ((yi > point.Y) != (yj > point.Y) && point.X < (xj - xi) * (point.Y - yi) / (yj - yi) + xi)
                inside = !inside;
        }
        return inside;
    }

    private static void AddPoint(List<double> numbers, List<(double, double)> polygon)
    {
        if (numbers.Count >= 2)
            polygon.Add((numbers[^2], numbers[^1]));
    }
}
