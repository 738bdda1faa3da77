/*
 * Check box and radio button settings serialized to JSON, with both style enums written as their
 * EnumMember strings through StringEnumConverter. Two settings are equal only when their base
 * settings match and both styles match, and the hash combines the same parts.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace CaldaTra
{
    /// <summary>
    /// Check box and radio button look: the check mark and the box around it.
    /// </summary>
    public class CheckBoxVisualSettings : BaseVisualSettings
    {
        /// <summary>
        /// StringEnumConverter writes the EnumMember value, so Star goes out as "star" and "star"
        /// reads back as Star.
        /// </summary>
        public enum CheckMarkStyle
        {
            [EnumMember(Value = "check")]
            Check,
            [EnumMember(Value = "circle")]
            Circle,
            [EnumMember(Value = "cross")]
            Cross,
            [EnumMember(Value = "diamond")]
            Diamond,
            [EnumMember(Value = "square")]
            Square,
            [EnumMember(Value = "star")]
            Star,
        }

        public enum CheckMarkBoxStyle
        {
            [EnumMember(Value = "square")]
            Square,
            [EnumMember(Value = "round")]
            Round,
        }

        [JsonProperty("checkStyle")]
        [JsonConverter(typeof(StringEnumConverter))]
        public CheckMarkStyle CheckStyle;

        [JsonProperty("boxStyle")]
        [JsonConverter(typeof(StringEnumConverter))]
        public CheckMarkBoxStyle BoxStyle;

        /// <summary>
        /// Compares only the two styles; a null argument gives false.
        /// </summary>
        public bool Equals(CheckBoxVisualSettings other)
        {
            if (other == null) return false;
            return this.CheckStyle == other.CheckStyle && this.BoxStyle == other.BoxStyle;
        }

        /// <summary>
        /// An object of another type casts to null here, so the result for it is false.
        /// </summary>
        public override bool Equals(object obj)
        {
            return base.Equals(obj) && this.Equals(obj as CheckBoxVisualSettings);
        }

        /// <summary>
        /// Hashes the same parts that Equals compares, so equal settings share a hash.
        /// </summary>
        public override int GetHashCode()
        {
            return System.HashCode.Combine(base.GetHashCode(), this.CheckStyle, this.BoxStyle);
        }
    }
}
