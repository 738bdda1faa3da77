/*
 * Lets an enum member or other target carry a resource key instead of fixed text, so any reader of
 * DescriptionAttribute gets the localized text on each read.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using ToPDF.Properties;

namespace ToPDF.Attributes
{
    [AttributeUsage(AttributeTargets.All)]
    public class LocalizedDescriptionAttribute : DescriptionAttribute
    {
        private readonly string _resourceKey;

        public LocalizedDescriptionAttribute(string resourceKey)
        {
            _resourceKey = resourceKey;
        }

        [SuppressMessage("ReSharper", "PossibleNullReferenceException")]
        public override string Description
        {
            get
            {
                var displayName = Resources.ResourceManager.GetString(_resourceKey);
                // A missing or empty resource shows as the key in double brackets, for example
                // [[InputToNone]], so the gap is visible instead of blank.
                return !string.IsNullOrEmpty(displayName) ? displayName : $"[[{_resourceKey}]]";
            }
        }
    }
}
