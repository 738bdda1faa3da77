/*
 * Extension helpers that turn query parameters into an encoded query string, parse booleans and
 * integers loosely from objects, compress strings to Base64 deflate text and back, read an
 * assembly's on-disk path and file version, format dates inside a CultureInfoAware scope, rename a
 * dictionary key, and test any sequence for emptiness. The helpers are independent of each other,
 * except in three places. The object overload of ToBoolean forwards to the string parser,
 * GetFileVersion builds on GetFullPath, and Decompress reverses only the output of Compress.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Net;
using System.Text;
using System.Reflection;
using System.Diagnostics;

namespace weldaVo.Utilities
{
    public static class ExtensionMethods
    {
        /// <summary>
        /// Keys are appended as they are, while values go through WebUtility.UrlEncode, so {a="x
        /// y", b="1"} gives "?a=x+y&amp;b=1". An empty collection gives an empty string with no
        /// "?".
        /// </summary>
        public static string ToQueryString(this NameValueCollection queryParameters)
        {
            Log.TraceEnter();

            string itemSeparator = string.Empty;
            var queryString = new StringBuilder(@"");

            if (queryParameters.Count > 0)
            {
                queryString.Append("?");
            }

            foreach (var key in queryParameters)
            {
                // Get joins several values stored under one key with commas before encoding, so
                // a=1 and a=2 come out as a=1%2C2.
                queryString.Append(itemSeparator).Append(key.ToString()).Append("=")
                  .Append(WebUtility.UrlEncode(queryParameters.Get(key.ToString())));
                // The separator is set only after the first pair, so only later pairs are prefixed
                // with "&".
                itemSeparator = @"&";
            }

            Log.TraceExit();

            return queryString.ToString();
        }

        /// <summary>
        /// Null yields false with result false; anything else is parsed from its ToString text.
        /// </summary>
        public static bool ToBoolean(this object value, out bool result)
        {
            if (value == null)
            {
                result = false;
                return false;
            }
            return ToBoolean(value.ToString(), out result);
        }

        /// <summary>
        /// The return value says whether the text was recognised, and result carries its meaning.
        /// Input is trimmed and lower-cased first, so " YES " gives true/true, "0" gives
        /// true/false, and "maybe", empty or null give false/false.
        /// </summary>
        public static bool ToBoolean(this string value, out bool result)
        {
            result = false;

            try
            {
                value = value?.Trim().ToLowerInvariant();

                if (string.IsNullOrEmpty(value))
                {
                    return false;
                }
                else if (value == "true" || value == "t" || value == "yes" || value == "y" || value == "1")
                {
                    result = true;
                    return true;
                }
                else if (value == "false" || value == "f" || value == "no" || value == "n" || value == "0")
                {
                    result = false;
                    return true;
                }
            }
            catch
            {
            }

            return false;
        }

        public static bool ToInteger(this object value, out int result)
        {
            if (value == null)
            {
                result = 0;
                return false;
            }
            // Parsing uses int.TryParse defaults, so "12" gives 12, while "12.0" or a number
            // beyond int range returns false with result 0.
            return int.TryParse(value.ToString(), out result);
        }

        /// <summary>
        /// Compress a string using the deflate algorithm.
        /// </summary>
        public static string Compress(this string uncompressedString)
        {
            // Null and empty input are returned unchanged rather than encoded.
            if (string.IsNullOrEmpty(uncompressedString))
            {
                return uncompressedString;
            }

            string compressedString;

            try
            {
                byte[] compressedBytes;

                using (var uncompressedStream = new MemoryStream(Encoding.UTF8.GetBytes(uncompressedString)))
                using (var compressedStream = new MemoryStream())
                {
                    // Setting the leaveOpen parameter to true to ensure that compressedStream will not be closed when compressorStream is disposed.
                    // This allows compressorStream to close and flush its contents to compressedStream and allows compressedStream to be accessed after
                    // this block.
                    using (var compressorStream = new System.IO.Compression.DeflateStream(compressedStream, System.IO.Compression.CompressionLevel.Fastest, true))
                    {
                        uncompressedStream.CopyTo(compressorStream);
                    }

                    compressedBytes = compressedStream.ToArray();
                }

                // The result is Base64 of raw deflate bytes of the UTF-8 text; Decompress expects
                // exactly this form.
                compressedString = System.Convert.ToBase64String(compressedBytes);
            }
            catch
            {
                // Any failure returns the input unchanged, so the result alone does not show
                // whether compression took place.
                compressedString = uncompressedString;
            }

            return compressedString;
        }

        /// <summary>
        /// Decompress a base 64 string that has been compressed using the deflate algorithm with the Compress method.
        /// </summary>
        public static string Decompress(this string compressedString)
        {
            if (string.IsNullOrEmpty(compressedString))
            {
                return compressedString;
            }

            string decompressedString;

            try
            {
                byte[] decompressedBytes;

                // Text that is not valid Base64 or not deflate data throws here and is caught
                // below.
                using (var compressedStream = new System.IO.Compression.DeflateStream(new MemoryStream(System.Convert.FromBase64String(compressedString)), System.IO.Compression.CompressionMode.Decompress))
                using (var decompressedStream = new MemoryStream())
                {
                    compressedStream.CopyTo(decompressedStream);

                    decompressedBytes = decompressedStream.ToArray();
                }

                decompressedString = Encoding.UTF8.GetString(decompressedBytes);
            }
            catch
            {
                // On failure the input comes back unchanged, so plain text passed in is usually
                // returned as it is.
                decompressedString = compressedString;
            }

            return decompressedString;
        }

        public static string GetFullPath(this Assembly a)
        {
            // CodeBase is a URI; UnescapeDataString turns escapes such as %20 back into characters
            // so the path can be used on disk.
            return Uri.UnescapeDataString(new UriBuilder(a.CodeBase).Path);
        }

        public static string GetDirectoryName(this Assembly a)
        {
            return Path.GetDirectoryName(Uri.UnescapeDataString(new UriBuilder(a.CodeBase).Path));
        }

        public static string GetFileVersion(this Assembly a)
        {
            // Reads the version resource of the file located through GetFullPath.
            return FileVersionInfo.GetVersionInfo(GetFullPath(a)).FileVersion;
        }

        public static string ToShortDateUIString(this DateTime dt)
        {
            // The string is formatted while the CultureInfoAware scope is alive, and the scope is
            // disposed as the method returns.
            using (new CultureInfoAware())
            {
                return dt.ToShortDateString();
            }
        }

        public static string ToShortTimeUIString(this DateTime dt)
        {
            using (new CultureInfoAware())
            {
                return dt.ToShortTimeString();
            }
        }


        /// <summary>
        /// Returns false and leaves the dictionary untouched when oldKey is absent. Otherwise the
        /// value moves to newKey, overwriting any entry already there; when oldKey equals newKey,
        /// the same entry is removed and re-added.
        /// </summary>
        public static bool ReplaceKey<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey oldKey, TKey newKey)
        {
            if (!dictionary.TryGetValue(oldKey, out var value))
            {
                return false;
            }

            dictionary.Remove(oldKey);
            dictionary[newKey] = value;

            return true;
        }

        public static bool IsNullOrEmpty(this IEnumerable enumerable)
        {
            if (enumerable == null)
                return true;

            // Only the first element is requested, so a long or lazy sequence is not walked in
            // full. An empty string also counts as empty.
            return !enumerable.GetEnumerator().MoveNext();
        }
    }
}
