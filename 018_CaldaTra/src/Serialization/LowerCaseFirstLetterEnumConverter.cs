/*
 * Writes enum values as their member name with only the first letter lower-cased, so LabelOnly
 * becomes "labelOnly". Values that are not enums, and all reading, fall back to the inherited
 * string enum converter.
 */
using System;
using System.Globalization;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;

namespace CaldaTra.Serialization
{
    public class LowerCaseFirstLetterEnumConverter : StringEnumConverter
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            if (value is Enum enumVal)
            {
                string name = enumVal.ToString();
                if (!string.IsNullOrEmpty(name))
                {
                    // Uses the invariant culture so the output does not depend on the current
                    // locale.
                    name = char.ToLower(name[0], CultureInfo.InvariantCulture) + name.Substring(1);
                }
                writer.WriteValue(name);
            }
            else
            {
                base.WriteJson(writer, value, serializer);
            }
        }
    }
}
