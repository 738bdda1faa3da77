/*
 * Checks the string and collection helpers: the compression round trip, query-string encoding, URL
 * normalising and the masking of auth-token values.
 */
using System.Collections.Specialized;
using Xunit;

namespace weldaVo.Utilities.Tests
{
    public class HelperTests
    {
        [Fact]
        public void Compress_RoundTrips()
        {
            // The 500 repeated letters make the text compress well, and the umlauts check that
            // non-ASCII characters survive the round trip.
            string text = new string('a', 500) + " weldaVo äöü";

            string compressed = text.Compress();

            Assert.True(compressed.Length < text.Length);
            Assert.Equal(text, compressed.Decompress());
        }

        [Fact]
        public void ToQueryString_EncodesValues()
        {
            var query = new NameValueCollection { { "a", "x y" }, { "b", "1&2" } };

            // Values are URL-encoded behind a leading '?', with a space as '+' and '&' as %26. An
            // empty collection gives an empty string with no '?'.
            Assert.Equal("?a=x+y&b=1%262", query.ToQueryString());
            Assert.Equal("", new NameValueCollection().ToQueryString());
        }

        [Theory]
        [InlineData("server.example.com/", "https://server.example.com")]
        [InlineData(" https://server.example.com/work/ ", "https://server.example.com/work")]
        [InlineData("http://server.example.com", "http://server.example.com")]
        public void GetValidAbsoluteUrl_ForcesHttpsAndDropsTrailingSlash(string input, string expected)
        {
            Assert.Equal(expected, UrlUtil.GetValidAbsoluteUrl(input));
        }

        [Fact]
        public void TokenSanitizer_MasksTokenFollowedBySeparator()
        {
            var sanitizer = new TokenSanitizer();

            // The token value is masked up to the ';' with one asterisk per character, six for
            // abc123 and three for abc. The name matches in any letter case.
            Assert.Equal("Cookie: X-Auth-Token=******; other=1", sanitizer.Sanitize("Cookie: X-Auth-Token=abc123; other=1"));
            Assert.Equal("x-auth-token=***", sanitizer.Sanitize("x-auth-token=abc"));
        }
    }
}
