/*
 * Checks and normalizes URL strings with System.Uri. It tests for an absolute http or https
 * address, reduces a URL to its host, adds an https scheme, and maps between file URIs and local
 * paths. IsValidURL is the core check, and GetValidAbsoluteUrl and IsValidUrlInput build on it.
 * Most methods return false, an empty string or the input unchanged instead of throwing.
 */
using System;
using System.IO;

namespace weldaVo.Utilities
{
    public static class UrlUtil
    {
        /// <summary>
        /// Check whether the url is valid
        /// </summary>
        /// <param name="name">server url</param>
        /// <param name="forceHttps">enforce the usage of Https protocol</param>
        /// <returns>true if valid</returns>
        public static bool IsValidURL(string name, bool forceHttps = true)
        {
            if (string.IsNullOrEmpty(name))
            {
                return false;
            }

            try
            {
                // The name is trimmed before parsing. A string that is not an absolute URI throws
                // here, lands in the catch and returns false.
                Uri uriInfo = new Uri(name.Trim(), UriKind.Absolute);
                // A local path such as C:\data parses as an absolute file URI, so it is rejected
                // before the scheme checks.
                if (uriInfo.IsFile)
                {
                    Log.Debug($"'{name}' is a file, returning false", 0);

                    return false;
                }

                if (forceHttps)
                {
                    bool isHttps = uriInfo.Scheme == Uri.UriSchemeHttps;
                    if (!isHttps)
                    {
                        Log.Error("IsValidURL - URL rejected '" + name + "', as HTTPS enforced");
                    }

                    return isHttps;
                }
                else
                {
                    // Without enforcement only http and https pass, so ftp or mailto still return
                    // false.
                    return (uriInfo.Scheme == Uri.UriSchemeHttp || uriInfo.Scheme == Uri.UriSchemeHttps);
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Gets portion of string before "/" and transforms result to lower case
        /// </summary>
        /// <param name="url">url to shorten</param>
        /// <param name="removePort">true to remove the port if exist</param>
        ///  Example: "http://dns_name/url/url/url/" becomes "dns_name"
        public static string GetRelativeUrl(string url, bool removePort)
        {
            if (string.IsNullOrEmpty(url))
            {
                return string.Empty;
            }

            string newUrl = url.Trim();
            if (Uri.IsWellFormedUriString(newUrl, UriKind.Absolute))
            {
                newUrl = newUrl.ToLowerInvariant();
                newUrl = newUrl
                    .Replace("http://", "")
                    .Replace("https://", "")
                    .Replace("http:\\", "")
                    .Replace("https:\\", "")
                    .TrimEnd('/')
                    .TrimEnd('\\');

                int pos = newUrl.IndexOf('/');
                if (pos > 0)
                {
                    newUrl = newUrl.Substring(0, pos);
                }
            }

            if (removePort)
            {
                int pos = newUrl.IndexOf(":");
                if (pos > 0)
                {
                    newUrl = newUrl.Substring(0, pos);
                }
            }

            return (newUrl);
        }

        /// <summary>
        /// Returns the URL with https scheme if not valid and no trailing "/"
        /// </summary>
        /// <param name="urlName">inputURL</param>
        /// <returns>formatted URL</returns>
        public static string GetValidAbsoluteUrl(string urlName)
        {
            if (string.IsNullOrEmpty(urlName))
            {
                return string.Empty;
            }

            string validurlName;
            if (IsValidURL(urlName, false))
            {
                validurlName = urlName.Trim()
                    .TrimEnd('/')
                    .TrimEnd('\\');
            }
            else
            {
                validurlName = Uri.UriSchemeHttps + "://" + urlName.Trim()
                    .TrimEnd('/')
                    .TrimEnd('\\');
            }

            return (validurlName);
        }

        public static string GetUriFormattedPath(string uriName)
        {
            if (string.IsNullOrEmpty(uriName))
            {
                return string.Empty;
            }

            try
            {
                Uri uri = new Uri(uriName.Trim(), UriKind.RelativeOrAbsolute);

                return uri.AbsoluteUri;
            }
            catch
            {
            }

            return uriName;
        }

        public static string GetHostUrl(string url)
        {
            string hostUrl = string.Empty;

            if (!string.IsNullOrEmpty(url))
            {
                if (Uri.IsWellFormedUriString(url, UriKind.Absolute))
                {
                    Uri uri = new Uri(url, UriKind.Absolute);
                    hostUrl = uri.Scheme + "://" + uri.Authority;
                }
            }

            return hostUrl;
        }

        public static string GetLocalPath(string fileName)
        {
            try
            {
                if (File.Exists(fileName))
                {
                    return fileName;
                }

                Uri uri = new Uri(fileName.Trim(), UriKind.RelativeOrAbsolute);
                if (uri.IsFile)
                {
                    return Uri.UnescapeDataString(uri.LocalPath);
                }
            }
            catch
            {
            }

            return fileName;
        }

        public static bool IsValidUrlInput(string input)
        {
            if (string.IsNullOrWhiteSpace(input))
            {
                return false;
            }

            if (Uri.IsWellFormedUriString(input, UriKind.Absolute))
            {
                return weldaVo.Utilities.UrlUtil.IsValidURL(input, true);
            }

            if (Uri.IsWellFormedUriString(input, UriKind.Relative))
            {
                return weldaVo.Utilities.UrlUtil.IsValidURL("https://" + input, true);
            }

            return false;
        }
    }
}
