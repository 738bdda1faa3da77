/*
 * Maps a settings object's public, read-write, non-indexed properties of primitive, enum, string
 * or decimal type to key/value text in one storage section, named by SectionName. Load reads each
 * key and converts the text back; it skips missing keys and logs values that fail to convert. Save
 * writes each such property as invariant-culture text and then flushes the storage. SetOption
 * reaches any public writable property by case-insensitive name and converts the value to that
 * property's type.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Welvitor.OfficeAddin.Net.Common.PDFSettings
{
    /// <summary>
    /// Settings whose public properties of simple types are loaded from and saved to a storage, one
    /// section per settings kind, and can be set by name (SetOption).
    /// </summary>
    public abstract class SettingsBase
    {
        protected SettingsBase(ISettingsStorage storage)
        {
            Storage = storage;
        }

        protected ISettingsStorage Storage { get; private set; }

        protected virtual string SectionName
        {
            get { return "Settings"; }
        }

        public virtual void Load()
        {
            foreach (PropertyInfo property in StoredProperties())
            {
                string text = Storage.Read(SectionName, property.Name);
                // A null read means the key is absent, so the value set by the constructor stays.
                if (text == null)
                    continue;
                try
                {
                    property.SetValue(this, ConvertTo(property.PropertyType, text), null);
                }
                catch (Exception e)
                {
                    // A bad stored value, such as "abc" for an int, leaves the default in place
                    // and only logs a warning.
                    Logger.Log(Level.Warning, "Setting {0}={1} ignored: {2}", property.Name, text, e.Message);
                }
            }
        }

        public virtual void Save()
        {
            foreach (PropertyInfo property in StoredProperties())
            {
                object value = property.GetValue(this, null);
                // Invariant culture writes 1.5 rather than "1,5", so ConvertTo reads the value
                // back the same way on any locale. A null string is written as empty and reloads
                // as the empty string.
                Storage.Write(SectionName, property.Name, value == null ? string.Empty : Convert.ToString(value, CultureInfo.InvariantCulture));
            }
            Storage.Flush();
        }

        /// <summary>
        /// Sets the property named by option (any case); false when there is none.
        /// </summary>
        public bool SetOption(string option, object value)
        {
            // SetOption is not limited to stored properties. It can also set [NotStored]
            // properties and properties of non-simple types.
            PropertyInfo property = GetType().GetProperty(option, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            if (property == null || !property.CanWrite)
                return false;
            // A string or null goes through ConvertTo, and any other value, such as an int for an
            // enum property, goes through ConvertValue. Null on a value-type property sets that
            // type's default.
            property.SetValue(this, value is string || value == null ? ConvertTo(property.PropertyType, (string)value) : ConvertValue(property.PropertyType, value), null);
            return true;
        }

        private System.Collections.Generic.IEnumerable<PropertyInfo> StoredProperties()
        {
            return GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0 && IsSimple(p.PropertyType)
                            && !p.IsDefined(typeof(NotStoredAttribute), true));
        }

        private static bool IsSimple(Type type)
        {
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal);
        }

        private static object ConvertTo(Type type, string text)
        {
            if (type == typeof(string))
                return text;
            if (text == null)
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            // Enum text is parsed without regard to case, either as a member name or as a number.
            if (type.IsEnum)
                return Enum.Parse(type, text, true);
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }

        private static object ConvertValue(Type type, object value)
        {
            // For example, SetOption("GroupingPDF", 1L) converts 1L to the int 1, and
            // Enum.ToObject turns that into GroupingPDF.All.
            if (type.IsEnum)
                return Enum.ToObject(type, Convert.ToInt32(value, CultureInfo.InvariantCulture));
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }
}
