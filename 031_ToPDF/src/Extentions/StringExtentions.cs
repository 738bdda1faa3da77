/*
 * Parses a dotted version string into a number from its first two parts, so 15.03.01.11124 becomes
 * 15.03; text that still fails to parse gives -1.
 */
using System.Globalization;
using System.Linq;

namespace ToPDF.Extentions
{
    public static class StringExtentions
    {
        public static double ToDouble(this string target)
        {
            // Ex. 15.03.01.11124
            target = string.Join(".", target.Split('.').Take(2).ToArray());

            if (double.TryParse(target, NumberStyles.Float, CultureInfo.InvariantCulture, out var ret))
                return ret;
            return -1;
        }
    }
}
