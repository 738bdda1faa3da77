using System;
using System.Text.RegularExpressions;

namespace weldaVo.Utilities
{
    public class TokenSanitizer : SensitiveDataSanitizer
    {
        /// <summary>
        /// The token is matched up to the next ';' or ',' or to the end of the text, so a token
        /// at the end of the text is masked as well.
        /// </summary>
        private static readonly string pattern = @"(X-Auth-Token=)([^;,]+)([;,]?)";

        protected override string SanitizeInternal(string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                return input;
            }

            // The token is replaced by the same number of '*' characters, and the name and
            // separator are kept. A timeout after 100 ms throws RegexMatchTimeoutException.
            return Regex.Replace(input, pattern, match =>
            {
                return match.Groups[1].Value + new string('*', match.Groups[2].Length) + match.Groups[3].Value;
            }, RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(100));
        }
    }
}
