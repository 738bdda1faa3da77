/*
 * Holds the deserialized type list in data and answers extension and id look-ups over it, skipping
 * null entries. Every extension look-up goes through FindAppTypesByExtension, which normalizes
 * both sides before comparing. The comma-list methods split the list, normalize each piece and
 * drop empty ones, then resolve each piece to its first matching type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using weldaVo.IWInterfaces;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// The server's type mapping (typeMapping.config: { "data": [ { id, app_extension, dms_extension, ... } ] })
    /// and look-ups over it. Extensions match without a leading dot and without regard to case.
    /// </summary>
    public class WAppTypes : IWAppTypes
    {
        /// <summary>
        /// Null is allowed; Types treats it as an empty list.
        /// </summary>
        public List<WAppType> data { get; set; }

        private IEnumerable<WAppType> Types => data?.Where(t => t != null) ?? Enumerable.Empty<WAppType>();

        public IWAppType ItemByApp_Extension(string ext)
        {
            return FindAppTypesByExtension(ext).FirstOrDefault();
        }

        public IWAppType ItemByApp_ID(string ID)
        {
            return Types.FirstOrDefault(t => string.Equals(t.ID, ID, StringComparison.OrdinalIgnoreCase));
        }

        public IWAppType[] GetAppTypesByExtensions(string commaSeparated)
        {
            // Example: " .doc, DOC,,pdf" gives "doc", "DOC" and "pdf". Both doc pieces find the
            // same first type, and Distinct keeps that object once. A piece with no matching type
            // is dropped.
            return SplitList(commaSeparated).Select(ItemByApp_Extension).Where(t => t != null).Distinct().ToArray();
        }

        public string GetCommaSeparatedTypeIDsByExtensions(string commaSeparated)
        {
            return string.Join(",", GetAppTypesByExtensions(commaSeparated).Select(t => t.ID));
        }

        public IWAppType[] FindAppTypesByExtension(string extension)
        {
            string ext = Normalize(extension);
            return string.IsNullOrEmpty(ext)
                ? new IWAppType[0]
                : Types.Where(t => string.Equals(Normalize(t.App_Extension), ext, StringComparison.OrdinalIgnoreCase)).ToArray<IWAppType>();
        }

        private static IEnumerable<string> SplitList(string commaSeparated)
        {
            return (commaSeparated ?? string.Empty).Split(',').Select(Normalize).Where(e => !string.IsNullOrEmpty(e));
        }

        private static string Normalize(string extension)
        {
            // TrimStart removes every leading dot, so "..doc" also becomes "doc"; null stays null.
            return extension?.Trim().TrimStart('.');
        }
    }
}
